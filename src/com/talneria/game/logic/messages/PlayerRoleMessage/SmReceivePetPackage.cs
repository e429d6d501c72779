/*
 * Carries a protobuf-net message with a required bool isOk, an optional Language message and an
 * optional SmDropInfo from DropMessage.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmReceivePetPackage")]
    public class SmReceivePetPackage : global::ProtoBuf.IExtensible
    {
        public SmReceivePetPackage() {}

        private bool _isOk;
        /// <summary>
        /// Always written, so a false value still appears on the wire as field 1 with value 0,
        /// unlike optional bools elsewhere that are dropped when false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }

        private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        /// <summary>
        /// Optional and null by default. When field 2 is absent, reading leaves it null, and
        /// nothing here ties its presence to the value of isOk.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
        /// <summary>
        /// Independent of isOk at the wire level, so any combination of the two can arrive.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
        {
            get { return _smDropInfo; }
            set { _smDropInfo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
