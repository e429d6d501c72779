/*
 * Carries a protobuf-net message with a string name in field 1 and an int gender in field 2. Both
 * are required, so both are written on every serialization even when they hold their defaults.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmSetNameAndGender")]
    public class CmSetNameAndGender : global::ProtoBuf.IExtensible
    {
        public CmSetNameAndGender() {}

        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _gender;
        /// <summary>
        /// Only the field number, not the property or Name string, identifies this value on the
        /// wire, so renumbering it breaks peers that read field 2 as gender.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
