/*
 * Carries a protobuf-net message with a required bool bor, an optional Language message, and
 * optional id, name, lv, gender, occupation and battleNum values. It also holds a repeated list of
 * PetFormation entries. Optional fields equal to their defaults are left out, so a reader gets the
 * same defaults back whether a value was zero or never sent.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmSeeIndividualInfo")]
    public class SmSeeIndividualInfo : global::ProtoBuf.IExtensible
    {
        public SmSeeIndividualInfo() {}

        private bool _bor;
        /// <summary>
        /// Required, so field 1 is written even when false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private string _id = "";
        /// <summary>
        /// Initialized to match its declared default, so a message without field 3 reads back with
        /// this initial value rather than null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _lv;
        /// <summary>
        /// Uses field 5 here, while MsgDataPlayerRole carries its lv under field 4, so the two
        /// types do not share a wire layout.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        private int _gender;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private int _occupation;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        private long _battleNum;
        /// <summary>
        /// battleNum is a long and lv is an int. Both are plain varints, so a value of 1,000 costs
        /// two bytes either way.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleNum
        {
            get { return _battleNum; }
            set { _battleNum = value; }
        }

        private readonly global::System.Collections.Generic.List<com.talneria.game.logic.messages.PlayerRoleMessage.PetFormation> _petFormation = new global::System.Collections.Generic.List<com.talneria.game.logic.messages.PlayerRoleMessage.PetFormation>();
        /// <summary>
        /// Each PetFormation is written as its own length-prefixed field 9 entry, in list order,
        /// and reading appends entries in the order received. An empty list writes nothing and
        /// reads back empty, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"petFormation", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<com.talneria.game.logic.messages.PlayerRoleMessage.PetFormation> petFormation
        {
            get { return _petFormation; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps unrecognized fields, such as numbers above 9, so forwarding this object does not
        /// drop them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
		
}
