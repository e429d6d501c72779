/*
 * Declares the equip exchange. CmWearEquip sends a list of string item ids. SmWearEquip replies
 * with the required bor flag, an optional Language info and its own list of string item ids under
 * field 3.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmWearEquip")]
	public class CmWearEquip : global::ProtoBuf.IExtensible
	{

		/// <summary>
		/// Several ids can travel in one request, each written as a separate string under key 0x0A.
		/// Merging into an existing instance appends to the ids already in this list.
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmWearEquip")]
	public class SmWearEquip : global::ProtoBuf.IExtensible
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
		/// This list is field 3 and uses key 0x1A, while the request's list is field 1, so the two
		/// lists share a name but not a number.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _itemId = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name="itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> itemId
		{
			get { return _itemId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
