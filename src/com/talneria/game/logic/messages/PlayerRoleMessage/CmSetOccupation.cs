/*
 * Carries a protobuf-net message with one optional int, occupationNew, under field 1.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmSetOccupation")]
    public class CmSetOccupation : global::ProtoBuf.IExtensible
    {
        public CmSetOccupation() {}

        private int _occupationNew;
        /// <summary>
        /// IsRequired is false and the declared default is zero, so a zero is left out of the
        /// encoding: an all-default message serializes to zero bytes and reads back as zero.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occupationNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupationNew
        {
            get { return _occupationNew; }
            set { _occupationNew = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
