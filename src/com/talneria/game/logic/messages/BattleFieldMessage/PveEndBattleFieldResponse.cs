/*
 * Server result for ending a pve battle field, nested in SmEndBattleField field 4: a required
 * bool, two checkpoint ids, a receive count, a remaining-time long and drop info. The optional
 * numbers have DefaultValue zero, so protobuf-net leaves them out when zero, and a reader cannot
 * tell a sent zero from an absent field.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using com.talneria.game.logic.messages.DropMessage;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveEndBattleFieldResponse")]
	public class PveEndBattleFieldResponse : IExtensible
	{
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private int _nowCheckpointId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"nowCheckpointId", DataFormat = DataFormat.TwosComplement)]
		public int nowCheckpointId
		{
			get { return _nowCheckpointId; }
			set { _nowCheckpointId = value; }
		}
		private int _nextCheckpointId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"nextCheckpointId", DataFormat = DataFormat.TwosComplement)]
		public int nextCheckpointId
		{
			get { return _nextCheckpointId; }
			set { _nextCheckpointId = value; }
		}
		private int _receiveCount = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"receiveCount", DataFormat = DataFormat.TwosComplement)]
		public int receiveCount
		{
			get { return _receiveCount; }
			set { _receiveCount = value; }
		}
		/// <summary>
		/// Encoded as a plain varint, so a negative value takes ten bytes on the wire.
		/// </summary>
		private long _receiveSurplusTime = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(5, IsRequired = false, Name=@"receiveSurplusTime", DataFormat = DataFormat.TwosComplement)]
		public long receiveSurplusTime
		{
			get { return _receiveSurplusTime; }
			set { _receiveSurplusTime = value; }
		}
		/// <summary>
		/// Null unless drops are sent; a null SmDropInfo is omitted rather than written empty, so
		/// check for null before reading it.
		/// </summary>
		private SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		public SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
