/*
 * Carries a protobuf-net message whose only field is a required string, newRoleData, under field
 * number 1.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmUpdateNewRoleData")]
    public class CmUpdateNewRoleData : global::ProtoBuf.IExtensible
    {
        public CmUpdateNewRoleData() {}

        private string _newRoleData;
        /// <summary>
        /// Written as length-prefixed UTF-8 text on every serialization, because IsRequired forces
        /// output even when the value matches a default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"newRoleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string newRoleData
        {
            get { return _newRoleData; }
            set { _newRoleData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
