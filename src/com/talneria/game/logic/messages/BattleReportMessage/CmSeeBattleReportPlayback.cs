/*
 * Asks to replay one battle report, naming it by the pair of a type and a 64-bit id. Both fields
 * are required, so both are always written.
 */
using ProtoBuf;
using System;
namespace com.talneria.game.logic.messages.BattleReportMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmSeeBattleReportPlayback")]
    public partial class CmSeeBattleReportPlayback : global::ProtoBuf.IExtensible
    {
        public CmSeeBattleReportPlayback() { }

        private int _type;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _id;

        /// <summary>
        /// Stored as a long, the same type as the id in each BattleReportByCompetitiveModelData
        /// entry, so ids beyond int range such as 3,000,000,000 survive the round trip. A zero id
        /// is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
