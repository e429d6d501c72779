/*
 * Describes a drop report as protobuf-net contracts. SmDropInfo wraps a repeated list of
 * DropElement messages, and each DropElement pairs a required type code with six optional numeric
 * fields. The classes hold no logic: protobuf-net reads and writes them through the ProtoContract
 * and ProtoMember attributes, and it matches members by field number, not by property name. Fields
 * a message does not know are kept in its extension object and written back when it is serialized
 * again.
 */
namespace com.talneria.game.logic.messages.DropMessage
{
    /// <summary>
    /// Everything one action dropped, one element per reward.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmDropInfo")]
    public partial class SmDropInfo : global::ProtoBuf.IExtensible
    {
        public SmDropInfo() {}

        /// <summary>
        /// The list is created with the message and has no setter, so it is never null. Callers
        /// build a drop by adding to it, and protobuf-net fills it on deserialization by adding
        /// each element. An empty list writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DropElement> _dropElement = new global::System.Collections.Generic.List<DropElement>();
        [global::ProtoBuf.ProtoMember(1, Name=@"dropElement", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DropElement> dropElement
        {
            get { return _dropElement; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// This is the explicit IExtensible hook for protobuf-net. Extensible.GetExtensionObject
        /// creates the extension store only when createIfMissing is true, so the store stays null
        /// for messages that have no unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One reward. type says which field holds it: 1 moneyJewel, 2 moneyGold, 3 exp,
    /// 4 itemTemplateId with itemNum, 5 petTemplateId.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DropElement")]
    public partial class DropElement : global::ProtoBuf.IExtensible
    {
        public DropElement() {}

        /// <summary>
        /// Field numbers 1 to 6 follow the alphabetical order of the member names, not the type
        /// codes, and only the numbers go on the wire. TwosComplement is a plain varint, so a
        /// negative value takes ten bytes.
        /// </summary>
        private long _exp = default(long);
        /// <summary>
        /// With IsRequired false and a DefaultValue of 0, protobuf-net skips the field when it is
        /// 0. After reading, an explicit 0 and an absent field look the same, and this holds for
        /// each optional field below.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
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

        private int _petTemplateId = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"petTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int petTemplateId
        {
            get { return _petTemplateId; }
            set { _petTemplateId = value; }
        }

        private int _type;
        /// <summary>
        /// This field is required, so it is written on every send, even as 0, because there is no
        /// DefaultValue for it to be skipped against.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
