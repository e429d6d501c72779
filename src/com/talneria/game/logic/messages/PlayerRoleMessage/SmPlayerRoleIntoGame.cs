/*
 * Bundles, into one protobuf-net message, a required bool bor, an optional Language message and
 * thirteen optional nested messages. The nested messages come from the role, skill, pet,
 * checkpoint, item, mail, friend, black market, activity, mission, shop and competitive
 * namespaces. Each optional part starts null, is written only when set, and stays null after
 * reading if absent, so a receiver must handle any subset. Field numbers run from 1 to 15 with no
 * gaps.
 */
namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmPlayerRoleIntoGame")]
    public class SmPlayerRoleIntoGame : global::ProtoBuf.IExtensible
    {
        public SmPlayerRoleIntoGame() {}

        private bool _bor;
        /// <summary>
        /// Required, so always written as a tag followed by a one-byte varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }

        private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
        /// <summary>
        /// Attribute order does not matter: ProtoMember and DefaultValue work here exactly as in
        /// the fields below, where the order is reversed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.talneria.game.logic.messages.LanguageMessage.Language info
        {
            get { return _info; }
            set { _info = value; }
        }

        private com.talneria.game.logic.messages.PlayerRoleMessage.MsgDataPlayerRole _msgDataPlayerRole = null;
        /// <summary>
        /// Null is the declared default, so an unset role record adds no bytes. When present, it is
        /// a length-prefixed MsgDataPlayerRole whose own default fields are again left out.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"msgDataPlayerRole", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public MsgDataPlayerRole msgDataPlayerRole
        {
            get { return _msgDataPlayerRole; }
            set { _msgDataPlayerRole = value; }
        }

        private com.talneria.game.logic.messages.SkillMessage.PlayerRoleSkillSetData _playerRoleSkillSetData = null;
        /// <summary>
        /// Each nested part is encoded by its own contract, and this class only fixes the field
        /// number. Changing a number here breaks readers on the other side even if the nested type
        /// is unchanged.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"playerRoleSkillSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.SkillMessage.PlayerRoleSkillSetData playerRoleSkillSetData
        {
            get { return _playerRoleSkillSetData; }
            set { _playerRoleSkillSetData = value; }
        }

        private com.talneria.game.logic.messages.PetMessage.AllPetAttribute _allPetAttribute = null;
        /// <summary>
        /// A nested message left null is skipped entirely, so the pet data and the other parts here
        /// can be sent independently of one another.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"allPetAttribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.PetMessage.AllPetAttribute allPetAttribute
        {
            get { return _allPetAttribute; }
            set { _allPetAttribute = value; }
        }

        private com.talneria.game.logic.messages.CheckpointMessage.MsgDataCheckpoint _msgDataCheckpoint = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"msgDataCheckpoint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.CheckpointMessage.MsgDataCheckpoint msgDataCheckpoint
        {
            get { return _msgDataCheckpoint; }
            set { _msgDataCheckpoint = value; }
        }

        private com.talneria.game.logic.messages.ItemMessage.ItemModuleData _itemModuleData = null;
        /// <summary>
        /// The nested data is held by reference. Setting the same ItemModuleData object on two
        /// messages shares it, so a change made through one shows in both.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"itemModuleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.ItemMessage.ItemModuleData itemModuleData
        {
            get { return _itemModuleData; }
            set { _itemModuleData = value; }
        }

        private com.talneria.game.logic.messages.EmailMessage.MailModuleInfo _mailModuleInfo = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mailModuleInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.EmailMessage.MailModuleInfo mailModuleInfo
        {
            get { return _mailModuleInfo; }
            set { _mailModuleInfo = value; }
        }

        private com.talneria.game.logic.messages.FriendMessage.FriendIntoGameDataNotfiy _friendIntoGameDataNotfiy = null;
        /// <summary>
        /// Only field number 9 identifies this part in the binary encoding. The ProtoMember Name
        /// string is not written into it, so renaming the property alone leaves the encoding
        /// unchanged.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"friendIntoGameDataNotfiy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.FriendMessage.FriendIntoGameDataNotfiy friendIntoGameDataNotfiy
        {
            get { return _friendIntoGameDataNotfiy; }
            set { _friendIntoGameDataNotfiy = value; }
        }

        private com.talneria.game.logic.messages.BlackMarketMessage.BlackMarketMsg _blackMarketMsg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"blackMarketMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.BlackMarketMessage.BlackMarketMsg blackMarketMsg
        {
            get { return _blackMarketMsg; }
            set { _blackMarketMsg = value; }
        }

        private com.talneria.game.logic.messages.ActivityMessage.InItActivityData _inItActivityData = null;
        /// <summary>
        /// Fields 11 and 12 hold types from two separate namespaces, ActivityMessage and
        /// ActivityNoMessage, and each is read with its own contract.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"inItActivityData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.ActivityMessage.InItActivityData inItActivityData
        {
            get { return _inItActivityData; }
            set { _inItActivityData = value; }
        }
        private com.talneria.game.logic.messages.ActivityNoMessage.InItActivityNoData _inItActivityNoData = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"inItActivityNoData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.ActivityNoMessage.InItActivityNoData inItActivityNoData
        {
            get { return _inItActivityNoData; }
            set { _inItActivityNoData = value; }
        }

        private com.talneria.game.logic.messages.MissionMessage.MissionModuleData _missionModuleData = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"missionModuleData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.MissionMessage.MissionModuleData missionModuleData
        {
            get { return _missionModuleData; }
            set { _missionModuleData = value; }
        }

        private com.talneria.game.logic.messages.ShopMessage.SmShopInfo _smShopInfo = null;
        /// <summary>
        /// This SmShopInfo is encoded as a sub-message under field 14, inside this message, not as
        /// a separate top-level message.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"smShopInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.ShopMessage.SmShopInfo smShopInfo
        {
            get { return _smShopInfo; }
            set { _smShopInfo = value; }
        }

        private com.talneria.game.logic.messages.CompetitiveMessage.MsgCompetitiveData _msgCompetitiveData = null;
        /// <summary>
        /// A tag for field numbers 1 to 15 fits in one byte, since 15 shifted left by three is 120.
        /// Adding field 16 or higher would need a two-byte tag.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"msgCompetitiveData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::com.talneria.game.logic.messages.CompetitiveMessage.MsgCompetitiveData msgCompetitiveData
        {
            get { return _msgCompetitiveData; }
            set { _msgCompetitiveData = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown field numbers met while reading are kept in extensionObject and written back, so
        /// data under numbers beyond 15 survives a pass through this class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
