/*
 * Declares the protobuf-net contracts for checkpoint progress. They cover the role's checkpoint
 * state with its nested auto-battle quality filter, a push of that state with change codes, and
 * messages to sweep a chapter and to set the filter. They also cover results for sweeping, quick
 * battle and taking the timed reward, plus a notice of offline earnings. Each class is partial and
 * has an empty public constructor, which protobuf-net can use to create instances while decoding.
 * Values sit in private backing fields, only field numbers and formats reach the wire, and unknown
 * fields stay in extensionObject.
 */
namespace com.talneria.game.logic.messages.CheckpointMessage
{
    /// <summary>
    /// Checkpoint state of the role; receiveSurplusTime is in milliseconds.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgDataCheckpoint")]
    public partial class MsgDataCheckpoint : global::ProtoBuf.IExtensible
    {
        public MsgDataCheckpoint() {}

        /// <summary>
        /// Required, so the filter is written even when its list is empty, as a zero-length entry
        /// under tag 0x0A (field 1, wire type 2).
        /// </summary>
        private MsgDataAutomaticBattleSeting _msgDataAutomaticBattleSeting;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgDataAutomaticBattleSeting", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgDataAutomaticBattleSeting msgDataAutomaticBattleSeting
        {
            get { return _msgDataAutomaticBattleSeting; }
            set { _msgDataAutomaticBattleSeting = value; }
        }

        /// <summary>
        /// This field and the ones below it, down to sweepCount, are optional with default 0. A 0
        /// is not written, so a reader cannot tell a counter that is 0 from one the sender left
        /// out.
        /// </summary>
        private int _nowCheckpointId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"nowCheckpointId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int nowCheckpointId
        {
            get { return _nowCheckpointId; }
            set { _nowCheckpointId = value; }
        }

        private int _passCheckpointId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"passCheckpointId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int passCheckpointId
        {
            get { return _passCheckpointId; }
            set { _passCheckpointId = value; }
        }

        private int _quickBattleCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"quickBattleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int quickBattleCount
        {
            get { return _quickBattleCount; }
            set { _quickBattleCount = value; }
        }

        private int _receiveCount = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"receiveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int receiveCount
        {
            get { return _receiveCount; }
            set { _receiveCount = value; }
        }

        /// <summary>
        /// A long, so a span longer than int.MaxValue milliseconds (about 24.8 days) still fits.
        /// For example, 90000 ms is 90 seconds and encodes as a three-byte varint, since it lies
        /// between 16384 and 2097151.
        /// </summary>
        private long _receiveSurplusTime = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"receiveSurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long receiveSurplusTime
        {
            get { return _receiveSurplusTime; }
            set { _receiveSurplusTime = value; }
        }

        /// <summary>
        /// Field 7 is the highest number here, yet its change code in SmCheckpointAbUpdate is 3.
        /// </summary>
        private int _sweepCount = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"sweepCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sweepCount
        {
            get { return _sweepCount; }
            set { _sweepCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Equipment qualities (1..4) that automatic battles pick up.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgDataAutomaticBattleSeting")]
    public partial class MsgDataAutomaticBattleSeting : global::ProtoBuf.IExtensible
    {
        public MsgDataAutomaticBattleSeting() {}

        /// <summary>
        /// A list with no setter; decoding appends through the getter. A list of [3, 4] picks up
        /// only the two highest-numbered qualities and encodes as 0x08 0x03 0x08 0x04. An empty
        /// list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _equipQuality = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"equipQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> equipQuality
        {
            get { return _equipQuality; }
        }

        /// <summary>
        /// Holds fields from the other side that this class has no member for. It is created only
        /// when first needed, so those fields survive re-encoding.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Push: type lists what changed (1 nowCheckpointId, 2 passCheckpointId, 3 sweepCount,
    /// 4 quickBattleCount, 5 msgDataAutomaticBattleSeting, 6 receiveCount, 7 receiveSurplusTime).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmCheckpointAbUpdate")]
    public partial class SmCheckpointAbUpdate : global::ProtoBuf.IExtensible
    {
        public SmCheckpointAbUpdate() {}

        /// <summary>
        /// Required, so the full state travels with every push, not just the changed values.
        /// </summary>
        private MsgDataCheckpoint _msgDataCheckpoint;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"msgDataCheckpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgDataCheckpoint msgDataCheckpoint
        {
            get { return _msgDataCheckpoint; }
            set { _msgDataCheckpoint = value; }
        }

        /// <summary>
        /// Codes follow a different order from MsgDataCheckpoint's field numbers: 1 nowCheckpointId
        /// (field 2), 2 passCheckpointId (field 3), 3 sweepCount (field 7), 4 quickBattleCount
        /// (field 4), 5 the battle filter (field 1), 6 receiveCount (field 5) and 7
        /// receiveSurplusTime (field 6). A list of [3, 6] means only sweepCount and receiveCount
        /// changed.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> type
        {
            get { return _type; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmSweepChapter")]
    public partial class CmSweepChapter : global::ProtoBuf.IExtensible
    {
        public CmSweepChapter() {}

        /// <summary>
        /// Both fields are required. A chapterId of 2 with a count of 3 encodes as 0x08 0x02 0x10
        /// 0x03, and a count of 0 is still written.
        /// </summary>
        private int _chapterId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"chapterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapterId
        {
            get { return _chapterId; }
            set { _chapterId = value; }
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmSweepChapter")]
    public partial class SmSweepChapter : global::ProtoBuf.IExtensible
    {
        public SmSweepChapter() {}

        /// <summary>
        /// Puts bor at 1 and info at 2, as the tower results do, then optional drops at 3.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private global::com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
        /// <summary>
        /// Optional and absent while null, so a result sent without drops reads back with null
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
        {
            get { return _smDropInfo; }
            set { _smDropInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmQuickBattle")]
    public partial class SmQuickBattle : global::ProtoBuf.IExtensible
    {
        public SmQuickBattle() {}

        /// <summary>
        /// Here info is field 3, after equipNum at 2, so this result does not share the bor/info
        /// numbering of SmSweepChapter and SmReceiveCheckpointReward.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        /// <summary>
        /// Optional with default 0, so a count of 0 is omitted.
        /// </summary>
        private int _equipNum = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int equipNum
        {
            get { return _equipNum; }
            set { _equipNum = value; }
        }

        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// sumExp and sumGold are longs, so totals above int.MaxValue (2147483647) still fit. Each
        /// is omitted when 0.
        /// </summary>
        private long _sumExp = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"sumExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sumExp
        {
            get { return _sumExp; }
            set { _sumExp = value; }
        }

        private long _sumGold = default(long);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"sumGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sumGold
        {
            get { return _sumGold; }
            set { _sumGold = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CmAutomaticBattleSeting")]
    public partial class CmAutomaticBattleSeting : global::ProtoBuf.IExtensible
    {
        public CmAutomaticBattleSeting() {}

        /// <summary>
        /// Field 1, a repeated int in TwosComplement, exactly like
        /// MsgDataAutomaticBattleSeting.equipQuality. A list of [1, 2] therefore encodes as 0x08
        /// 0x01 0x08 0x02 in either class, and the bytes of one decode as the other despite the
        /// different names.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _quality = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> quality
        {
            get { return _quality; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// What the role earned while offline.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmOfflineRewardNotify")]
    public partial class SmOfflineRewardNotify : global::ProtoBuf.IExtensible
    {
        public SmOfflineRewardNotify() {}

        /// <summary>
        /// All four fields here are required, unlike the optional counters of SmQuickBattle. A
        /// notice with no equipment, experience or gold still writes every value as a zero.
        /// </summary>
        private int _equipNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int equipNum
        {
            get { return _equipNum; }
            set { _equipNum = value; }
        }

        private long _offlineDateTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"offlineDateTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long offlineDateTime
        {
            get { return _offlineDateTime; }
            set { _offlineDateTime = value; }
        }

        /// <summary>
        /// sumExp and sumGold are fields 3 and 4 here but fields 4 and 5 in SmQuickBattle, so
        /// values must be copied between them by property, not by number.
        /// </summary>
        private long _sumExp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"sumExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sumExp
        {
            get { return _sumExp; }
            set { _sumExp = value; }
        }

        private long _sumGold;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"sumGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sumGold
        {
            get { return _sumGold; }
            set { _sumGold = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to CmReceiveCheckpointReward.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SmReceiveCheckpointReward")]
    public partial class SmReceiveCheckpointReward : global::ProtoBuf.IExtensible
    {
        public SmReceiveCheckpointReward() {}

        /// <summary>
        /// Required, so a refused claim still sends bor as false.
        /// </summary>
        private bool _bor;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private global::com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// These have the same names as in MsgDataCheckpoint but different numbers. receiveCount is
        /// field 3 here and 5 there, and receiveSurplusTime is 4 here and 6 there, so values must
        /// be copied by property. Both are omitted when 0.
        /// </summary>
        private int _receiveCount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"receiveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int receiveCount
        {
            get { return _receiveCount; }
            set { _receiveCount = value; }
        }

        private long _receiveSurplusTime = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"receiveSurplusTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long receiveSurplusTime
        {
            get { return _receiveSurplusTime; }
            set { _receiveSurplusTime = value; }
        }

        /// <summary>
        /// Optional drops at field 5, skipped while null.
        /// </summary>
        private global::com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
        {
            get { return _smDropInfo; }
            set { _smDropInfo = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
