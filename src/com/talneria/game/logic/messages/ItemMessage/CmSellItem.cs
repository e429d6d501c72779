/*
 * Declares the request and reply contracts for selling an item. CmSellItem names the item by a
 * string id and gives a count, and both are required. SmSellItem replies with the required bor
 * flag, an optional Language info and a money amount held as a 64-bit long.
 */
using System;
using com.talneria.game.logic.messages.LanguageMessage;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmSellItem")]
	public class CmSellItem : global::ProtoBuf.IExtensible
	{

		private string _itemId;
		/// <summary>
		/// As a string in field 1 it is written with key 0x0A (field 1, length-delimited), followed
		/// by its byte length and then the UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _count;
		/// <summary>
		/// Nothing here limits count to positive values; a count of 5 encodes as 10 05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmSellItem")]
	public class SmSellItem : global::ProtoBuf.IExtensible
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
		/// A long with TwosComplement keeps the full 64-bit range as a varint. A money value of 0
		/// is left off the wire because it matches the DefaultValue.
		/// </summary>
		private long _money = default(long);
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long money
		{
			get { return _money; }
			set { _money = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
