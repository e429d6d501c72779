/*
 * Returns battle reports for one type as a list of BattleReportByCompetitiveModelData entries,
 * each describing one fight between a from side and a to side. The list is created with the
 * message and has no setter, so protobuf-net fills it by adding entries, and senders add to it
 * rather than replace it. Each entry carries the same five kinds of profile value for both sides,
 * and every entry field is required.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace com.talneria.game.logic.messages.BattleReportMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmGetBattleReport")]
    public partial class SmGetBattleReport : global::ProtoBuf.IExtensible
    {
        public SmGetBattleReport() { }

        private int _type;

        /// <summary>
        /// Required, so a type of 0 is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Readonly and created up front, so the property never returns null. A message with no
        /// entries writes nothing for field 2, and a reader that sees no field 2 leaves the list
        /// empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleReportByCompetitiveModelData> _battleReportByCompetitiveModelData = new global::System.Collections.Generic.List<BattleReportByCompetitiveModelData>();

        /// <summary>
        /// No IsRequired because field 2 is repeated. Each entry is written as its own
        /// length-prefixed field 2 record in list order, and a reader appends them in the order
        /// they arrive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"battleReportByCompetitiveModelData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BattleReportByCompetitiveModelData> battleReportByCompetitiveModelData
        {
            // Merging data into an instance that already holds entries appends to them rather than
            // replacing them, so clear the list before reusing a message.
            get { return _battleReportByCompetitiveModelData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, ProtoContract(Name = @"BattleReportByCompetitiveModelData")]
    public partial class BattleReportByCompetitiveModelData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One report row. All 19 fields are required, so protobuf-net writes each one on
        /// serialization even when it holds 0 or false.
        /// </summary>
        public BattleReportByCompetitiveModelData() { }

        private long _id;

        /// <summary>
        /// A 64-bit report id, the same type as the id taken by CmSeeBattleReportPlayback.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _fromRoleId;

        /// <summary>
        /// Role ids travel as strings, not numbers. Fields 2 and 4 hold the two sides' ids, with
        /// their names in fields 3 and 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fromRoleId
        {
            get { return _fromRoleId; }
            set { _fromRoleId = value; }
        }
        private string _fromRoleName;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"fromRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string fromRoleName
        {
            get { return _fromRoleName; }
            set { _fromRoleName = value; }
        }
        private string _toRoleId;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }
        private string _toRoleName;

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"toRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string toRoleName
        {
            get { return _toRoleName; }
            set { _toRoleName = value; }
        }
        private bool _result;

        /// <summary>
        /// A single bool; because it is required, false is written explicitly rather than left off,
        /// so a reader can rely on the field being present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
        private int _nowIndex;

        /// <summary>
        /// nowIndex and indexState are carried as plain ints. Nothing in this class relates them to
        /// either side's index interval field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nowIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nowIndex
        {
            get { return _nowIndex; }
            set { _nowIndex = value; }
        }
        private int _indexState;

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"indexState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int indexState
        {
            get { return _indexState; }
            set { _indexState = value; }
        }
        private long _time;

        /// <summary>
        /// A 64-bit time value; this class fixes no unit for it, so writers and readers must agree
        /// on one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Fields 10 to 14 describe the from side, and fields 15 to 19 repeat the same five kinds
        /// of value in the same order and types for the to side. Keep the two blocks parallel when
        /// adding a field.
        /// </summary>
        private int _fromRoleOccupationId;

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"fromRoleOccupationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromRoleOccupationId
        {
            get { return _fromRoleOccupationId; }
            set { _fromRoleOccupationId = value; }
        }
        private int _fromRoleGender;

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"fromRoleGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromRoleGender
        {
            get { return _fromRoleGender; }
            set { _fromRoleGender = value; }
        }
        private int _fromRoleLv;

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"fromRoleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromRoleLv
        {
            get { return _fromRoleLv; }
            set { _fromRoleLv = value; }
        }
        private long _fromBattleNum;

        /// <summary>
        /// Battle counts use long on both sides, unlike the int level and interval fields beside
        /// them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"fromBattleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fromBattleNum
        {
            get { return _fromBattleNum; }
            set { _fromBattleNum = value; }
        }
        private int _fromIndexInterval;

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"fromIndexInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fromIndexInterval
        {
            get { return _fromIndexInterval; }
            set { _fromIndexInterval = value; }
        }
        private int _toRoleOccupationId;

        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"toRoleOccupationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toRoleOccupationId
        {
            get { return _toRoleOccupationId; }
            set { _toRoleOccupationId = value; }
        }
        private int _toRoleGender;

        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"toRoleGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toRoleGender
        {
            get { return _toRoleGender; }
            set { _toRoleGender = value; }
        }
        private int _toRoleLv;

        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"toRoleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toRoleLv
        {
            get { return _toRoleLv; }
            set { _toRoleLv = value; }
        }
        private long _toBattleNum;

        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"toBattleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long toBattleNum
        {
            get { return _toBattleNum; }
            set { _toBattleNum = value; }
        }
        private int _toIndexInterval;

        /// <summary>
        /// Field 19 is the highest number in use. A new field should take 20 or above, because
        /// reusing a number would make other readers decode it as the old field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"toIndexInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int toIndexInterval
        {
            get { return _toIndexInterval; }
            set { _toIndexInterval = value; }
        }

        /// <summary>
        /// Any field number not declared above is kept here on read and written back on
        /// re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
