/*
 * Wraps a single required nested message of type Language, from the LanguageMessage namespace,
 * under field 1 of a protobuf-net contract.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmCommonNotifyInfo")]
    public class SmCommonNotifyInfo : global::ProtoBuf.IExtensible
    {
        public SmCommonNotifyInfo() {}

        private com.talneria.game.logic.messages.LanguageMessage.Language _info;
        /// <summary>
        /// Unlike the optional info fields in sibling messages, this one declares no default and no
        /// initializer, and IsRequired marks it as expected in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
		
}
