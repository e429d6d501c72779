/*
 * Declares protobuf-net wire contracts in four namespaces: a player statistics record, ranking
 * snapshots, shop purchase and stock messages, and skill learning and slot messages. Each class
 * only holds data: scalar properties are backed by private fields, repeated fields are get-only
 * lists created with the object, and every class implements IExtensible so unknown fields read
 * from the wire are kept and written back out. Data nests in fixed paths: SmSyncSeeRanking holds
 * SmRankingInfo entries, which hold CommonRankingEntryInfo rows; the shop replies and push carry
 * PurchaseNum items; and three skill replies carry a PlayerRoleSkillSetData with SkillData and
 * SkillSlotData lists. No method holds logic, so the ProtoMember attributes decide what bytes are
 * written: tag numbers, required flags and default values.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.PlayerRoleMessage;
using com.talneria.game.logic.messages.RankingMessage;
using com.talneria.game.logic.messages.ShopMessage;
using com.talneria.game.logic.messages.SkillMessage;
using ProtoBuf;

namespace com.talneria.game.logic.messages.PlayerRoleMessage
{
	/// <summary>
	/// Holds eighteen optional counters under tags 1 to 18, each with a default of zero. A zero
	/// counter is left off the wire, and a reader that sees no tag keeps zero, so a freshly created
	/// record serializes to no bytes at all.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="MsgPlayerStatData")]
	public class MsgPlayerStatData : IExtensible
	{
		/// <summary>
		/// Reading relies on this parameterless constructor to create the instance before the
		/// tagged fields are filled in.
		/// </summary>
		public MsgPlayerStatData() {}
		
		private long _maxBattleNum;
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative long costs ten bytes. For example,
		/// 300 becomes tag byte 0x08 followed by 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="maxBattleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long maxBattleNum
		{
			get { return _maxBattleNum; }
			set { _maxBattleNum = value; }
		}
		private int _transferCount;
		/// <summary>
		/// The tag byte is (field &lt;&lt; 3) | wire type, so a value of 5 here is written as 0x10
		/// 0x05. Because of the zero default, a value of 0 writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="transferCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int transferCount
		{
			get { return _transferCount; }
			set { _transferCount = value; }
		}
		private long _cumulativeGold;
		/// <summary>
		/// This field and cumulativeJewel are 64-bit. Peers must read tags 3 and 4 as long, because
		/// a 32-bit reader would cut off totals above 2147483647.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="cumulativeGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long cumulativeGold
		{
			get { return _cumulativeGold; }
			set { _cumulativeGold = value; }
		}
		private long _cumulativeJewel;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="cumulativeJewel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long cumulativeJewel
		{
			get { return _cumulativeJewel; }
			set { _cumulativeJewel = value; }
		}
		private int _signMonthCount;
		/// <summary>
		/// The wire carries only tag 5 and the varint. Renaming the property leaves the bytes
		/// unchanged, but renumbering the tag breaks every peer that still uses 5.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="signMonthCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int signMonthCount
		{
			get { return _signMonthCount; }
			set { _signMonthCount = value; }
		}
		private int _sweepChapterCount;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="sweepChapterCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sweepChapterCount
		{
			get { return _sweepChapterCount; }
			set { _sweepChapterCount = value; }
		}
		private int _quickBattleCount;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="quickBattleCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quickBattleCount
		{
			get { return _quickBattleCount; }
			set { _quickBattleCount = value; }
		}
		private int _refurbishBlackMarketCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="refurbishBlackMarketCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refurbishBlackMarketCount
		{
			get { return _refurbishBlackMarketCount; }
			set { _refurbishBlackMarketCount = value; }
		}
		private int _buyBlackMarketCount;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="buyBlackMarketCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyBlackMarketCount
		{
			get { return _buyBlackMarketCount; }
			set { _buyBlackMarketCount = value; }
		}
		private int _summonCount;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="summonCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int summonCount
		{
			get { return _summonCount; }
			set { _summonCount = value; }
		}
		private int _makeEquipCount;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="makeEquipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int makeEquipCount
		{
			get { return _makeEquipCount; }
			set { _makeEquipCount = value; }
		}
		private int _smeltEquipCount;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="smeltEquipCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int smeltEquipCount
		{
			get { return _smeltEquipCount; }
			set { _smeltEquipCount = value; }
		}
		private int _competitiveCount;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="competitiveCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int competitiveCount
		{
			get { return _competitiveCount; }
			set { _competitiveCount = value; }
		}
		private int _sqzyStrengthenCount;
		/// <summary>
		/// The name is kept as it stands. Only tag 14 and the int value reach the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name="sqzyStrengthenCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sqzyStrengthenCount
		{
			get { return _sqzyStrengthenCount; }
			set { _sqzyStrengthenCount = value; }
		}
		private int _zfsjUpRankCount;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name="zfsjUpRankCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int zfsjUpRankCount
		{
			get { return _zfsjUpRankCount; }
			set { _zfsjUpRankCount = value; }
		}
		private int _sjfsGemUseCount;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name="sjfsGemUseCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sjfsGemUseCount
		{
			get { return _sjfsGemUseCount; }
			set { _sjfsGemUseCount = value; }
		}
		private int _rmbCount;
		/// <summary>
		/// Like every counter here, this field is omitted when zero, so readers cannot tell an
		/// unsent value from a real zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name="rmbCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rmbCount
		{
			get { return _rmbCount; }
			set { _rmbCount = value; }
		}
		private int _geiveFriendGiftCount;
		/// <summary>
		/// The Name string matches the property spelling. Serialization goes by tag 18, so
		/// correcting either spelling would not change the encoded bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name="geiveFriendGiftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int geiveFriendGiftCount
		{
			get { return _geiveFriendGiftCount; }
			set { _geiveFriendGiftCount = value; }
		}
		/// <summary>
		/// Stays null until the library calls with createIfMissing true, such as when an unknown
		/// tag like 19 arrives. It then holds those bytes so that re-serializing writes them back.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Passes the field by reference so the shared helper can create and store the extension
		/// object lazily.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

namespace com.talneria.game.logic.messages.RankingMessage
{
	
	/// <summary>
	/// Has no fields, so an instance serializes to an empty body unless it carries extension data.
	/// Only the type itself carries meaning.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CmSyncSeeRanking")]
	public class CmSyncSeeRanking : IExtensible
	{
		public CmSyncSeeRanking() {}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmSyncSeeRanking")]
	public class SmSyncSeeRanking : IExtensible
	{
		public SmSyncSeeRanking() {}
		
		/// <summary>
		/// Created once and readonly, so the list is never null. Deserializing adds one element for
		/// each tag-1 entry, and merging into an existing instance appends to the list instead of
		/// replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SmRankingInfo> _smRankingInfo = new global::System.Collections.Generic.List<SmRankingInfo>();
		/// <summary>
		/// Each element is written as its own length-delimited entry under tag 1. An empty list
		/// writes nothing and reads back as an empty list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="smRankingInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SmRankingInfo> smRankingInfo
		{
			get { return _smRankingInfo; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Pairs two required ints with a list of rows.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmRankingInfo")]
	public class SmRankingInfo : IExtensible
	{
		public SmRankingInfo() {}
		
		private int _type;
		/// <summary>
		/// Because the field is required, it is always written, even when it is zero: a zero type
		/// encodes as 0x08 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _rankingIndex;
		/// <summary>
		/// Required like type, so a zero rankingIndex is still written, as 0x10 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="rankingIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rankingIndex
		{
			get { return _rankingIndex; }
			set { _rankingIndex = value; }
		}
		/// <summary>
		/// The order of rows is the order of entries on the wire. Nothing here sorts them or
		/// removes duplicates.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CommonRankingEntryInfo> _commonRankingEntryInfo = new global::System.Collections.Generic.List<CommonRankingEntryInfo>();
		[global::ProtoBuf.ProtoMember(3, Name="commonRankingEntryInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CommonRankingEntryInfo> commonRankingEntryInfo
		{
			get { return _commonRankingEntryInfo; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The first three fields are required and always written. roleLv, battleNum and flower are
	/// omitted when zero.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CommonRankingEntryInfo")]
	public class CommonRankingEntryInfo : IExtensible
	{
		public CommonRankingEntryInfo() {}
		
		private string _roleId;
		/// <summary>
		/// Strings use wire type 2, so a roleId of "ab" encodes as 0x0A 0x02 0x61 0x62: tag (1
		/// &lt;&lt; 3) | 2, then the byte length, then the UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleId
		{
			get { return _roleId; }
			set { _roleId = value; }
		}
		private string _roleName;
		/// <summary>
		/// The length prefix counts UTF-8 bytes, not characters, so a name with multibyte
		/// characters takes more bytes than it has characters.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="roleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private int _occupation;
		/// <summary>
		/// A required int, written even when it is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int occupation
		{
			get { return _occupation; }
			set { _occupation = value; }
		}
		private int _roleLv;
		/// <summary>
		/// Omitted when zero, so a missing tag reads back as level 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="roleLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roleLv
		{
			get { return _roleLv; }
			set { _roleLv = value; }
		}
		private long _battleNum;
		/// <summary>
		/// A long written as a varint. Small values still take only a few bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="battleNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long battleNum
		{
			get { return _battleNum; }
			set { _battleNum = value; }
		}
		private int _flower;
		/// <summary>
		/// An optional int under tag 6 with a zero default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="flower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flower
		{
			get { return _flower; }
			set { _flower = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

namespace com.talneria.game.logic.messages.ShopMessage
{
	
	/// <summary>
	/// Carries one required int. An id of 0 is still written, as 0x08 0x00.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CmPurchaseCommodity")]
	public class CmPurchaseCommodity : IExtensible
	{
		public CmPurchaseCommodity() {}
		
		private int _commodityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="commodityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int commodityId
		{
			get { return _commodityId; }
			set { _commodityId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// isOk is always written as a varint 0 or 1. info and purchaseNum start as null and are
	/// omitted while null, so readers must check them for null before use.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmPurchaseCommodity")]
	public class SmPurchaseCommodity : IExtensible
	{
		public SmPurchaseCommodity() {}
		
		private bool _isOk;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info;
		/// <summary>
		/// A nested message under tag 2. The null default means nothing is written when it is
		/// unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private PurchaseNum _purchaseNum;
		/// <summary>
		/// A single PurchaseNum, the same element type that SmShopInfo and SmRechargePush carry in
		/// lists.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="purchaseNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PurchaseNum purchaseNum
		{
			get { return _purchaseNum; }
			set { _purchaseNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds two independent lists. Nothing in this code ties a position in commodityIdList to an
	/// entry in purchaseNum.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmShopInfo")]
	public class SmShopInfo : IExtensible
	{
		public SmShopInfo() {}
		
		private readonly global::System.Collections.Generic.List<int> _commodityIdList = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// There is no IsPacked setting, so each id gets its own tag: the list [3, 7] encodes as
		/// 0x08 0x03 0x08 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name="commodityIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> commodityIdList
		{
			get { return _commodityIdList; }
		}
	
		private readonly global::System.Collections.Generic.List<PurchaseNum> _purchaseNum = new global::System.Collections.Generic.List<PurchaseNum>();
		/// <summary>
		/// Tag 2 carries length-delimited PurchaseNum elements, appended in wire order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="purchaseNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PurchaseNum> purchaseNum
		{
			get { return _purchaseNum; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// commodityId is required but commodityNum is not. The pair {commodityId = 4, commodityNum =
	/// 0} therefore writes only 0x08 0x04, and the count reads back as 0.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="PurchaseNum")]
	public class PurchaseNum : IExtensible
	{
		public PurchaseNum() {}
		
		private int _commodityId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="commodityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int commodityId
		{
			get { return _commodityId; }
			set { _commodityId = value; }
		}
		private int _commodityNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="commodityNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int commodityNum
		{
			get { return _commodityNum; }
			set { _commodityNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only a PurchaseNum list, so the same per-commodity handling can read it, SmShopInfo
	/// field 2 and SmPurchaseCommodity field 3.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmRechargePush")]
	public class SmRechargePush : IExtensible
	{
		public SmRechargePush() {}
		
		private readonly global::System.Collections.Generic.List<PurchaseNum> _purchaseNum = new global::System.Collections.Generic.List<PurchaseNum>();
		[global::ProtoBuf.ProtoMember(1, Name="purchaseNum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PurchaseNum> purchaseNum
		{
			get { return _purchaseNum; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}

namespace com.talneria.game.logic.messages.SkillMessage
{
	
	/// <summary>
	/// Holds one required int, always written. A negative value takes ten bytes as a TwosComplement
	/// varint.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmSkillSpNotify")]
	public class SmSkillSpNotify : IExtensible
	{
		public SmSkillSpNotify() {}
		
		private int _sp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sp
		{
			get { return _sp; }
			set { _sp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends a list of slot and skill pairs. An empty list produces an empty body.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CmUpdateUseSkill")]
	public class CmUpdateUseSkill : IExtensible
	{
		public CmUpdateUseSkill() {}
		
		/// <summary>
		/// Duplicate slotId entries are kept as separate elements. Nothing here merges them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<UseSkillData> _useSkillData = new global::System.Collections.Generic.List<UseSkillData>();
		[global::ProtoBuf.ProtoMember(1, Name="useSkillData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<UseSkillData> useSkillData
		{
			get { return _useSkillData; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Uses the same layout as SmStudySkill and SmUpSkillSlotLv: a required bool at tag 1, an
	/// optional info at tag 2 and an optional PlayerRoleSkillSetData at tag 3. Their bytes alone do
	/// not tell the three apart.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmUpdateUseSkill")]
	public class SmUpdateUseSkill : IExtensible
	{
		public SmUpdateUseSkill() {}
		
		private bool _bor;
		/// <summary>
		/// Required, so false is still written, as 0x08 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private PlayerRoleSkillSetData _playerRoleSkillSetData;
		/// <summary>
		/// Null by default and omitted while null. When bor is false or the sender leaves it unset,
		/// readers get null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="playerRoleSkillSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PlayerRoleSkillSetData playerRoleSkillSetData
		{
			get { return _playerRoleSkillSetData; }
			set { _playerRoleSkillSetData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has the same single-required-int-at-tag-1 layout as CmPurchaseCommodity and CmUpSkillSlotLv,
	/// so equal values give identical bytes.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CmStudySkill")]
	public class CmStudySkill : IExtensible
	{
		public CmStudySkill() {}
		
		private int _skillTemplateId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="skillTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillTemplateId
		{
			get { return _skillTemplateId; }
			set { _skillTemplateId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Mirrors SmUpdateUseSkill tag for tag. Changes to one layout do not carry over to the others.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmStudySkill")]
	public class SmStudySkill : IExtensible
	{
		public SmStudySkill() {}
		
		private bool _bor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private PlayerRoleSkillSetData _playerRoleSkillSetData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="playerRoleSkillSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PlayerRoleSkillSetData playerRoleSkillSetData
		{
			get { return _playerRoleSkillSetData; }
			set { _playerRoleSkillSetData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A required slot id, written even when it is 0.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="CmUpSkillSlotLv")]
	public class CmUpSkillSlotLv : IExtensible
	{
		public CmUpSkillSlotLv() {}
		
		private int _slotId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotId
		{
			get { return _slotId; }
			set { _slotId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Readers should check bor before relying on playerRoleSkillSetData, which may be absent.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SmUpSkillSlotLv")]
	public class SmUpSkillSlotLv : IExtensible
	{
		public SmUpSkillSlotLv() {}
		
		private bool _bor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private PlayerRoleSkillSetData _playerRoleSkillSetData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="playerRoleSkillSetData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PlayerRoleSkillSetData playerRoleSkillSetData
		{
			get { return _playerRoleSkillSetData; }
			set { _playerRoleSkillSetData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Combines a required int with two lists. Both lists start empty and are filled in wire order.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="PlayerRoleSkillSetData")]
	public class PlayerRoleSkillSetData : IExtensible
	{
		public PlayerRoleSkillSetData() {}
		
		private int _sp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="sp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sp
		{
			get { return _sp; }
			set { _sp = value; }
		}
		private readonly global::System.Collections.Generic.List<SkillData> _skillData = new global::System.Collections.Generic.List<SkillData>();
		/// <summary>
		/// Each SkillData is written as its own length-delimited entry under tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="skillData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkillData> skillData
		{
			get { return _skillData; }
		}
	
		private readonly global::System.Collections.Generic.List<SkillSlotData> _skillSlotData = new global::System.Collections.Generic.List<SkillSlotData>();
		/// <summary>
		/// Slots are kept in sequence and are not indexed by slotId. Finding a slot means scanning
		/// the list.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="skillSlotData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkillSlotData> skillSlotData
		{
			get { return _skillSlotData; }
		}
	
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds one required template id. A zero id is still written.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SkillData")]
	public class SkillData : IExtensible
	{
		public SkillData() {}
		
		private int _skillTemplateId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="skillTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillTemplateId
		{
			get { return _skillTemplateId; }
			set { _skillTemplateId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// All three fields are required, so a slot with slotLv 0 and skillTemplateId 0 is still
	/// written in full: 0x08 id, 0x10 0x00, 0x18 0x00.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="SkillSlotData")]
	public class SkillSlotData : IExtensible
	{
		public SkillSlotData() {}
		
		private int _slotId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotId
		{
			get { return _slotId; }
			set { _slotId = value; }
		}
		private int _slotLv;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="slotLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotLv
		{
			get { return _slotLv; }
			set { _slotLv = value; }
		}
		private int _skillTemplateId;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="skillTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillTemplateId
		{
			get { return _skillTemplateId; }
			set { _skillTemplateId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries the same two values as SkillSlotData fields 1 and 3, but skillTemplateId sits at tag
	/// 2 here, so the two messages cannot be read as each other.
	/// </summary>
	[global::System.Serializable]
	[global::ProtoBuf.ProtoContract(Name="UseSkillData")]
	public class UseSkillData : IExtensible
	{
		public UseSkillData() {}
		
		private int _slotId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="slotId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int slotId
		{
			get { return _slotId; }
			set { _slotId = value; }
		}
		private int _skillTemplateId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="skillTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skillTemplateId
		{
			get { return _skillTemplateId; }
			set { _skillTemplateId = value; }
		}
		/// <summary>
		/// Holds unknown tags read into this element, so they survive a round trip through
		/// CmUpdateUseSkill.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
