/*
 * Declares the smelting exchange. CmSmeltEquip carries a list of string item ids. SmSmeltEquip
 * replies with the required bor flag, an optional Language info, a smelt number and a list of int
 * template ids. smelt sits at field 3 here, as it does in SmMakeEquip and RoleBackpackItemSetData,
 * but each class is a separate contract.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmSmeltEquip")]
	public class CmSmeltEquip : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// The list is created once and exposed without a setter, so callers add ids to it. An
		/// empty list serializes to no bytes, which makes the whole request an empty payload.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _itemId = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(1, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> itemId
		{
			get { return _itemId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmSmeltEquip")]
	public class SmSmeltEquip : global::ProtoBuf.IExtensible
	{

		private bool _bor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private Language _info = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private int _smelt = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int smelt
		{
			get { return _smelt; }
			set { _smelt = value; }
		}
		/// <summary>
		/// Repeated ints without IsPacked are written as one tagged varint each, so template ids 7
		/// and 9 become 20 07 20 09.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _templateId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(4, Name="templateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> templateId
		{
			get { return _templateId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
