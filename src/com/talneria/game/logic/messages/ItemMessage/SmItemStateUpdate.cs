/*
 * Carries a change set of items in three lists: ItemData entries to add, ItemData entries to
 * update, and string ids to remove. Any of the lists may be empty, and a list with no entries is
 * absent from the payload.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmItemStateUpdate")]
	public class SmItemStateUpdate : global::ProtoBuf.IExtensible
	{

		private readonly global::System.Collections.Generic.List<ItemData> _addItemData = new global::System.Collections.Generic.List<ItemData>();
		[global::ProtoBuf.ProtoMember(1, Name="addItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemData> addItemData
		{
			get { return _addItemData; }
		}

		private readonly global::System.Collections.Generic.List<ItemData> _updateItemData = new global::System.Collections.Generic.List<ItemData>();
		[global::ProtoBuf.ProtoMember(2, Name="updateItemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemData> updateItemData
		{
			get { return _updateItemData; }
		}

		/// <summary>
		/// Removals are named only by string id, while additions and updates send whole ItemData
		/// messages. An id could appear in more than one list, since nothing here checks for
		/// overlap.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _removeItemId = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(3, Name="removeItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> removeItemId
		{
			get { return _removeItemId; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
