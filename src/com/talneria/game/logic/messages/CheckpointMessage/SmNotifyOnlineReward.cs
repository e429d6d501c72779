/*
 * Pushes an exp amount and a gold amount, both as required 64-bit values.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.CheckpointMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmNotifyOnlineReward")]
    public partial class SmNotifyOnlineReward : global::ProtoBuf.IExtensible
    {
        public SmNotifyOnlineReward() { }

        private long _exp;

        /// <summary>
        /// Numbering starts at 2, with no field 1 declared. A field 1 arriving on the wire is not
        /// an error; it is kept as an unknown field in the extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private long _gold;

        /// <summary>
        /// Required, so a gold amount of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
