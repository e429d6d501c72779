/*
 * Describes the friend-application messages as protobuf-net contracts. CmApplyAddFriend carries a
 * list of target role ids and CmApplyAgreeAdd carries one. SmApplyAddFriend and SmApplyAgreeAdd
 * share one layout: a required bor flag in field 1, an optional Language info in field 2 and role
 * ids in field 3. The two notify classes each carry a list of FriendData in field 1. No class
 * holds logic: protobuf-net maps members by field number, and each message keeps unknown wire
 * fields in its own extension object.
 */
namespace com.talneria.game.logic.messages.FriendMessage
{
    /// <summary>
    /// Asks the listed roles to become friends.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmApplyAddFriend")]
    public class CmApplyAddFriend : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list has no setter and starts empty, so senders add ids to it and protobuf-net
        /// appends to it when reading. Each string goes out as its own field 1 entry, in list
        /// order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _toRoleId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> toRoleId
        {
            get { return _toRoleId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is the same protobuf-net extension hook as in the other messages, and the store is
        /// created only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmApplyAddFriend")]
    public class SmApplyAddFriend : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field is required, so it is written on every send, false included.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        /// <summary>
        /// This is an optional nested message. While it is null, its DefaultValue, nothing is
        /// written for field 2, and a message read without field 2 leaves it null, so readers must
        /// check it before use.
        /// </summary>
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// The role ids sit in field 3 here but in field 1 of CmApplyAddFriend, so neither list can
        /// be read through the other type.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _toRoleId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> toRoleId
        {
            get { return _toRoleId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Accepts the application of toRoleId ("-1" accepts all).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmApplyAgreeAdd")]
    public class CmApplyAgreeAdd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This is one required string rather than a list. Nothing in this class checks or
        /// interprets the sentinel value, which is only passed along as text.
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
    /// Reply to CmApplyAgreeAdd; toRoleId lists the applications handled.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmApplyAgreeAdd")]
    public class SmApplyAgreeAdd : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The field numbers and types are the same as in SmApplyAddFriend, so the bytes of one
        /// also parse as the other, and only the type chosen by the receiver tells them apart.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private readonly global::System.Collections.Generic.List<string> _toRoleId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(3, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> toRoleId
        {
            get { return _toRoleId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Push of new friend applications.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmAddFriendApplyNotify")]
    public class SmAddFriendApplyNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each FriendData is written as its own length-delimited field 1 entry. Merging into an
        /// existing instance adds to the entries it already holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendData
        {
            get { return _friendData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Push of friend applications that are gone.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmRemoveFriendApplyNotify")]
    public class SmRemoveFriendApplyNotify : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The layout is identical to SmAddFriendApplyNotify, so added and removed applications are
        /// told apart only by the type the bytes are read into.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendData> _friendData = new global::System.Collections.Generic.List<FriendData>();
        [global::ProtoBuf.ProtoMember(1, Name = @"friendData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendData> friendData
        {
            get { return _friendData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
