/*
 * Defines the protobuf-net wire contracts for the arena. MsgCompetitiveData and its update push
 * carry honour and surplusDekaronCount. Two replies carry the opponents that can be challenged,
 * with the own standing, and the ranking list. BattleCompetitiveEntryData carries one opponent's
 * full fighting setup. Larger messages nest the smaller ones as length-prefixed submessages:
 * opponent and ranking rows sit in repeated lists, and pets, skills and seats hang off the
 * opponent records. The classes hold no logic. Encoding is driven only by the ProtoMember tag
 * numbers, so both ends must keep the same numbers, while renaming a property changes nothing on
 * the wire. Each class keeps unknown fields in an extension object, so those fields survive a
 * decode and a re-encode.
 */
namespace com.talneria.game.logic.messages.CompetitiveMessage
{
    /// <summary>
    /// Arena state of the role, sent when it enters the game and in SmCompetitiveDataUpdate.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgCompetitiveData")]
    public partial class MsgCompetitiveData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this public parameterless constructor to create the instance before it
        /// fills fields from the stream. Any field absent from the stream keeps its initializer
        /// value.
        /// </summary>
        public MsgCompetitiveData() {}

        /// <summary>
        /// This field is optional with a DefaultValue of 0, so protobuf-net writes honour only when
        /// it is non-zero, and a missing field reads back as 0. The receiver therefore cannot tell
        /// a zero honour from one that was not sent.
        /// </summary>
        private long _honour = default(long);
        /// <summary>
        /// TwosComplement is the plain varint form. An honour of 150 takes two bytes, but any
        /// negative long takes ten, because the sign fills all 64 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"honour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long honour
        {
            get { return _honour; }
            set { _honour = value; }
        }

        /// <summary>
        /// The same optional rule as honour applies: a count of 0 is left off the wire.
        /// MyCompetitiveData has a field of the same name marked required, and there a 0 is still
        /// written.
        /// </summary>
        private int _surplusDekaronCount = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"surplusDekaronCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int surplusDekaronCount
        {
            get { return _surplusDekaronCount; }
            set { _surplusDekaronCount = value; }
        }

        /// <summary>
        /// protobuf-net stores fields with tags this class does not know here on read and writes
        /// them back on write. A message from a newer schema therefore keeps its extra fields when
        /// it is passed on.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The member is implemented explicitly, so it is reached only through IExtensible. Passing
        /// createIfMissing false lets a caller look for stored extensions without allocating a
        /// store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Push: type lists the fields of msgCompetitiveData that changed.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmCompetitiveDataUpdate")]
    public partial class SmCompetitiveDataUpdate : global::ProtoBuf.IExtensible
    {
        public SmCompetitiveDataUpdate() {}

        /// <summary>
        /// This submessage is required, so tag 1 is always written. Because MsgCompetitiveData
        /// drops zero fields, a surplusDekaronCount that falls to 0 arrives simply without that
        /// field, and only the type list tells the receiver that it changed.
        /// </summary>
        private MsgCompetitiveData _msgCompetitiveData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msgCompetitiveData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgCompetitiveData msgCompetitiveData
        {
            get { return _msgCompetitiveData; }
            set { _msgCompetitiveData = value; }
        }

        /// <summary>
        /// The list is readonly and has only a getter, so protobuf-net appends decoded values to
        /// this existing list and it is never null. It is not packed: each entry goes out with its
        /// own tag 2, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _type = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> type
        {
            get { return _type; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to CM_SYNC_GET_CAN_DEKARON_COMPETITIVE_ENTRY_LIST: the opponents and the own standing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmGetCanDekaronCompetitiveEntryList")]
    public partial class SmGetCanDekaronCompetitiveEntryList : global::ProtoBuf.IExtensible
    {
        public SmGetCanDekaronCompetitiveEntryList() {}

        /// <summary>
        /// Each opponent is a separate tag-1 submessage. Repeated fields keep their order, so the
        /// receiver sees the opponents in the order the sender added them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DekaronCompetitiveEntryData> _dekaronCompetitiveEntryData = new global::System.Collections.Generic.List<DekaronCompetitiveEntryData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"dekaronCompetitiveEntryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DekaronCompetitiveEntryData> dekaronCompetitiveEntryData
        {
            get { return _dekaronCompetitiveEntryData; }
        }

        /// <summary>
        /// This field is required, so the own standing is written even when every value inside it
        /// is 0.
        /// </summary>
        private MyCompetitiveData _myCompetitiveData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"myCompetitiveData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MyCompetitiveData myCompetitiveData
        {
            get { return _myCompetitiveData; }
            set { _myCompetitiveData = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Own arena standing; index 0 or less means not ranked.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyCompetitiveData")]
    public partial class MyCompetitiveData : global::ProtoBuf.IExtensible
    {
        public MyCompetitiveData() {}

        /// <summary>
        /// All four fields of MyCompetitiveData are required, so each is written even at 0. Its
        /// surplusDekaronCount therefore always arrives, unlike the optional one in
        /// MsgCompetitiveData.
        /// </summary>
        private int _buyDekaronCount;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buyDekaronCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buyDekaronCount
        {
            get { return _buyDekaronCount; }
            set { _buyDekaronCount = value; }
        }

        /// <summary>
        /// Under TwosComplement an index of 0 costs one byte, while an index of -1 costs ten.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Nothing in this class checks maxRanking against index. Any relation between the two
        /// values depends on whoever fills them.
        /// </summary>
        private int _maxRanking;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxRanking
        {
            get { return _maxRanking; }
            set { _maxRanking = value; }
        }

        private int _surplusDekaronCount;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"surplusDekaronCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int surplusDekaronCount
        {
            get { return _surplusDekaronCount; }
            set { _surplusDekaronCount = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// An opponent that can be challenged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DekaronCompetitiveEntryData")]
    public partial class DekaronCompetitiveEntryData : global::ProtoBuf.IExtensible
    {
        public DekaronCompetitiveEntryData() {}

        /// <summary>
        /// battleNum is a long, while levels and rankings are ints. As a varint it takes only as
        /// many bytes as its size needs: 1,000,000 fits in 21 bits and so in three bytes.
        /// </summary>
        private long _battleNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleNum
        {
            get { return _battleNum; }
            set { _battleNum = value; }
        }

        /// <summary>
        /// gender and occupation travel as bare ints, and this class gives their values no meaning.
        /// </summary>
        private int _gender;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        /// <summary>
        /// Strings are written as length-prefixed UTF-8.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _lv;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _occupation;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        /// <summary>
        /// Each pet is its own tag-7 submessage. A pet whose evolutionLv, lv and star are all 0 is
        /// written with only its petId.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PetInfo> _petInfo = new global::System.Collections.Generic.List<PetInfo>();
        [global::ProtoBuf.ProtoMember(7, Name=@"petInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PetInfo> petInfo
        {
            get { return _petInfo; }
        }

        /// <summary>
        /// ranking is required here and in ShowCompetitiveEntryData, so every row carries a rank
        /// even when that rank is 0.
        /// </summary>
        private int _ranking;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to CM_SYNC_GET_VIEW_COMPETITIVE_ENTRY_LIST: the ranking list and the own index.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmGetViewCompetitiveEntryList")]
    public partial class SmGetViewCompetitiveEntryList : global::ProtoBuf.IExtensible
    {
        public SmGetViewCompetitiveEntryList() {}

        /// <summary>
        /// This is a required int under tag 1, so the own index is written even when it is 0.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Each row carries its own ranking, so the order of the list and the ranking values are
        /// separate data. The class does not keep the two in step.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShowCompetitiveEntryData> _showCompetitiveEntryData = new global::System.Collections.Generic.List<ShowCompetitiveEntryData>();
        [global::ProtoBuf.ProtoMember(2, Name=@"showCompetitiveEntryData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowCompetitiveEntryData> showCompetitiveEntryData
        {
            get { return _showCompetitiveEntryData; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One row of the arena ranking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowCompetitiveEntryData")]
    public partial class ShowCompetitiveEntryData : global::ProtoBuf.IExtensible
    {
        public ShowCompetitiveEntryData() {}

        /// <summary>
        /// This class repeats battleNum, id, name, occupation and ranking from
        /// DekaronCompetitiveEntryData, but only battleNum keeps the same tag (1). The others sit
        /// at tags 2 to 5 here, so one record cannot be decoded as the other even though the names
        /// match.
        /// </summary>
        private long _battleNum;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long battleNum
        {
            get { return _battleNum; }
            set { _battleNum = value; }
        }

        private string _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _occupation;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        private int _ranking;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The opponent of an arena battle with its fighting stats, pets, skills and formation.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleCompetitiveEntryData")]
    public partial class BattleCompetitiveEntryData : global::ProtoBuf.IExtensible
    {
        public BattleCompetitiveEntryData() {}

        /// <summary>
        /// Every scalar stat in this class is required, so a zero stat is still written. Only the
        /// three lists may be absent from the wire.
        /// </summary>
        private int _antiknock;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"antiknock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int antiknock
        {
            get { return _antiknock; }
            set { _antiknock = value; }
        }

        /// <summary>
        /// crit, dodge, hit and the attack and defense stats are plain ints with no range check. A
        /// negative stat would still be encoded, at ten bytes.
        /// </summary>
        private int _crit;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int crit
        {
            get { return _crit; }
            set { _crit = value; }
        }

        private int _dodge;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int dodge
        {
            get { return _dodge; }
            set { _dodge = value; }
        }

        /// <summary>
        /// Seats name their fighter by id text, while PetInfo.petId is an int. Matching a seat to
        /// an entry of petInfo therefore means converting between the two forms.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FormAtionInfo> _formAtionInfo = new global::System.Collections.Generic.List<FormAtionInfo>();
        [global::ProtoBuf.ProtoMember(4, Name=@"formAtionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FormAtionInfo> formAtionInfo
        {
            get { return _formAtionInfo; }
        }

        private int _gender;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gender
        {
            get { return _gender; }
            set { _gender = value; }
        }

        private int _hit;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hit
        {
            get { return _hit; }
            set { _hit = value; }
        }

        /// <summary>
        /// hp and mp are ints, so they cannot carry values above 2,147,483,647.
        /// </summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        /// <summary>
        /// id has tag 8 here, tag 3 in DekaronCompetitiveEntryData and tag 2 in
        /// ShowCompetitiveEntryData. Each record type has to be decoded with its own contract.
        /// </summary>
        private string _id;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _mp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mp
        {
            get { return _mp; }
            set { _mp = value; }
        }

        private string _name;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _occupation;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        private readonly global::System.Collections.Generic.List<PetInfo> _petInfo = new global::System.Collections.Generic.List<PetInfo>();
        [global::ProtoBuf.ProtoMember(12, Name=@"petInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PetInfo> petInfo
        {
            get { return _petInfo; }
        }

        private int _physicalAttack;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"physicalAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int physicalAttack
        {
            get { return _physicalAttack; }
            set { _physicalAttack = value; }
        }

        private int _physicalDefense;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"physicalDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int physicalDefense
        {
            get { return _physicalDefense; }
            set { _physicalDefense = value; }
        }

        /// <summary>
        /// A SkillInfo carries no slot number, so its place in this list is the only order. An
        /// empty slot with template 0 still takes an entry in the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SkillInfo> _skillInfo = new global::System.Collections.Generic.List<SkillInfo>();
        [global::ProtoBuf.ProtoMember(15, Name=@"skillInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SkillInfo> skillInfo
        {
            get { return _skillInfo; }
        }

        /// <summary>
        /// speed is another required int, so it is written as one byte when it is 0.
        /// </summary>
        private int _speed;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        private int _spellAttack;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"spellAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spellAttack
        {
            get { return _spellAttack; }
            set { _spellAttack = value; }
        }

        private int _spellDefense;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"spellDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int spellDefense
        {
            get { return _spellDefense; }
            set { _spellDefense = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Seat of one fighter (the role id, or a pet id as text).
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FormAtionInfo")]
    public partial class FormAtionInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both fields of FormAtionInfo are required, so a seat always carries an id and a
        /// position, even position 0.
        /// </summary>
        public FormAtionInfo() {}

        private string _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A pet of an arena opponent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PetInfo")]
    public partial class PetInfo : global::ProtoBuf.IExtensible
    {
        public PetInfo() {}

        /// <summary>
        /// evolutionLv, lv and star are optional with a default of 0 and are left off the wire when
        /// 0. For example, a pet with evolutionLv 0, lv 10, petId 5 and star 0 is written as tags 2
        /// and 3 only.
        /// </summary>
        private int _evolutionLv = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"evolutionLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int evolutionLv
        {
            get { return _evolutionLv; }
            set { _evolutionLv = value; }
        }

        private int _lv = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }

        /// <summary>
        /// petId is the only required field of PetInfo, so it is written even when it is 0.
        /// </summary>
        private int _petId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        private int _star = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A skill slot of an arena opponent; skillTemplateId 0 is an empty slot.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInfo")]
    public partial class SkillInfo : global::ProtoBuf.IExtensible
    {
        public SkillInfo() {}

        /// <summary>
        /// Both fields are required, so an empty slot with skillLv 0 and skillTemplateId 0 still
        /// has a four-byte body: two one-byte tags and two one-byte values.
        /// </summary>
        private int _skillLv;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillLv
        {
            get { return _skillLv; }
            set { _skillLv = value; }
        }

        private int _skillTemplateId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skillTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillTemplateId
        {
            get { return _skillTemplateId; }
            set { _skillTemplateId = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
