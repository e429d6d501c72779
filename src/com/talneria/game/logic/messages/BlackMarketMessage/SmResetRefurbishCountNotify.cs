/*
 * Pushes a new roleRefurbishCount on its own, without the goods list or refresh time that
 * BlackMarketMsg carries alongside the same count.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmResetRefurbishCountNotify")]
    public partial class SmResetRefurbishCountNotify : global::ProtoBuf.IExtensible
    {
        public SmResetRefurbishCountNotify() { }

        private int _roleRefurbishCount;

        /// <summary>
        /// A required int varint, so a count of 0 is sent explicitly rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleRefurbishCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleRefurbishCount
        {
            get { return _roleRefurbishCount; }
            set { _roleRefurbishCount = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
