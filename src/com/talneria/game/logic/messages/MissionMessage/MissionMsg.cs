/*
 * Defines one protobuf-net message that carries a mission's template id and state together with 28
 * optional per-player progress values, each an int counter, a long total or a bool flag. Every
 * property is a plain wrapper over its backing field with no checks, so any value, including a
 * negative one, is stored and written as given. The two required members are always written. Each
 * optional member is written only when it differs from its declared default, and a reader that
 * finds no such field keeps the field initializer, which holds that same default. Fields this
 * class does not declare are kept through the extension object, so they survive a read followed by
 * a write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.MissionMessage
{
    [ProtoContract(Name = "MissionMsg")]
    [Serializable]
    public class MissionMsg : IExtensible
    {
        /// <summary>
        /// Field number 1 is the wire identity, not the property name. Renaming the property keeps
        /// encoded data readable, but changing the number makes old bytes land in another member or
        /// be kept as an unknown field. IsRequired makes protobuf-net write it even when it is 0.
        /// </summary>
        private int _missionTemplateId;
        [ProtoMember(1, IsRequired = true, Name = @"missionTemplateId", DataFormat = DataFormat.TwosComplement)]
        public int missionTemplateId
        {
            get { return _missionTemplateId; }
            set { _missionTemplateId = value; }
        }
        /// <summary>
        /// Also required, so a state of 0 is sent explicitly rather than omitted. The int carries
        /// no range check here.
        /// </summary>
        private int _stateType;
        [ProtoMember(2, IsRequired = true, Name = @"stateType", DataFormat = DataFormat.TwosComplement)]
        public int stateType
        {
            get { return _stateType; }
            set { _stateType = value; }
        }
        /// <summary>
        /// The initializer and the DefaultValue attribute both give 0 and must stay equal.
        /// protobuf-net omits a value equal to the attribute, and the reader then leaves the
        /// initializer in place. If the two differed, a value equal to the attribute would turn
        /// into the initializer on the receiving side.
        /// </summary>
        private int _roleNowLv = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"roleNowLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roleNowLv
        {
            get { return _roleNowLv; }
            set { _roleNowLv = value; }
        }
        /// <summary>
        /// A long with TwosComplement is written as a plain varint, so a small positive total takes
        /// a few bytes while any negative value takes ten.
        /// </summary>
        private long _roleBattleNum = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"roleBattleNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long roleBattleNum
        {
            get { return _roleBattleNum; }
            set { _roleBattleNum = value; }
        }
        /// <summary>
        /// Uses the same 64-bit encoding as the battle number. A money value of 0 is not written at
        /// all and reads back as 0.
        /// </summary>
        private long _money = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"money", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }
        private int _petNum = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"petNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int petNum
        {
            get { return _petNum; }
            set { _petNum = value; }
        }
        /// <summary>
        /// Bools use DataFormat.Default, a one-byte varint. false equals the default, so only true
        /// ever reaches the wire.
        /// </summary>
        private bool _doneChenkPoint = default(bool);
        [ProtoMember(7, IsRequired = false, Name = @"doneChenkPoint", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool doneChenkPoint
        {
            get { return _doneChenkPoint; }
            set { _doneChenkPoint = value; }
        }
        private int _changeJobCount = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"changeJobCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int changeJobCount
        {
            get { return _changeJobCount; }
            set { _changeJobCount = value; }
        }
        private int _equipWearNum = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"equipWearNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int equipWearNum
        {
            get { return _equipWearNum; }
            set { _equipWearNum = value; }
        }
        /// <summary>
        /// This flag is handled like doneChenkPoint, so after a round trip an unset flag and false
        /// cannot be told apart.
        /// </summary>
        private bool _signMonth = default(bool);
        [ProtoMember(10, IsRequired = false, Name = @"signMonth", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool signMonth
        {
            get { return _signMonth; }
            set { _signMonth = value; }
        }
        private int _sweepCount = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"sweepCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sweepCount
        {
            get { return _sweepCount; }
            set { _sweepCount = value; }
        }
        private int _giveCount = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"giveCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int giveCount
        {
            get { return _giveCount; }
            set { _giveCount = value; }
        }
        private int _quickBattleCount = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"quickBattleCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quickBattleCount
        {
            get { return _quickBattleCount; }
            set { _quickBattleCount = value; }
        }
        /// <summary>
        /// Int32 with TwosComplement, like the other counters here: a value of -1 would cost ten
        /// bytes on the wire, while 0 costs none because it is omitted.
        /// </summary>
        private int _petLvSpan = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"petLvSpan", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int petLvSpan
        {
            get { return _petLvSpan; }
            set { _petLvSpan = value; }
        }
        private int _upStarCount = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"upStarCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int upStarCount
        {
            get { return _upStarCount; }
            set { _upStarCount = value; }
        }
        /// <summary>
        /// Field numbers run without gaps from 1 to 30 across this contract. A new member needs a
        /// number not yet used, so 31 is the lowest free one.
        /// </summary>
        private int _sqzyStrengthenCount = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"sqzyStrengthenCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sqzyStrengthenCount
        {
            get { return _sqzyStrengthenCount; }
            set { _sqzyStrengthenCount = value; }
        }
        private int _zfsjUpRankCount = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"zfsjUpRankCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int zfsjUpRankCount
        {
            get { return _zfsjUpRankCount; }
            set { _zfsjUpRankCount = value; }
        }
        private int _sjfsGemUseCount = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"sjfsGemUseCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sjfsGemUseCount
        {
            get { return _sjfsGemUseCount; }
            set { _sjfsGemUseCount = value; }
        }
        private int _sqzyLvPositionNum = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"sqzyLvPositionNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sqzyLvPositionNum
        {
            get { return _sqzyLvPositionNum; }
            set { _sqzyLvPositionNum = value; }
        }
        private int _zfsjLvPositionNum = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"zfsjLvPositionNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int zfsjLvPositionNum
        {
            get { return _zfsjLvPositionNum; }
            set { _zfsjLvPositionNum = value; }
        }
        private int _sjfsOpenNum = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"sjfsOpenNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sjfsOpenNum
        {
            get { return _sjfsOpenNum; }
            set { _sjfsOpenNum = value; }
        }
        private int _sjfsLvGemNum = default(int);
        [ProtoMember(22, IsRequired = false, Name = @"sjfsLvGemNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sjfsLvGemNum
        {
            get { return _sjfsLvGemNum; }
            set { _sjfsLvGemNum = value; }
        }
        private int _makeEquipCount = default(int);
        [ProtoMember(23, IsRequired = false, Name = @"makeEquipCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int makeEquipCount
        {
            get { return _makeEquipCount; }
            set { _makeEquipCount = value; }
        }
        private int _smeltEquipCount = default(int);
        [ProtoMember(24, IsRequired = false, Name = @"smeltEquipCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int smeltEquipCount
        {
            get { return _smeltEquipCount; }
            set { _smeltEquipCount = value; }
        }
        private int _competitiveBattleCount = default(int);
        [ProtoMember(25, IsRequired = false, Name = @"competitiveBattleCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int competitiveBattleCount
        {
            get { return _competitiveBattleCount; }
            set { _competitiveBattleCount = value; }
        }
        private int _jewelCallCount = default(int);
        [ProtoMember(26, IsRequired = false, Name = @"jewelCallCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int jewelCallCount
        {
            get { return _jewelCallCount; }
            set { _jewelCallCount = value; }
        }
        /// <summary>
        /// Declared as bool, so it carries only true or false, and it is written only when true.
        /// </summary>
        private bool _jewelCallShiLianCount = default(bool);
        [ProtoMember(27, IsRequired = false, Name = @"jewelCallShiLianCount", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool jewelCallShiLianCount
        {
            get { return _jewelCallShiLianCount; }
            set { _jewelCallShiLianCount = value; }
        }
        private int _blackMarketRefurbishCount = default(int);
        [ProtoMember(28, IsRequired = false, Name = @"blackMarketRefurbishCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int blackMarketRefurbishCount
        {
            get { return _blackMarketRefurbishCount; }
            set { _blackMarketRefurbishCount = value; }
        }
        private int _blackMarketBuyCount = default(int);
        [ProtoMember(29, IsRequired = false, Name = @"blackMarketBuyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int blackMarketBuyCount
        {
            get { return _blackMarketBuyCount; }
            set { _blackMarketBuyCount = value; }
        }
        /// <summary>
        /// This is the last member, number 30. As with every optional int here, a ranking of 0 is
        /// omitted and read back as 0, so 0 cannot mean "present but zero" apart from "not sent".
        /// </summary>
        private int _competitiveMaxRanking = default(int);
        [ProtoMember(30, IsRequired = false, Name = @"competitiveMaxRanking", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int competitiveMaxRanking
        {
            get { return _competitiveMaxRanking; }
            set { _competitiveMaxRanking = value; }
        }
        /// <summary>
        /// Backing store for unknown fields. protobuf-net calls GetExtensionObject with
        /// createIfMissing true when it reads a field number this class does not declare. The
        /// lazily created object is written back out on serialization, so fields added by a newer
        /// schema pass through unchanged.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
