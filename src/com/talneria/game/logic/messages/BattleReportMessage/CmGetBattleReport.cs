/*
 * Requests a list of battle reports, selected by one required integer type. SmGetBattleReport
 * carries a type field with the same number and format.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BattleReportMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmGetBattleReport")]
    public partial class CmGetBattleReport : global::ProtoBuf.IExtensible
    {
        public CmGetBattleReport() { }

        private int _type;

        /// <summary>
        /// TwosComplement is a plain varint: values 0 to 127 take one byte, while any negative type
        /// takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
