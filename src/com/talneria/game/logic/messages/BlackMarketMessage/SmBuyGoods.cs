/*
 * Reports a purchase outcome: a required success flag, an optional Language message and an
 * optional goodsId.
 */
using com.talneria.game.logic.messages.LanguageMessage;
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmBuyGoods")]
    public partial class SmBuyGoods : global::ProtoBuf.IExtensible
    {
        public SmBuyGoods() { }

        private bool _bor;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private Language _info = default(Language);
        /// <summary>
        /// info is null until set and is omitted from the wire while null, so a reader must
        /// null-check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _goodsId = default(int);
        /// <summary>
        /// A goodsId of 0 equals the DefaultValue and is not written. A reader therefore sees 0
        /// both when the field was absent and when 0 was sent, so an id of 0 cannot be told apart
        /// from no id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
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
