/*
 * Client request to start a battle field, laid out like CmEndBattleField. Field 1 is a required
 * type number, and fields 2 to 5 are optional nested start requests, each null unless set. Each
 * kind of battle uses the same field number here as in the end request: pve 2, pvp 3, Fmt 4, Zs 5.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"CmStartBattleField")]
	public class CmStartBattleField : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when zero. Besides this number, the only other sign of
		/// which kind is meant is which nested field is non-null.
		/// </summary>
		private int _battleFieldType;
		[ProtoMember(1, IsRequired = true, Name=@"battleFieldType", DataFormat = DataFormat.TwosComplement)]
		public int battleFieldType
		{
			get { return _battleFieldType; }
			set { _battleFieldType = value; }
		}
		private PveStartBattleFieldRequest _pveStartBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"pveStartBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveStartBattleFieldRequest pveStartBattleFieldRequest
		{
			get { return _pveStartBattleFieldRequest; }
			set { _pveStartBattleFieldRequest = value; }
		}
		private PvpStartBattleFieldRequest _pvpStartBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"pvpStartBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PvpStartBattleFieldRequest pvpStartBattleFieldRequest
		{
			get { return _pvpStartBattleFieldRequest; }
			set { _pvpStartBattleFieldRequest = value; }
		}
		private PveFmtStartBattleFieldRequest _pveFmtStartBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"pveFmtStartBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveFmtStartBattleFieldRequest pveFmtStartBattleFieldRequest
		{
			get { return _pveFmtStartBattleFieldRequest; }
			set { _pveFmtStartBattleFieldRequest = value; }
		}
		/// <summary>
		/// A null nested request is not written. A set one is written even if its own fields are at
		/// their defaults, because it is a non-null length-prefixed submessage.
		/// </summary>
		private PveZsStartBattleFieldRequest _pveZsStartBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"pveZsStartBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveZsStartBattleFieldRequest pveZsStartBattleFieldRequest
		{
			get { return _pveZsStartBattleFieldRequest; }
			set { _pveZsStartBattleFieldRequest = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
