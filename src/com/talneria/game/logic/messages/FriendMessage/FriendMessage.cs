#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace com.talneria.game.logic.messages.FriendMessage
{

    /// <summary>
    /// Carries only field 1, a repeated FriendData, so an empty list serializes to no bytes at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmAddFriendNotify")]
     public class SmAddFriendNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds any fields whose tags this class does not declare, so that they are written back
        /// out when the message is re-serialized. It stays null until GetExtensionObject is asked
        /// to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is readonly and created up front, so friendData is never null. Each element
        /// goes on the wire as its own length-delimited field-1 record. Merging bytes into an
        /// existing instance appends to the items already in the list rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendData
        {
        get { return _friendData;}
}
      
        /// <summary>
        /// Passes the backing field by ref, so the library helper can allocate and store the
        /// extension when createIfMissing is true. With false it hands back whatever is stored,
        /// which can still be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Request with one required string. Because IsRequired is true, the serializer writes the
    /// field even when it holds a default value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmRemoveFriend")]
     public class CmRemoveFriend : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, unlike the optional toRoleId in SmRemoveFriend, so a fresh instance
        /// starts with null rather than an empty string.
        /// </summary>
        private string _toRoleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reply shape shared by several classes here: a required bool bor at tag 1, then optional
    /// fields. Tag numbers are per message, so toRoleId is tag 2 here but tag 1 in CmRemoveFriend.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmRemoveFriend")]
     public class SmRemoveFriend : global::ProtoBuf.IExtensible
    {
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        /// <summary>
        /// The initializer matches DefaultValue(""). An empty id is therefore left off the wire,
        /// and a missing field deserializes back to "". If one of the two were changed without the
        /// other, the value would no longer survive a round trip.
        /// </summary>
        private string _toRoleId = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }
        /// <summary>
        /// Optional nested message from the LanguageMessage namespace. While it stays null it is
        /// not written, so receivers must allow for info being absent.
        /// </summary>
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Repeated string field. Each id is written as a separate field-1 entry in list order, and
    /// duplicates are kept exactly as they were added.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmRemoveFriendNotify")]
     public class SmRemoveFriendNotify : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        private readonly global::System.Collections.Generic.List<string> _roleId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> roleId
        {
        get { return _roleId;}
}
      
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Both fields are required. On the wire, toRoleId has tag byte 0x0A (field 1,
    /// length-delimited) and roseGive has tag byte 0x10 (field 2, varint).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmGiveGift")]
     public class CmGiveGift : global::ProtoBuf.IExtensible
    {
        private string _toRoleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }

        private int _roseGive;
        /// <summary>
        /// TwosComplement sends the int as a plain varint. For example, roseGive = 3 encodes as
        /// 0x10 0x03, while a negative value such as -1 is sign-extended to 64 bits and takes ten
        /// bytes after the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roseGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roseGive
        {
            get { return _roseGive; }
            set { _roseGive = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reply carrying the required bool bor plus four optional fields. Only tag 1 is guaranteed to
    /// be present in the bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmGiveGift")]
     public class SmGiveGift : global::ProtoBuf.IExtensible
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
        /// <summary>
        /// The field starts at 0 and DefaultValue is 0, so 0 is never written. For example,
        /// giveNumber = 5 becomes 0x18 0x05 (tag (3&lt;&lt;3)|0 = 24), while giveNumber = 0
        /// produces no bytes, and the reader gets 0 from the initializer.
        /// </summary>
        private int _giveNumber = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"giveNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int giveNumber
        {
            get { return _giveNumber; }
            set { _giveNumber = value; }
        }
        /// <summary>
        /// Optional tag 4. It appears again as required tag 2 in SmGiveGiftNotify and as optional
        /// tag 11 in FriendData; each message numbers its fields independently.
        /// </summary>
        private int _good = default;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"good", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int good
        {
            get { return _good; }
            set { _good = value; }
        }
        /// <summary>
        /// The same name as the required tag 2 in CmGiveGift, but optional and at tag 5 here, so a
        /// 0 is left off in this reply.
        /// </summary>
        private int _roseGive = default;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"roseGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int roseGive
        {
            get { return _roseGive; }
            set { _roseGive = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Both fields are required, so toRoleId and good are written even when they are null or empty
    /// and 0 respectively.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmGiveGiftNotify")]
     public class SmGiveGiftNotify : global::ProtoBuf.IExtensible
    {
        private string _toRoleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }

        private int _good;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"good", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int good
        {
            get { return _good; }
            set { _good = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// The class name and contract name share the spelling "Notief". The wire format uses only
    /// member numbers, so the Name strings matter for schema export, not for the bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmFlowerNotief")]
     public class SmFlowerNotief : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so 0 is still sent as 0x08 0x00 rather than being omitted.
        /// </summary>
        private int _flower;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"flower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flower
        {
            get { return _flower; }
            set { _flower = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Same single required toRoleId field as CmRemoveFriend and CmGiveGift, at tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmApplyNoAgreeAdd")]
     public class CmApplyNoAgreeAdd : global::ProtoBuf.IExtensible
    {
        private string _toRoleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Has only the common reply pair: required bor at tag 1 and optional info at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmApplyNoAgreeAdd")]
     public class SmApplyNoAgreeAdd : global::ProtoBuf.IExtensible
    {
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        /// <summary>
        /// Default null, so it is omitted unless it is set.
        /// </summary>
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Declares no fields. It serializes to zero bytes unless extension data was captured, so the
    /// message type alone conveys the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmSyncRecommendFriend")]
     public class CmSyncRecommendFriend : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Appends a repeated FriendData at tag 3 after the usual bor and info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmSyncRecommendFriend")]
     public class SmSyncRecommendFriend : global::ProtoBuf.IExtensible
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
        /// <summary>
        /// Get-only and readonly like the other lists: callers add to it rather than assign it, and
        /// it is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(3, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendData
        {
        get { return _friendData;}
}
      
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Another field-less request that serializes to empty bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmSyncFlowerLog")]
     public class CmSyncFlowerLog : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reply with bor and info followed by a repeated FlowerLog at tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmSyncFlowerLog")]
     public class SmSyncFlowerLog : global::ProtoBuf.IExtensible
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
        /// <summary>
        /// Each FlowerLog is written as a length-delimited field-3 record in list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FlowerLog> _flowerLog = new global::System.Collections.Generic.List<FlowerLog>();
        [global::ProtoBuf.ProtoMember(3, Name = @"flowerLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FlowerLog> flowerLog
        {
        get { return _flowerLog;}
}
      
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Every member is required, so all four fields are written for each entry, including an int
    /// flower of 0 and a time of 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FlowerLog")]
     public class FlowerLog : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Neither string has an initializer, so a new FlowerLog holds null in name1 and name2
        /// until they are assigned.
        /// </summary>
        private string _name1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name1
        {
            get { return _name1; }
            set { _name1 = value; }
        }

        private string _name2;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name2
        {
            get { return _name2; }
            set { _name2 = value; }
        }

        private int _flower;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"flower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flower
        {
            get { return _flower; }
            set { _flower = value; }
        }

        /// <summary>
        /// A long encoded as a varint. Large positive values take up to nine bytes after the tag,
        /// and negative values take ten. This code does not fix the unit or the epoch.
        /// </summary>
        private long _time;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Wraps exactly one FriendData as required field 1, unlike the list-based messages that carry
    /// the same type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmFrientInfoChangeNotify")]
     public class SmFrientInfoChangeNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts null. A set value is written as a length-delimited nested message under tag byte
        /// 0x0A.
        /// </summary>
        private FriendData _friendData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FriendData friendData
        {
            get { return _friendData; }
            set { _friendData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Every field is optional and has a DefaultValue that matches its initializer, so a record
    /// sends only the fields that differ from "", 0 or false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendData")]
     public class FriendData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An empty roleId is dropped from the bytes and comes back as "", so "" cannot be told
        /// apart from an id that was never set.
        /// </summary>
        private string _roleId = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private string _roleName = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string roleName
        {
            get { return _roleName; }
            set { _roleName = value; }
        }
        private int _roleLv = default;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int roleLv
        {
            get { return _roleLv; }
            set { _roleLv = value; }
        }
        /// <summary>
        /// A long using TwosComplement, so a negative value costs ten bytes on the wire, just like
        /// the ints in this file.
        /// </summary>
        private long _roleBattleNum = default;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"roleBattleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long roleBattleNum
        {
            get { return _roleBattleNum; }
            set { _roleBattleNum = value; }
        }
        private int _gender = default;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        private int _occupation = default;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }
        private int _roseGive = default;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"roseGive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int roseGive
        {
            get { return _roseGive; }
            set { _roseGive = value; }
        }
        /// <summary>
        /// The bools default to false and are written only when true. For example, isGiveOk = true
        /// becomes 0x40 0x01 (tag (8&lt;&lt;3)|0 = 64).
        /// </summary>
        private bool _isGiveOk = default;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"isGiveOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isGiveOk
        {
            get { return _isGiveOk; }
            set { _isGiveOk = value; }
        }
        /// <summary>
        /// Same rule as isGiveOk: false is absent on the wire and is restored by the initializer.
        /// </summary>
        private bool _isOnline = default;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"isOnline", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool isOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }
        /// <summary>
        /// Tag 10 gives tag byte 0x50 ((10&lt;&lt;3)|0 = 80), and 0 is omitted.
        /// </summary>
        private long _offlineTime = default;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"offlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long offlineTime
        {
            get { return _offlineTime; }
            set { _offlineTime = value; }
        }
        /// <summary>
        /// Tag 11 gives tag byte 0x58 ((11&lt;&lt;3)|0 = 88). This is the last declared tag in
        /// FriendData, so any higher tag a sender uses ends up in extensionObject.
        /// </summary>
        private int _good = default;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"good", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int good
        {
            get { return _good; }
            set { _good = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Carries two repeated FriendData lists and two required ints, so a receiver always gets
    /// giveNumber and flower even when both lists are empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FriendIntoGameDataNotfiy")]
     public class FriendIntoGameDataNotfiy : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1 and tag 2 hold the same element type, so only the tag number tells a reader which
        /// list an entry belongs to.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendData
        {
        get { return _friendData;}
}
        /// <summary>
        /// Entries are added to this list independently of friendData. The same roleId can appear
        /// in both lists.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendApplyData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(2, Name = @"friendApplyData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendApplyData
        {
        get { return _friendApplyData;}
}
      
        /// <summary>
        /// Required here, so 0 is written explicitly, unlike the optional giveNumber in SmGiveGift,
        /// which omits 0.
        /// </summary>
        private int _giveNumber;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"giveNumber", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int giveNumber
        {
            get { return _giveNumber; }
            set { _giveNumber = value; }
        }

        /// <summary>
        /// Also required and written even when 0, as with flower in SmFlowerNotief.
        /// </summary>
        private int _flower;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"flower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int flower
        {
            get { return _flower; }
            set { _flower = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
