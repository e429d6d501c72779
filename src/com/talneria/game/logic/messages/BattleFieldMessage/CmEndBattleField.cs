/*
 * Client request to end a battle field. Field 1 holds a required type number, and fields 2 to 5
 * each hold an optional nested end request for one kind of battle. Nothing here ties the type
 * number to which nested field is set, so the receiver picks the payload itself.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"CmEndBattleField")]
	public class CmEndBattleField : IExtensible
	{
		/// <summary>
		/// Required field, so protobuf-net writes it even when it is zero.
		/// </summary>
		private int _battleFieldType;
		[ProtoMember(1, IsRequired = true, Name=@"battleFieldType", DataFormat = DataFormat.TwosComplement)]
		public int battleFieldType
		{
			get { return _battleFieldType; }
			set { _battleFieldType = value; }
		}
		/// <summary>
		/// Null by default, and a null nested message is left out of the output, so after decoding
		/// only the parts the sender filled are non-null.
		/// </summary>
		private PveEndBattleFieldRequest _pveEndBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"pveEndBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveEndBattleFieldRequest pveEndBattleFieldRequest
		{
			get { return _pveEndBattleFieldRequest; }
			set { _pveEndBattleFieldRequest = value; }
		}
		/// <summary>
		/// Both the property and its wire name begin with an uppercase P. The binary encoding uses
		/// only the number 3, so the name matters only where names are written.
		/// </summary>
		private PvpEndBattleFieldRequest _PvpEndBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"PvpEndBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PvpEndBattleFieldRequest PvpEndBattleFieldRequest
		{
			get { return _PvpEndBattleFieldRequest; }
			set { _PvpEndBattleFieldRequest = value; }
		}
		private PveFmtEndBattleFieldRequest _pveFmtEndBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"pveFmtEndBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveFmtEndBattleFieldRequest pveFmtEndBattleFieldRequest
		{
			get { return _pveFmtEndBattleFieldRequest; }
			set { _pveFmtEndBattleFieldRequest = value; }
		}
		private PveZsEndBattleFieldRequest _pveZsEndBattleFieldRequest = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"pveZsEndBattleFieldRequest", DataFormat = DataFormat.Default)]
		public PveZsEndBattleFieldRequest pveZsEndBattleFieldRequest
		{
			get { return _pveZsEndBattleFieldRequest; }
			set { _pveZsEndBattleFieldRequest = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
