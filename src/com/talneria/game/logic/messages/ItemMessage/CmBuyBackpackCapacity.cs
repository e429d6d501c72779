/*
 * Declares the wire contracts for a backpack-capacity purchase exchange. CmBuyBackpackCapacity
 * carries no fields of its own. SmBuyBackpackCapacity carries a required bor flag, an optional
 * Language info, and the resulting capacity and buyCapacityCount. Both are protobuf-net contracts,
 * so the ProtoMember numbers, not the property names, identify each value on the wire.
 */
using System;
using com.talneria.game.logic.messages.LanguageMessage;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmBuyBackpackCapacity")]
	public class CmBuyBackpackCapacity : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// With no declared members, an instance serializes to an empty payload unless unknown
		/// fields were captured here on an earlier read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmBuyBackpackCapacity")]
	public class SmBuyBackpackCapacity : global::ProtoBuf.IExtensible
	{

		private bool _bor;
		/// <summary>
		/// IsRequired makes protobuf-net write bor even when it is false, so the payload always
		/// holds the key byte 0x08 and one value byte, for example 08 01 for true.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		/// <summary>
		/// Left null, info is not written at all, so readers get null whenever the reply carries no
		/// Language.
		/// </summary>
		private Language _info = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private int _capacity = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="capacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}
		private int _buyCapacityCount = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="buyCapacityCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buyCapacityCount
		{
			get { return _buyCapacityCount; }
			set { _buyCapacityCount = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
