/*
 * Describes one entry in a BlackMarketMsg goods list: an id, a bool flag, a sellMoney amount as a
 * 64-bit value and an int depreciation. All four fields are required, so each is written even at 0
 * or false.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"GoodsMsg")]
    public partial class GoodsMsg : global::ProtoBuf.IExtensible
    {
        public GoodsMsg() { }

        private int _goodsId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private bool _bor;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private long _sellMoney;

        /// <summary>
        /// A long, so prices beyond int range survive. Under TwosComplement a negative value would
        /// cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sellMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sellMoney
        {
            get { return _sellMoney; }
            set { _sellMoney = value; }
        }
        private int _depreciation;

        /// <summary>
        /// A raw int; this class applies no scale or range to it and does not combine it with
        /// sellMoney.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"depreciation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int depreciation
        {
            get { return _depreciation; }
            set { _depreciation = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
