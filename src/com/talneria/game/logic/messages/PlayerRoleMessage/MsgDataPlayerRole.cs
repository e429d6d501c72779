/*
 * Holds a player role record as a protobuf-net message of twelve optional fields: strings, long
 * and int counters, a bool flag and a nested MsgPlayerStatData. Every field declares a default
 * that matches its initial value. Unchanged fields are left out when writing, and absent fields
 * keep that initial value when reading, which allows a partial record to be sent.
 * SmPlayerRoleAbUpdate and SmPlayerRoleIntoGame embed this type.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgDataPlayerRole")]
    public class MsgDataPlayerRole : global::ProtoBuf.IExtensible
    {
        public MsgDataPlayerRole() {}

        /// <summary>
        /// Initialized to the same value that DefaultValue names. If the two differed, a field
        /// equal to the attribute value would be skipped on writing but read back as the
        /// initializer value.
        /// </summary>
        private string _id = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Long values use a plain varint: 1,000 encodes in two bytes, and a negative value takes
        /// ten bytes.
        /// </summary>
        private long _exp;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _lv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// Written only when nonzero, so a reader that receives no field 5 sees zero, exactly as if
        /// a zero had been sent.
        /// </summary>
        private long _moneyGold;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"moneyGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moneyGold
        {
            get { return _moneyGold; }
            set { _moneyGold = value; }
        }

        private long _moneyJewel;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"moneyJewel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moneyJewel
        {
            get { return _moneyJewel; }
            set { _moneyJewel = value; }
        }

        private int _gender;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private int _occupation;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        /// <summary>
        /// A bool is a varint of 0 or 1. False equals the declared default, so only true is
        /// written.
        /// </summary>
        private bool _newPetPackage;
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"newPetPackage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool newPetPackage
        {
            get { return _newPetPackage; }
            set { _newPetPackage = value; }
        }

        /// <summary>
        /// Not tied to newPetPackage at the wire level: either field can be present without the
        /// other, and nothing here links their values.
        /// </summary>
        private long _newPetPackageCountdown;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"newPetPackageCountdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long newPetPackageCountdown
        {
            get { return _newPetPackageCountdown; }
            set { _newPetPackageCountdown = value; }
        }

        private string _newRoleData = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"newRoleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string newRoleData
        {
            get { return _newRoleData; }
            set { _newRoleData = value; }
        }

        /// <summary>
        /// Written as a length-prefixed nested message under field 12, and only when not null. When
        /// the field is absent, reading leaves it null, so callers must check before use.
        /// </summary>
        private com.talneria.game.logic.messages.PlayerRoleMessage.MsgPlayerStatData _msgPlayerStatData = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"msgPlayerStatData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgPlayerStatData msgPlayerStatData
        {
            get { return _msgPlayerStatData; }
            set { _msgPlayerStatData = value; }
        }
        /// <summary>
        /// Stores fields with numbers this class does not declare, so extra data from a sender
        /// survives a read followed by a write through this type.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
