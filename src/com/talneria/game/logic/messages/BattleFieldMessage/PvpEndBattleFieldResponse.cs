/*
 * Server result for ending a pvp battle, nested in SmEndBattleField field 5. Unlike the pve
 * responses, fields 1 to 5 are required and written even when zero or false.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PvpEndBattleFieldResponse")]
	public class PvpEndBattleFieldResponse : IExtensible
	{
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private long _gold;
		[ProtoMember(2, IsRequired = true, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
		public long gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private long _honour;
		[ProtoMember(3, IsRequired = true, Name=@"honour", DataFormat = DataFormat.TwosComplement)]
		public long honour
		{
			get { return _honour; }
			set { _honour = value; }
		}
		/// <summary>
		/// Varint-encoded int, so a negative index takes ten bytes on the wire.
		/// </summary>
		private int _competitiveIndex;
		[ProtoMember(4, IsRequired = true, Name=@"competitiveIndex", DataFormat = DataFormat.TwosComplement)]
		public int competitiveIndex
		{
			get { return _competitiveIndex; }
			set { _competitiveIndex = value; }
		}
		private int _indexState;
		[ProtoMember(5, IsRequired = true, Name=@"indexState", DataFormat = DataFormat.TwosComplement)]
		public int indexState
		{
			get { return _indexState; }
			set { _indexState = value; }
		}
		/// <summary>
		/// The only optional field here. With DefaultValue zero, a zero amount is not sent and
		/// reads back as zero.
		/// </summary>
		private long _moneyJewel = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(6, IsRequired = false, Name=@"moneyJewel", DataFormat = DataFormat.TwosComplement)]
		public long moneyJewel
		{
			get { return _moneyJewel; }
			set { _moneyJewel = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
