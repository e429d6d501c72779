/*
 * Carries a two-field protobuf-net message: an int under field 1, written as a plain varint, and a
 * string under field 2. Both are marked required, so each is written even when it holds its
 * default.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CmSeeIndividualInfo")]
    public class CmSeeIndividualInfo : global::ProtoBuf.IExtensible
    {
        public CmSeeIndividualInfo() {}

        private int _selectType;
        /// <summary>
        /// As a plain varint, a value of 300 takes two bytes, while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"selectType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int selectType
        {
            get { return _selectType; }
            set { _selectType = value; }
        }

        private string _coun;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"coun", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string coun
        {
            get { return _coun; }
            set { _coun = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
		
}
