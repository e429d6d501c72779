/*
 * Describes a nested snapshot of item state. ItemModuleData holds a list of ItemSetPackData, each
 * with a required type and two optional sub-messages, RoleBackpackItemSetData and
 * RoleEquipmentItemSetData. The backpack part carries capacity, buyCapacityCount and smelt, plus
 * lists of ItemData and MakeShowDataMsg. The equipment part carries a list of EquipmentGridData.
 * Several of these values share names with fields in the reply messages, such as capacity and
 * buyCapacityCount in SmBuyBackpackCapacity, but each contract numbers its fields independently.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ItemModuleData")]
	public class ItemModuleData : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// The top-level list keeps entries in wire order, and nothing here stops two entries from
		/// carrying the same type.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.talneria.game.logic.messages.ItemMessage.ItemSetPackData> _itemSetPackData = new global::System.Collections.Generic.List<global::com.talneria.game.logic.messages.ItemMessage.ItemSetPackData>();
		[global::ProtoBuf.ProtoMember(1, Name="itemSetPackData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.talneria.game.logic.messages.ItemMessage.ItemSetPackData> itemSetPackData
		{
			get { return _itemSetPackData; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ItemSetPackData")]
	public class ItemSetPackData : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// type is a plain int, and the code does not tie its value to which of the two
		/// sub-messages is set, so both, one or neither may be present.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Left null, the backpack sub-message is not written. When set, it is nested
		/// length-delimited under key 0x12, and the equipment part below goes under 0x1A.
		/// </summary>
		private com.talneria.game.logic.messages.ItemMessage.RoleBackpackItemSetData _roleBackpackItemSetData = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="roleBackpackItemSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::com.talneria.game.logic.messages.ItemMessage.RoleBackpackItemSetData roleBackpackItemSetData
		{
			get { return _roleBackpackItemSetData; }
			set { _roleBackpackItemSetData = value; }
		}
		private com.talneria.game.logic.messages.ItemMessage.RoleEquipmentItemSetData _roleEquipmentItemSetData = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="roleEquipmentItemSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::com.talneria.game.logic.messages.ItemMessage.RoleEquipmentItemSetData roleEquipmentItemSetData
		{
			get { return _roleEquipmentItemSetData; }
			set { _roleEquipmentItemSetData = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RoleBackpackItemSetData")]
	public class RoleBackpackItemSetData : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Here capacity and buyCapacityCount are required fields 1 and 2. SmBuyBackpackCapacity
		/// puts the same names at fields 3 and 4 as optional, so values must be copied property by
		/// property, not byte for byte.
		/// </summary>
		private int _capacity;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		private int _buyCapacityCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="buyCapacityCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyCapacityCount
		{
			get { return _buyCapacityCount; }
			set { _buyCapacityCount = value; }
		}
		/// <summary>
		/// smelt is required despite the default(int) initializer, so it is written even when 0,
		/// unlike the optional smelt in SmMakeEquip and SmSmeltEquip.
		/// </summary>
		private int _smelt = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="smelt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int smelt
		{
			get { return _smelt; }
			set { _smelt = value; }
		}
		/// <summary>
		/// ItemData entries are nested messages, each written under key 0x22, and an empty list
		/// writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ItemData> _itemData = new global::System.Collections.Generic.List<ItemData>();
		[global::ProtoBuf.ProtoMember(4, Name="itemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemData> itemData
		{
			get { return _itemData; }
		}
		/// <summary>
		/// This list has the same element type as the list in SmMakeShowdataNotify, but sits at
		/// field 5 rather than field 1.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MakeShowDataMsg> _makeShowDataMsg = new global::System.Collections.Generic.List<MakeShowDataMsg>();
		[global::ProtoBuf.ProtoMember(5, Name="makeShowDataMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MakeShowDataMsg> makeShowDataMsg
		{
			get { return _makeShowDataMsg; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MakeShowDataMsg")]
	public class MakeShowDataMsg : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// type is required, so every entry sends its type even when it is 0.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// equipItemIds holds ints, unlike the string item ids used by the request messages, so the
		/// two kinds of id cannot share one list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _equipItemIds = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="equipItemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> equipItemIds
		{
			get { return _equipItemIds; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RoleEquipmentItemSetData")]
	public class RoleEquipmentItemSetData : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// The equipment entries keep wire order. An empty list writes nothing, which leaves this
		/// sub-message an empty payload.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipmentGridData> _equipmentGridData = new global::System.Collections.Generic.List<EquipmentGridData>();
		[global::ProtoBuf.ProtoMember(1, Name="equipmentGridData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<EquipmentGridData> equipmentGridData
		{
			get { return _equipmentGridData; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
