/*
 * Pushes a whole BlackMarketMsg snapshot, holding its goods list, count and time, as its only
 * field.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmSysRefurbishNotify")]
    public partial class SmSysRefurbishNotify : global::ProtoBuf.IExtensible
    {
        public SmSysRefurbishNotify() { }

        private BlackMarketMsg _blackMarketMsg;

        /// <summary>
        /// Marked required, unlike the optional snapshot in SmRefurbish. It is written as a
        /// length-prefixed nested message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"blackMarketMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BlackMarketMsg blackMarketMsg
        {
            get { return _blackMarketMsg; }
            set { _blackMarketMsg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
