/*
 * Asks to buy one item named only by its integer goodsId. GoodsMsg carries the same id in its
 * field 1, and SmBuyGoods returns one in optional field 3.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmBuyGoods")]
    public partial class CmBuyGoods : global::ProtoBuf.IExtensible
    {
        public CmBuyGoods() { }

        private int _goodsId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goodsId
        {
            get { return _goodsId; }
            set { _goodsId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
