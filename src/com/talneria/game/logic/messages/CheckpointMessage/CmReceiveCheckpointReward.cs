/*
 * Has no declared fields, so it serializes to an empty body; any unknown fields read into it are
 * kept by the extension slot.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.CheckpointMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmReceiveCheckpointReward")]
    public partial class CmReceiveCheckpointReward : global::ProtoBuf.IExtensible
    {
        public CmReceiveCheckpointReward() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
