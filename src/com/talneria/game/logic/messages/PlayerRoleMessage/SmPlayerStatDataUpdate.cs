/*
 * Pairs a repeated list of int codes with a required MsgPlayerStatData in a protobuf-net message,
 * using the same layout as SmPlayerRoleAbUpdate.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmPlayerStatDataUpdate")]
    public class SmPlayerStatDataUpdate : global::ProtoBuf.IExtensible
    {
        public SmPlayerStatDataUpdate() {}

        /// <summary>
        /// Read-only and created with the object, so it is never null. Merging into an existing
        /// instance appends rather than replaces, which leaves earlier codes in front of newly read
        /// ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> type
        {
            get { return _type; }
        }

        private com.talneria.game.logic.messages.PlayerRoleMessage.MsgPlayerStatData _msgPlayerStatData;
        /// <summary>
        /// Required with no initializer, so it stays null until field 2 is read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"msgPlayerStatData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgPlayerStatData msgPlayerStatData
        {
            get { return _msgPlayerStatData; }
            set { _msgPlayerStatData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
