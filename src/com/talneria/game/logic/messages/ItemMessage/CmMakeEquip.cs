/*
 * Defines three protobuf-net contracts around making equipment. CmMakeEquip sends one required
 * type number. SmMakeEquip answers with the required bor flag, an optional Language info, and
 * smelt and templateId values. SmMakeShowdataNotify pushes a list of MakeShowDataMsg entries, the
 * same entry type that RoleBackpackItemSetData carries in its field 5. The classes hold no logic;
 * a serializer fills and reads them field by field by their ProtoMember numbers.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmMakeEquip")]
	public class CmMakeEquip : global::ProtoBuf.IExtensible
	{

		private int _type;
		/// <summary>
		/// TwosComplement writes a plain varint, so type 3 encodes as 08 03. Any negative value
		/// costs ten bytes because its sign bits are extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmMakeEquip")]
	public class SmMakeEquip : global::ProtoBuf.IExtensible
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

		/// <summary>
		/// With DefaultValue 0 and IsRequired false, protobuf-net omits smelt when it is 0, so a
		/// reader cannot tell a zero from an absent value. The same holds for templateId below.
		/// </summary>
		private int _smelt = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int smelt
		{
			get { return _smelt; }
			set { _smelt = value; }
		}
		private int _templateId = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="templateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int templateId
		{
			get { return _templateId; }
			set { _templateId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmMakeShowdataNotify")]
	public class SmMakeShowdataNotify : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// The list is readonly and get-only, so it is never null, and deserialization appends into
		/// this instance. Because the member is not packed, each entry is written as its own tagged
		/// field, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MakeShowDataMsg> _makeShowDataMsg = new global::System.Collections.Generic.List<MakeShowDataMsg>();
		[global::ProtoBuf.ProtoMember(1, Name="makeShowDataMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MakeShowDataMsg> makeShowDataMsg
		{
			get { return _makeShowDataMsg; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
