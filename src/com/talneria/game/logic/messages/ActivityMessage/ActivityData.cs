/*
 * These are protobuf-net wire contracts for activity data. InItActivityData, UpdateActivityData
 * and ActivityShowAddData each carry a repeated ActivityFunctionData, while ActivityShowDeleteData
 * carries only bare activity ids. Each ActivityFunctionData holds a required activityId with an
 * optional FlightData and an optional MsgPlantTreeData. MsgPlantTreeData in turn nests MsgLandData
 * entries, which SmPlanttree and SmAccelerate also return singly. The Cm* and Sm* types come in
 * pairs that share a stem: the Cm* side holds ids or nothing, and the Sm* side holds a required
 * bool, an optional Language and any result data. Every type keeps unknown fields in a lazily
 * created extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.ActivityMessage
{
	/// <summary>
	/// This type has the same shape as UpdateActivityData and ActivityShowAddData. Protobuf bytes
	/// carry no type name, so which of the three a payload is must be settled by the surrounding
	/// code, not by the bytes.
	/// </summary>
	[Serializable, ProtoContract(Name=@"InItActivityData")]
	public class InItActivityData : IExtensible
	{
        /// <summary>
        /// This stays null until GetExtensionObject is asked to create it, for example when the
        /// reader meets a tag this type does not declare. It then holds those raw fields so they
        /// are written back unchanged.
        /// </summary>
        private IExtension extensionObject;

		/// <summary>
		/// The list is created once and exposed without a setter, so protobuf-net fills it by
		/// adding to this instance. Deserializing into an object that already holds entries appends
		/// to them rather than replacing them.
		/// </summary>
		private readonly List<ActivityFunctionData> _activityFunctionData = new List<ActivityFunctionData>();
		/// <summary>
		/// The field is repeated but not packed. Each element is written as its own length-prefixed
		/// entry under key byte 0A ((1&lt;&lt;3)|2), so two entries cost two keys, and an empty
		/// list writes nothing.
		/// </summary>
		[ProtoMember(1, Name=@"activityFunctionData", DataFormat = DataFormat.Default)]
		public List<ActivityFunctionData> activityFunctionData
		{
			get { return _activityFunctionData; }
		}

        /// <summary>
        /// This is an explicit interface implementation, so the extension store is reachable only
        /// through an IExtensible reference and does not show on the message's public members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"UpdateActivityData")]
	public class UpdateActivityData : IExtensible
	{
        private IExtension extensionObject;

		private readonly List<ActivityFunctionData> _activityFunctionData = new List<ActivityFunctionData>();
		[ProtoMember(1, Name=@"activityFunctionData", DataFormat = DataFormat.Default)]
		public List<ActivityFunctionData> activityFunctionData
		{
			get { return _activityFunctionData; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Unlike the three list types above, which carry full ActivityFunctionData entries, this type
	/// carries only ids.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ActivityShowDeleteData")]
	public class ActivityShowDeleteData : IExtensible
	{
        private IExtension extensionObject;

		private readonly List<int> _activityId = new List<int>();
		/// <summary>
		/// The field is not packed, so each id is its own varint field: ids 3 and 300 encode as 08
		/// 03 08 AC 02. Under TwosComplement a negative id takes ten bytes.
		/// </summary>
		[ProtoMember(1, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
		public List<int> activityId
		{
			get { return _activityId; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"ActivityShowAddData")]
	public class ActivityShowAddData : IExtensible
	{
        private IExtension extensionObject;

		private readonly List<ActivityFunctionData> _activityFunctionData = new List<ActivityFunctionData>();
		[ProtoMember(1, Name=@"activityFunctionData", DataFormat = DataFormat.Default)]
		public List<ActivityFunctionData> activityFunctionData
		{
			get { return _activityFunctionData; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// An entry may carry the flight payload, the plant-tree payload, both or neither. Nothing in
	/// the type forces a match between activityId and the payload that is set.
	/// </summary>
	[Serializable, ProtoContract(Name=@"ActivityFunctionData")]
	public class ActivityFunctionData : IExtensible
	{
        private IExtension extensionObject;


		private int _activityId;
		/// <summary>
		/// This field is required, so it is written even when it is 0. The two payload fields below
		/// are optional and are written only when non-null.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"activityId", DataFormat = DataFormat.TwosComplement)]
		public int activityId
		{
			get { return _activityId; }
			set { _activityId = value; }
		}
		private FlightData _flightData = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"flightData", DataFormat = DataFormat.Default)]
		public FlightData flightData
		{
			get { return _flightData; }
			set { _flightData = value; }
		}
		private MsgPlantTreeData _msgPlantTreeData = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"msgPlantTreeData", DataFormat = DataFormat.Default)]
		public MsgPlantTreeData msgPlantTreeData
		{
			get { return _msgPlantTreeData; }
			set { _msgPlantTreeData = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// This type has no fields of its own, so an instance serializes to zero bytes unless its
	/// extension store holds unknown fields.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmFlight")]
	public class CmFlight : IExtensible
	{
        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Tags 1 and 2 are required, so isOk and random are always on the wire, even as false and 0.
	/// Tags 3 to 5 appear only when set.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmFlight")]
	public class SmFlight : IExtensible
	{
        private IExtension extensionObject;


		private bool _isOk;
		[ProtoMember(1, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		private int _random;
		[ProtoMember(2, IsRequired = true, Name=@"random", DataFormat = DataFormat.TwosComplement)]
		public int random
		{
			get { return _random; }
			set { _random = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		/// <summary>
		/// The two SmDropInfo fields are independent optional tags 4 and 5. Either can be present
		/// without the other.
		/// </summary>
		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfoCircle = null;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name=@"smDropInfoCircle", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfoCircle
		{
			get { return _smDropInfoCircle; }
			set { _smDropInfoCircle = value; }
		}
		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfoLattice = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"smDropInfoLattice", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfoLattice
		{
			get { return _smDropInfoLattice; }
			set { _smDropInfoLattice = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// This is empty like CmFlight, so the message type alone carries the content.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmFlightNum")]
	public class CmFlightNum : IExtensible
	{
        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// This has the same layout as the first and third fields of SmFlight, but with no random value
	/// and no drop data.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmFlightNum")]
	public class SmFlightNum : IExtensible
	{
        private IExtension extensionObject;


		private bool _isOk;
		[ProtoMember(1, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// All five fields are required, so every instance writes all five tags even when they are
	/// zero. An all-zero FlightData is the ten bytes 08 00 10 00 18 00 20 00 28 00.
	/// </summary>
	[Serializable, ProtoContract(Name=@"FlightData")]
	public class FlightData : IExtensible
	{
        private IExtension extensionObject;


		private int _circle;
		[ProtoMember(1, IsRequired = true, Name=@"circle", DataFormat = DataFormat.TwosComplement)]
		public int circle
		{
			get { return _circle; }
			set { _circle = value; }
		}
		private int _lattice;
		[ProtoMember(2, IsRequired = true, Name=@"lattice", DataFormat = DataFormat.TwosComplement)]
		public int lattice
		{
			get { return _lattice; }
			set { _lattice = value; }
		}
		private int _purchaseNum;
		[ProtoMember(3, IsRequired = true, Name=@"purchaseNum", DataFormat = DataFormat.TwosComplement)]
		public int purchaseNum
		{
			get { return _purchaseNum; }
			set { _purchaseNum = value; }
		}
		private int _dekaronNum;
		[ProtoMember(4, IsRequired = true, Name=@"dekaronNum", DataFormat = DataFormat.TwosComplement)]
		public int dekaronNum
		{
			get { return _dekaronNum; }
			set { _dekaronNum = value; }
		}
		private long _dekaronTime;
		/// <summary>
		/// This is a long written as a varint, which needs one byte per 7 bits: 1000 becomes E8 07,
		/// and any negative value takes ten bytes.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name=@"dekaronTime", DataFormat = DataFormat.TwosComplement)]
		public long dekaronTime
		{
			get { return _dekaronTime; }
			set { _dekaronTime = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Three required ids are followed by an optional petTemplateId.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmPlanttree")]
	public class CmPlanttree : IExtensible
	{
        private IExtension extensionObject;


		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private int _treeId;
		[ProtoMember(2, IsRequired = true, Name=@"treeId", DataFormat = DataFormat.TwosComplement)]
		public int treeId
		{
			get { return _treeId; }
			set { _treeId = value; }
		}
		private int _manureId;
		[ProtoMember(3, IsRequired = true, Name=@"manureId", DataFormat = DataFormat.TwosComplement)]
		public int manureId
		{
			get { return _manureId; }
			set { _manureId = value; }
		}
		private int _petTemplateId = default(int);
		/// <summary>
		/// With a default of 0, a petTemplateId of 0 is never written, and a reader that sees no
		/// tag 4 leaves the field at 0. Template id 0 and an absent template therefore look the
		/// same on the wire.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"petTemplateId", DataFormat = DataFormat.TwosComplement)]
		public int petTemplateId
		{
			get { return _petTemplateId; }
			set { _petTemplateId = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// This has the same shape as SmAccelerate: a required bor, an optional Language and an
	/// optional single MsgLandData rather than a list.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmPlanttree")]
	public class SmPlanttree : IExtensible
	{
        private IExtension extensionObject;


		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private MsgLandData _msgLandData = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"msgLandData", DataFormat = DataFormat.Default)]
		public MsgLandData msgLandData
		{
			get { return _msgLandData; }
			set { _msgLandData = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"CmAccelerate")]
	public class CmAccelerate : IExtensible
	{
        private IExtension extensionObject;


		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private long _plantTime;
		/// <summary>
		/// Here plantTime is required, unlike MsgLandData.plantTime, which is optional and omitted
		/// when 0.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"plantTime", DataFormat = DataFormat.TwosComplement)]
		public long plantTime
		{
			get { return _plantTime; }
			set { _plantTime = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"SmAccelerate")]
	public class SmAccelerate : IExtensible
	{
        private IExtension extensionObject;


		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private MsgLandData _msgLandData = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"msgLandData", DataFormat = DataFormat.Default)]
		public MsgLandData msgLandData
		{
			get { return _msgLandData; }
			set { _msgLandData = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// The only field is landId, which is required and so is written even when it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmHarvest")]
	public class CmHarvest : IExtensible
	{
        private IExtension extensionObject;


		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Every field after bor and info is optional with a zero default, so only non-zero values go
	/// on the wire, and a reader cannot tell an omitted field from an explicit 0. For example,
	/// treeId 7, moneyGold 0 and itemNum 2 add only 18 07 38 02 after tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmHarvest")]
	public class SmHarvest : IExtensible
	{
        private IExtension extensionObject;


		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private int _treeId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"treeId", DataFormat = DataFormat.TwosComplement)]
		public int treeId
		{
			get { return _treeId; }
			set { _treeId = value; }
		}
		private long _moneyGold = default(long);
		/// <summary>
		/// moneyGold and moneyJewel are longs that may hold negative values. Under TwosComplement
		/// each negative value costs ten bytes.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(4, IsRequired = false, Name=@"moneyGold", DataFormat = DataFormat.TwosComplement)]
		public long moneyGold
		{
			get { return _moneyGold; }
			set { _moneyGold = value; }
		}
		private long _moneyJewel = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(5, IsRequired = false, Name=@"moneyJewel", DataFormat = DataFormat.TwosComplement)]
		public long moneyJewel
		{
			get { return _moneyJewel; }
			set { _moneyJewel = value; }
		}
		private int _itemId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId; }
			set { _itemId = value; }
		}
		private int _itemNum = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"itemNum", DataFormat = DataFormat.TwosComplement)]
		public int itemNum
		{
			get { return _itemNum; }
			set { _itemNum = value; }
		}
		private int _petItemId = default(int);
		/// <summary>
		/// petItemId and petItemNum form a second id and count pair beside itemId and itemNum. Each
		/// of the four is written on its own, so a count may arrive without its id.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name=@"petItemId", DataFormat = DataFormat.TwosComplement)]
		public int petItemId
		{
			get { return _petItemId; }
			set { _petItemId = value; }
		}
		private int _petItemNum = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"petItemNum", DataFormat = DataFormat.TwosComplement)]
		public int petItemNum
		{
			get { return _petItemNum; }
			set { _petItemNum = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// As in CmHarvest, landId is required and is the only field.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmJewelOpenLand")]
	public class CmJewelOpenLand : IExtensible
	{
        private IExtension extensionObject;


		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"SmJewelOpenLand")]
	public class SmJewelOpenLand : IExtensible
	{
        private IExtension extensionObject;


		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private int _landId = default(int);
		/// <summary>
		/// Here landId is optional with default 0, unlike in CmJewelOpenLand, so a reply for land 0
		/// carries no tag 3.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// The list holds any number of MsgLandData entries, and nothing in the contract rules out two
	/// entries with the same landId. They are read back in wire order.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MsgPlantTreeData")]
	public class MsgPlantTreeData : IExtensible
	{
        private IExtension extensionObject;

		private readonly List<MsgLandData> _msgLandData = new List<MsgLandData>();
		[ProtoMember(1, Name=@"msgLandData", DataFormat = DataFormat.Default)]
		public List<MsgLandData> msgLandData
		{
			get { return _msgLandData; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// landId and open are required, and the five fields after them are optional with zero
	/// defaults. Land 4 with open false and nothing else set encodes as just 08 04 10 00.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MsgLandData")]
	public class MsgLandData : IExtensible
	{
        private IExtension extensionObject;


		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private bool _open;
		[ProtoMember(2, IsRequired = true, Name=@"open", DataFormat = DataFormat.Default)]
		public bool open
		{
			get { return _open; }
			set { _open = value; }
		}
		private int _treeId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"treeId", DataFormat = DataFormat.TwosComplement)]
		public int treeId
		{
			get { return _treeId; }
			set { _treeId = value; }
		}
		private int _manureId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"manureId", DataFormat = DataFormat.TwosComplement)]
		public int manureId
		{
			get { return _manureId; }
			set { _manureId = value; }
		}
		private int _petTemplateId = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"petTemplateId", DataFormat = DataFormat.TwosComplement)]
		public int petTemplateId
		{
			get { return _petTemplateId; }
			set { _petTemplateId = value; }
		}
		private int _petBattleNum = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"petBattleNum", DataFormat = DataFormat.TwosComplement)]
		public int petBattleNum
		{
			get { return _petBattleNum; }
			set { _petBattleNum = value; }
		}
		private long _plantTime = default(long);
		/// <summary>
		/// Unlike CmAccelerate.plantTime, this field is optional, so a plantTime of 0 is left out
		/// and reads back as 0.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(7, IsRequired = false, Name=@"plantTime", DataFormat = DataFormat.TwosComplement)]
		public long plantTime
		{
			get { return _plantTime; }
			set { _plantTime = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
}
