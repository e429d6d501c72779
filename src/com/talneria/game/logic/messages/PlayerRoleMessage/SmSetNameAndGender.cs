/*
 * Carries a protobuf-net message of a required bool bor, an optional Language message and an
 * optional long, newPetPackageCountdown.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmSetNameAndGender")]
    public class SmSetNameAndGender : global::ProtoBuf.IExtensible
    {
        public SmSetNameAndGender() {}

        private bool _bor;
        /// <summary>
        /// Required, so field 1 is present in every encoding, including when it holds false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        /// <summary>
        /// Null unless set: a null value writes nothing, and a reader that sees no field 2 keeps
        /// null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private long _newPetPackageCountdown;
        /// <summary>
        /// Uses field number 3 here but 10 in MsgDataPlayerRole, so the two properties share a name
        /// but not a wire slot. Zero is omitted and reads back as zero.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newPetPackageCountdown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long newPetPackageCountdown
        {
            get { return _newPetPackageCountdown; }
            set { _newPetPackageCountdown = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
