/*
 * Defines a protobuf-net message with no fields, so its encoded body is empty except for any
 * unknown fields that were kept from an earlier read and are written back.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmReceivePetPackage")]
    public class CmReceivePetPackage : global::ProtoBuf.IExtensible
    {
        public CmReceivePetPackage() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
