/*
 * Has no declared fields, so it serializes to an empty body and sending it is the whole request.
 * SmRefurbish holds an optional BlackMarketMsg snapshot.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmRefurbish")]
    public partial class CmRefurbish : global::ProtoBuf.IExtensible
    {
        public CmRefurbish() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
