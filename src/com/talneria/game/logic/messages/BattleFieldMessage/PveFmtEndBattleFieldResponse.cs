/*
 * Server result for ending the Fmt kind of battle, nested in SmEndBattleField field 6: a required
 * bool, an optional long bossIntegral and optional drop info.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using com.talneria.game.logic.messages.DropMessage;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveFmtEndBattleFieldResponse")]
	public class PveFmtEndBattleFieldResponse : IExtensible
	{
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		/// <summary>
		/// Left out of the output when zero because of the DefaultValue, so a reader gets zero both
		/// for a sent zero and for a missing field.
		/// </summary>
		private long _bossIntegral = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(2, IsRequired = false, Name=@"bossIntegral", DataFormat = DataFormat.TwosComplement)]
		public long bossIntegral
		{
			get { return _bossIntegral; }
			set { _bossIntegral = value; }
		}
		/// <summary>
		/// Stays null when not sent, so check it before reading drop details.
		/// </summary>
		private SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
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
