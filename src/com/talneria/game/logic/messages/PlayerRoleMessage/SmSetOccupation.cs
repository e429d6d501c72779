/*
 * Carries a protobuf-net message of a required bool bor under field 1 and an optional Language
 * message under field 2, the same first two fields as SmSetNameAndGender.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmSetOccupation")]
    public class SmSetOccupation : global::ProtoBuf.IExtensible
    {
        public SmSetOccupation() {}

        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        /// <summary>
        /// Optional and null by default, so check for null before use: a message without field 2
        /// leaves it null after reading.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stores any field numbers other than 1 and 2 seen while reading, and writes them back
        /// when serializing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
