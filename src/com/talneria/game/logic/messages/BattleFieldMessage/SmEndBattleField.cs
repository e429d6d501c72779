/*
 * Server reply to CmEndBattleField: a required bool bor, an optional Language info, an optional
 * type number and one optional nested response per kind. Response fields 4 to 7 follow the same
 * kind order as request fields 2 to 5: pve, pvp, Fmt, Zs. Only bor is required, so a reply may
 * carry just bor and info, and a reader must check each nested field for null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"SmEndBattleField")]
	public class SmEndBattleField : IExtensible
	{
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		/// <summary>
		/// Language message from another namespace, held by its full name. It is null when not
		/// sent, and a null is left out of the output.
		/// </summary>
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		/// <summary>
		/// Unlike in CmEndBattleField, the type here is optional with DefaultValue zero. A zero
		/// type is therefore not written and reads back as zero.
		/// </summary>
		private int _battleFieldType = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"battleFieldType", DataFormat = DataFormat.TwosComplement)]
		public int battleFieldType
		{
			get { return _battleFieldType; }
			set { _battleFieldType = value; }
		}
		private PveEndBattleFieldResponse _pveEndBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"pveEndBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveEndBattleFieldResponse pveEndBattleFieldResponse
		{
			get { return _pveEndBattleFieldResponse; }
			set { _pveEndBattleFieldResponse = value; }
		}
		private PvpEndBattleFieldResponse _pvpEndBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"pvpEndBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PvpEndBattleFieldResponse pvpEndBattleFieldResponse
		{
			get { return _pvpEndBattleFieldResponse; }
			set { _pvpEndBattleFieldResponse = value; }
		}
		private PveFmtEndBattleFieldResponse _pveFmtEndBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name=@"pveFmtEndBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveFmtEndBattleFieldResponse pveFmtEndBattleFieldResponse
		{
			get { return _pveFmtEndBattleFieldResponse; }
			set { _pveFmtEndBattleFieldResponse = value; }
		}
		/// <summary>
		/// Null unless set. As with the other nested responses, leaving it null drops field 7 from
		/// the output entirely.
		/// </summary>
		private PveZsEndBattleFieldResponse _pveZsEndBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(7, IsRequired = false, Name=@"pveZsEndBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveZsEndBattleFieldResponse pveZsEndBattleFieldResponse
		{
			get { return _pveZsEndBattleFieldResponse; }
			set { _pveZsEndBattleFieldResponse = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
