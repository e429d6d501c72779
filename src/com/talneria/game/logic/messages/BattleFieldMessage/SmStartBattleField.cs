/*
 * Server reply to CmStartBattleField, with the same layout as SmEndBattleField. It has a required
 * bool bor, an optional Language info, an optional type number, and nested start responses in
 * fields 4 to 7 in the order pve, pvp, Fmt, Zs. Only bor is required, so each nested response may
 * be null after decoding and must be checked.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"SmStartBattleField")]
	public class SmStartBattleField : IExtensible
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
		/// Optional with DefaultValue zero, so a zero type is not written. A reader cannot tell
		/// zero from absent, and needs the non-null nested field to know the kind.
		/// </summary>
		private int _battleFieldType = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"battleFieldType", DataFormat = DataFormat.TwosComplement)]
		public int battleFieldType
		{
			get { return _battleFieldType; }
			set { _battleFieldType = value; }
		}
		private PveStartBattleFieldResponse _pveStartBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"pveStartBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveStartBattleFieldResponse pveStartBattleFieldResponse
		{
			get { return _pveStartBattleFieldResponse; }
			set { _pveStartBattleFieldResponse = value; }
		}
		private PvpStartBattleFieldResponse _pvpStartBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"pvpStartBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PvpStartBattleFieldResponse pvpStartBattleFieldResponse
		{
			get { return _pvpStartBattleFieldResponse; }
			set { _pvpStartBattleFieldResponse = value; }
		}
		private PveFmtStartBattleFieldResponse _pveFmtStartBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(6, IsRequired = false, Name=@"pveFmtStartBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveFmtStartBattleFieldResponse pveFmtStartBattleFieldResponse
		{
			get { return _pveFmtStartBattleFieldResponse; }
			set { _pveFmtStartBattleFieldResponse = value; }
		}
		/// <summary>
		/// Null unless set. When it is set, it carries the required landId of
		/// PveZsStartBattleFieldResponse.
		/// </summary>
		private PveZsStartBattleFieldResponse _pveZsStartBattleFieldResponse = null;
		[DefaultValue(null)]
		[ProtoMember(7, IsRequired = false, Name=@"pveZsStartBattleFieldResponse", DataFormat = DataFormat.Default)]
		public PveZsStartBattleFieldResponse pveZsStartBattleFieldResponse
		{
			get { return _pveZsStartBattleFieldResponse; }
			set { _pveZsStartBattleFieldResponse = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
