/*
 * Defines the protobuf-net wire contracts for the mailbox. MailModuleInfo delivers the full list
 * of Mail records, and SmEmilUpdateNotify pushes later additions and removals. CmSeeMail and
 * CmSyncReceiveAnnex name mails by their string id, and SmSyncReceiveAnnex answers the latter. A
 * Mail nests one Annex, which holds a list of AnnexElement entries; in each entry,
 * annexElementType picks which optional fields carry the value. The string id is the only key that
 * ties the requests, reply and update push back to a Mail, so it has to match exactly across them.
 * The classes carry no logic and keep unknown fields in an extension object.
 */
namespace com.talneria.game.logic.messages.EmailMessage
{
    /// <summary>
    /// All mails of the role, sent when it enters the game.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailModuleInfo")]
    public partial class MailModuleInfo : global::ProtoBuf.IExtensible
    {
        public MailModuleInfo() {}

        /// <summary>
        /// Each mail is a separate tag-1 submessage. An empty mailbox encodes to zero bytes.
        /// Decoding appends to this existing readonly list rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Mail> _mail = new global::System.Collections.Generic.List<Mail>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Mail> mail
        {
            get { return _mail; }
        }

        /// <summary>
        /// protobuf-net stores fields with unknown tags here on read and writes them back on write,
        /// so newer fields survive a round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One mail. displayState: 1 unread, 2 read; annexState: 0 no attachment, 1 not taken, 2 taken.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mail")]
    public partial class Mail : global::ProtoBuf.IExtensible
    {
        public Mail() {}

        /// <summary>
        /// This field is required, so even a mail without attachments writes an Annex. With an
        /// empty annexElement list, that is tag 1 followed by a zero length: two bytes.
        /// </summary>
        private Annex _annex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"annex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Annex annex
        {
            get { return _annex; }
            set { _annex = value; }
        }

        /// <summary>
        /// This value is stored separately from annex. Nothing in Mail keeps annexState and the
        /// annexElement list in step.
        /// </summary>
        private int _annexState;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"annexState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int annexState
        {
            get { return _annexState; }
            set { _annexState = value; }
        }

        private string _content;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// The value is a long varint. This class does not fix its unit.
        /// </summary>
        private long _createTime;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long createTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        private int _displayState;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"displayState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int displayState
        {
            get { return _displayState; }
            set { _displayState = value; }
        }

        /// <summary>
        /// CmSeeMail, CmSyncReceiveAnnex, SmSyncReceiveAnnex and removeMailId in SmEmilUpdateNotify
        /// all refer back to this key as an exact string.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _title;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The attachments of one mail (may be empty).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Annex")]
    public partial class Annex : global::ProtoBuf.IExtensible
    {
        public Annex() {}

        /// <summary>
        /// Each attachment is its own tag-1 submessage. An empty list writes nothing, so an Annex
        /// with no attachments has an empty body.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AnnexElement> _annexElement = new global::System.Collections.Generic.List<AnnexElement>();
        [global::ProtoBuf.ProtoMember(1, Name=@"annexElement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AnnexElement> annexElement
        {
            get { return _annexElement; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One attachment. annexElementType: 1 itemTemplateId with itemNum, 2 moneyJewel, 3 moneyGold.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnnexElement")]
    public partial class AnnexElement : global::ProtoBuf.IExtensible
    {
        public AnnexElement() {}

        /// <summary>
        /// annexElementType is the only required field, and the other four are left off the wire
        /// when 0. For example, type 2 with moneyJewel 50 is written as tags 1 and 5 only, and
        /// itemNum, itemTemplateId and moneyGold read back as 0.
        /// </summary>
        private int _annexElementType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"annexElementType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int annexElementType
        {
            get { return _annexElementType; }
            set { _annexElementType = value; }
        }

        private int _itemNum = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemNum
        {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        private int _itemTemplateId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemTemplateId
        {
            get { return _itemTemplateId; }
            set { _itemTemplateId = value; }
        }

        /// <summary>
        /// The two money amounts are longs, while the item fields are ints. A negative amount would
        /// still encode, at ten bytes.
        /// </summary>
        private long _moneyGold = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"moneyGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long moneyGold
        {
            get { return _moneyGold; }
            set { _moneyGold = value; }
        }

        private long _moneyJewel = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"moneyJewel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long moneyJewel
        {
            get { return _moneyJewel; }
            set { _moneyJewel = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Marks one mail as read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmSeeMail")]
    public partial class CmSeeMail : global::ProtoBuf.IExtensible
    {
        public CmSeeMail() {}

        /// <summary>
        /// This id is required and refers to Mail.id.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Takes the attachments of the listed mails.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmSyncReceiveAnnex")]
    public partial class CmSyncReceiveAnnex : global::ProtoBuf.IExtensible
    {
        public CmSyncReceiveAnnex() {}

        /// <summary>
        /// Each id is written with its own tag 1. An empty list gives a zero-byte message. The
        /// class does not stop the same id from appearing twice.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> id
        {
            get { return _id; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to CmSyncReceiveAnnex; id lists the mails whose attachments were taken.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmSyncReceiveAnnex")]
    public partial class SmSyncReceiveAnnex : global::ProtoBuf.IExtensible
    {
        public SmSyncReceiveAnnex() {}

        /// <summary>
        /// This bool is required, so it is written even when false, as one byte after its tag.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        /// <summary>
        /// Each id is written under its own tag 2. Decoding appends to this readonly list, so it is
        /// never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _id = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> id
        {
            get { return _id; }
        }

        /// <summary>
        /// This field is optional with a default of null. It is left off the wire when null and is
        /// null after decoding a reply without tag 3, so readers need to allow for null.
        /// </summary>
        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Push of mails added to and removed from the mailbox.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmEmilUpdateNotify")]
    public partial class SmEmilUpdateNotify : global::ProtoBuf.IExtensible
    {
        public SmEmilUpdateNotify() {}

        /// <summary>
        /// Added mails arrive as full Mail submessages under tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Mail> _addMail = new global::System.Collections.Generic.List<Mail>();
        [global::ProtoBuf.ProtoMember(1, Name=@"addMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Mail> addMail
        {
            get { return _addMail; }
        }

        /// <summary>
        /// Removed mails are named by Mail.id only, under tag 2. When both lists are empty, the
        /// push encodes to zero bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _removeMailId = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(2, Name=@"removeMailId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> removeMailId
        {
            get { return _removeMailId; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
