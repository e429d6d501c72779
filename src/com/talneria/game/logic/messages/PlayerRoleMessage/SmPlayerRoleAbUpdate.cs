/*
 * Pairs a repeated list of int codes with a required MsgDataPlayerRole in a protobuf-net message.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmPlayerRoleAbUpdate")]
    public class SmPlayerRoleAbUpdate : global::ProtoBuf.IExtensible
    {
        public SmPlayerRoleAbUpdate() {}

        /// <summary>
        /// Read-only and created with the object, so it is never null. Reading appends each
        /// received element to this list, and an empty list writes nothing. Without IsPacked, each
        /// element is written with its own field 1 tag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> type
        {
            get { return _type; }
        }

        private com.talneria.game.logic.messages.PlayerRoleMessage.MsgDataPlayerRole _msgDataPlayerRole;
        /// <summary>
        /// Unlike field 3 of SmPlayerRoleIntoGame, the role data here is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msgDataPlayerRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgDataPlayerRole msgDataPlayerRole
        {
            get { return _msgDataPlayerRole; }
            set { _msgDataPlayerRole = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
