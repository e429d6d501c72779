/*
 * Declares protobuf-net message contracts for placing and opening gems at a numbered position.
 * CmSjfsGemUse sends the position, the gem id and a repeated list of UseItemModel entries.
 * SmSjfsGemUse replies with the required bool bor, optional Language info, and optional fields
 * echoing position and gemId along with level, experience and crit values. CmSjfsGemOpen and
 * SmSjfsGemOpen form a smaller pair around position alone. As in the other message files, the
 * classes hold data only, and tag numbers define the wire format.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace com.talneria.game.logic.messages.ItemMessage
{

    /// <summary>
    /// Has two required ints at tags 1 and 2 plus a repeated nested message at tag 3. Only the list
    /// may be empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmSjfsGemUse")]
     public class CmSjfsGemUse : global::ProtoBuf.IExtensible
    {
        private int _position;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Required, so gemId = 0 is still written as 0x10 0x00.
        /// </summary>
        private int _gemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gemId
        {
            get { return _gemId; }
            set { _gemId = value; }
        }
        /// <summary>
        /// Readonly and pre-created, so callers fill it with Add. Each UseItemModel is written as
        /// its own length-delimited record, for example two entries produce two field-3 records.
        /// </summary>
        private readonly global::System.Collections.Generic.List<UseItemModel> _useItemModel = new global::System.Collections.Generic.List<UseItemModel>();
        [global::ProtoBuf.ProtoMember(3, Name = @"useItemModel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<UseItemModel> useItemModel
        {
        get { return _useItemModel;}
}
      
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Each entry pairs a required itemTemplateId with a required itemNum, and both are written
    /// even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"UseItemModel")]
     public class UseItemModel : global::ProtoBuf.IExtensible
    {
        private int _itemTemplateId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemTemplateId
        {
            get { return _itemTemplateId; }
            set { _itemTemplateId = value; }
        }

        /// <summary>
        /// A varint int: itemNum = 2 is sent as 0x10 0x02, and a negative count would take ten
        /// bytes.
        /// </summary>
        private int _itemNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Only bor is required. All of the ints default to 0 and are left off when 0, so a reply with
    /// gemLv 0 and one with no gemLv look the same once read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmSjfsGemUse")]
     public class SmSjfsGemUse : global::ProtoBuf.IExtensible
    {
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        /// <summary>
        /// Optional Language message, null by default and absent from the bytes while it is null.
        /// </summary>
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _position = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _gemId = default;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gemId
        {
            get { return _gemId; }
            set { _gemId = value; }
        }
        private int _gemLv = default;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gemLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gemLv
        {
            get { return _gemLv; }
            set { _gemLv = value; }
        }
        private int _gemExp = default;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gemExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gemExp
        {
            get { return _gemExp; }
            set { _gemExp = value; }
        }
        /// <summary>
        /// Optional tag 7. For example, addExp = 10 is written as 0x38 0x0A (tag (7&lt;&lt;3)|0 =
        /// 56).
        /// </summary>
        private int _addExp = default;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int addExp
        {
            get { return _addExp; }
            set { _addExp = value; }
        }
        /// <summary>
        /// Tag 8 is the last declared tag in SmSjfsGemUse. A value of 0 produces no bytes.
        /// </summary>
        private int _crit = default;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Request carrying only a required position, at tag 1, which is always written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmSjfsGemOpen")]
     public class CmSjfsGemOpen : global::ProtoBuf.IExtensible
    {
        private int _position;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reply with bor, info and an optional position, where 0 is omitted from the bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmSjfsGemOpen")]
     public class SmSjfsGemOpen : global::ProtoBuf.IExtensible
    {
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _position = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Unknown tags read into SmSjfsGemOpen are kept here so that they survive
        /// re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
