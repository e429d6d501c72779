/*
 * Declares the item-use exchange. CmUseItem sends a required string item id and count, laid out
 * like CmSellItem. SmUseItem replies with the required bor flag, an optional Language info, a
 * typeItemFun number and an optional nested SmDropInfo message from the drop messages namespace.
 */
using System;
using com.talneria.game.logic.messages.LanguageMessage;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmUseItem")]
	public class CmUseItem : global::ProtoBuf.IExtensible
	{

		private string _itemId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _count;
		/// <summary>
		/// count is signed and nothing here rejects negatives, so a value of -1 still serializes,
		/// as ten bytes after the 0x10 key.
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmUseItem")]
	public class SmUseItem : global::ProtoBuf.IExtensible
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
		/// typeItemFun is omitted from the wire when it is 0 because of its DefaultValue, so 0
		/// doubles as the absent case for readers.
		/// </summary>
		private int _typeItemFun = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="typeItemFun", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int typeItemFun
		{
			get { return _typeItemFun; }
			set { _typeItemFun = value; }
		}
		/// <summary>
		/// When set, this nested message is written length-delimited under key 0x22. When left null
		/// it is skipped entirely, so readers should expect null when no drop data was included.
		/// </summary>
		private global::com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
