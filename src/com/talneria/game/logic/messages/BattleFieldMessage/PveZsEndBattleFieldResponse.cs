/*
 * Holds a required bool flag and an optional landId as a protobuf-net contract. Any field number
 * it does not declare is kept in the extension slot, so a read-then-write round trip does not drop
 * it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.BattleFieldMessage
{
    [global::System.Serializable, ProtoContract(Name = @"PveZsEndBattleFieldResponse")]
    public partial class PveZsEndBattleFieldResponse : global::ProtoBuf.IExtensible
    {
        public PveZsEndBattleFieldResponse() { }

        private bool _bor;

        /// <summary>
        /// Required, so the flag is written even when false, and a reader always gets an explicit
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private int _landId = default(int);
        /// <summary>
        /// Optional. A landId of 0 equals the DefaultValue and is left off the wire. A reader that
        /// finds no field 2 keeps 0, so a sent 0 cannot be told apart from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"landId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int landId
        {
            get { return _landId; }
            set { _landId = value; }
        }
        /// <summary>
        /// Created lazily by GetExtensionObject when createIfMissing is true. It stores unknown
        /// wire fields on read and writes them back on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
