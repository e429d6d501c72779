/*
 * Describes one pet entry as a protobuf-net message of four optional ints, each a plain varint
 * under fields 1 to 4. SmSeeIndividualInfo holds a repeated list of these.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetFormation")]
    public class PetFormation : global::ProtoBuf.IExtensible
    {
        public PetFormation() {}

        private int _petId;
        /// <summary>
        /// Zero equals the declared default and is not written. An entry with all four fields at
        /// zero therefore encodes to an empty body but still takes a slot in a containing list.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        private int _lv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        private int _star;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Field 4 is the highest number used here, so a new field needs a fresh number rather than
        /// a reused one to stay readable by existing peers.
        /// </summary>
        private int _evolutionLv;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"evolutionLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int evolutionLv
        {
            get { return _evolutionLv; }
            set { _evolutionLv = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
		
}
