/*
 * Holds a shop snapshot: a goods list, a roleRefurbishCount and a sysNextRefurbishTime. It travels
 * as a length-prefixed nested message inside SmRefurbish (field 3) and SmSysRefurbishNotify (field
 * 1).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"BlackMarketMsg")]
    public partial class BlackMarketMsg : global::ProtoBuf.IExtensible
    {
        public BlackMarketMsg() { }

        /// <summary>
        /// Readonly and never null. Entries are added during deserialization, one per field 1
        /// record in wire order, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GoodsMsg> _goodsMsg = new global::System.Collections.Generic.List<GoodsMsg>();

        [global::ProtoBuf.ProtoMember(1, Name = @"goodsMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GoodsMsg> goodsMsg
        {
            get { return _goodsMsg; }
        }

        private int _roleRefurbishCount;

        /// <summary>
        /// Required, so a count of 0 is written explicitly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"roleRefurbishCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int roleRefurbishCount
        {
            get { return _roleRefurbishCount; }
            set { _roleRefurbishCount = value; }
        }
        private long _sysNextRefurbishTime;

        /// <summary>
        /// A long so it can hold 64-bit time values; required, so 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sysNextRefurbishTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sysNextRefurbishTime
        {
            get { return _sysNextRefurbishTime; }
            set { _sysNextRefurbishTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
