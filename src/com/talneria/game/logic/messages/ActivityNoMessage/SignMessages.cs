/*
 * Declares the protobuf-net contracts for monthly and weekly sign-in. Some messages sign a day,
 * take a cumulative box, take a weekly task reward or buy from the weekly shop. The result
 * messages answer with a notice, a flag and optional drops, and the state and push messages carry
 * the role's progress. Month state nests SignRoleData, which holds one SignData per listed day.
 * Pushes resend the whole state object and list change codes beside it. Field numbers, not names,
 * are what reach the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	/// <summary>
	/// Signs a day of the month: type 1 signs today, 2 makes up a missed day.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmSignMonth")]
	public class CmSignMonth : IExtensible
	{
		/// <summary>
		/// Both fields are required and are sent even when 0. Making up day 12 sends day 12 with
		/// type 2, which encodes as 0x08 0x0C 0x10 0x02.
		/// </summary>
		private int _day;
		[ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}

		private int _type;
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmSignMonth")]
	public class SmSignMonth : IExtensible
	{
		/// <summary>
		/// Field order differs from the tower results. Here info is field 1 and isOk is field 2,
		/// while SmFengmotaInto has bor at 1 and info at 2, so layouts cannot be copied between the
		/// two families.
		/// </summary>
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		/// <summary>
		/// Required, so a failed result still sends isOk as false.
		/// </summary>
		private bool _isOk;
		[ProtoMember(2, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}

		/// <summary>
		/// Optional and skipped while null. SmReceiveSignReward and SmReceiveSignWeek use the same
		/// three field numbers for info, isOk and smDropInfo, so their bodies decode alike.
		/// </summary>
		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Takes the box for numberDay days of cumulative sign-in.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmReceiveSignReward")]
	public class CmReceiveSignReward : IExtensible
	{
		/// <summary>
		/// Required, so the field is written even when it is 0.
		/// </summary>
		private int _numberDay;
		[ProtoMember(1, IsRequired = true, Name=@"numberDay", DataFormat = DataFormat.TwosComplement)]
		public int numberDay
		{
			get { return _numberDay; }
			set { _numberDay = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmReceiveSignReward")]
	public class SmReceiveSignReward : IExtensible
	{
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private bool _isOk;
		[ProtoMember(2, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}

		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Monthly sign-in state; dayId lists the cumulative boxes already taken.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmMsgSignMonth")]
	public class SmMsgSignMonth : IExtensible
	{
		/// <summary>
		/// A repeated field without packing, so each element carries its own tag. For example, [7,
		/// 14] encodes as 0x08 0x07 0x08 0x0E, and an empty list writes nothing. There is no
		/// setter; decoding adds to the list returned by the getter.
		/// </summary>
		private readonly List<int> _dayId = new List<int>();
		[ProtoMember(1, Name=@"dayId", DataFormat = DataFormat.TwosComplement)]
		public List<int> dayId
		{
			get { return _dayId; }
		}

		/// <summary>
		/// Required nested message, written as a length-prefixed entry under tag 0x12 (field 2,
		/// wire type 2).
		/// </summary>
		private SignRoleData _signRoleData;
		[ProtoMember(2, IsRequired = true, Name=@"signRoleData", DataFormat = DataFormat.Default)]
		public SignRoleData signRoleData
		{
			get { return _signRoleData; }
			set { _signRoleData = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Push: type lists what changed (1 month, 2 cumulativeDay, 3 retroactive, 4 signData).
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmMsgSignMonthNotify")]
	public class SmMsgSignMonthNotify : IExtensible
	{
		private SignRoleData _signRoleData;
		[ProtoMember(1, IsRequired = true, Name=@"signRoleData", DataFormat = DataFormat.Default)]
		public SignRoleData signRoleData
		{
			get { return _signRoleData; }
			set { _signRoleData = value; }
		}

		/// <summary>
		/// Codes do not match SignRoleData's field numbers: code 1 is month (field 2), 2 is
		/// cumulativeDay (field 1), 3 is retroactive (field 3) and 4 is signData (field 4). The
		/// full signRoleData is sent regardless, so the codes only say which parts are news.
		/// </summary>
		private readonly List<int> _type = new List<int>();
		[ProtoMember(2, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public List<int> type
		{
			get { return _type; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Monthly sign-in progress of the role.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SignRoleData")]
	public class SignRoleData : IExtensible
	{
		/// <summary>
		/// The three numbers default to 0 and are omitted when 0. A state with all three at 0
		/// therefore sends only its signData entries, or an empty body if there are none.
		/// </summary>
		private int _cumulativeDay = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"cumulativeDay", DataFormat = DataFormat.TwosComplement)]
		public int cumulativeDay
		{
			get { return _cumulativeDay; }
			set { _cumulativeDay = value; }
		}

		private int _month = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"month", DataFormat = DataFormat.TwosComplement)]
		public int month
		{
			get { return _month; }
			set { _month = value; }
		}

		private int _retroactive = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"retroactive", DataFormat = DataFormat.TwosComplement)]
		public int retroactive
		{
			get { return _retroactive; }
			set { _retroactive = value; }
		}

		/// <summary>
		/// Each SignData goes out as its own length-prefixed entry with tag 0x22 (field 4, wire
		/// type 2). List order is kept, but nothing here ties an entry's position to its day
		/// number.
		/// </summary>
		private readonly List<SignData> _signData = new List<SignData>();
		[ProtoMember(4, Name=@"signData", DataFormat = DataFormat.Default)]
		public List<SignData> signData
		{
			get { return _signData; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// State of one day: type 1 signed, 2 can be made up, 3 can be signed.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SignData")]
	public class SignData : IExtensible
	{
		/// <summary>
		/// Both fields are required, so a SignData always carries its day and its state code, even
		/// when either is 0.
		/// </summary>
		private int _day;
		[ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}

		private int _type;
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are required and are written even when 0.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmReceiveSignWeek")]
	public class CmReceiveSignWeek : IExtensible
	{
		private int _dayId;
		[ProtoMember(1, IsRequired = true, Name=@"dayId", DataFormat = DataFormat.TwosComplement)]
		public int dayId
		{
			get { return _dayId; }
			set { _dayId = value; }
		}

		private int _taskId;
		[ProtoMember(2, IsRequired = true, Name=@"taskId", DataFormat = DataFormat.TwosComplement)]
		public int taskId
		{
			get { return _taskId; }
			set { _taskId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmReceiveSignWeek")]
	public class SmReceiveSignWeek : IExtensible
	{
		/// <summary>
		/// Same three-field layout as SmSignMonth and SmReceiveSignReward.
		/// </summary>
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private bool _isOk;
		[ProtoMember(2, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}

		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Required, and the only content of this message.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmShopWeek")]
	public class CmShopWeek : IExtensible
	{
		private int _dayId;
		[ProtoMember(1, IsRequired = true, Name=@"dayId", DataFormat = DataFormat.TwosComplement)]
		public int dayId
		{
			get { return _dayId; }
			set { _dayId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmShopWeek")]
	public class SmShopWeek : IExtensible
	{
		/// <summary>
		/// Carries only a notice and a flag. Unlike the other sign-in results, this body has no
		/// drop field.
		/// </summary>
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private bool _isOk;
		[ProtoMember(2, IsRequired = true, Name=@"isOk", DataFormat = DataFormat.Default)]
		public bool isOk
		{
			get { return _isOk; }
			set { _isOk = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmMsgSignWeek")]
	public class SmMsgSignWeek : IExtensible
	{
		/// <summary>
		/// Required nested state of type SignWeekRoleData, the same type that SmMsgSignWeekNotify
		/// carries.
		/// </summary>
		private SignWeekRoleData _signWeekRoleData;
		[ProtoMember(1, IsRequired = true, Name=@"signWeekRoleData", DataFormat = DataFormat.Default)]
		public SignWeekRoleData signWeekRoleData
		{
			get { return _signWeekRoleData; }
			set { _signWeekRoleData = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Push: type lists what changed (1 time, 2 day, 3 alreadyReceive, 4 shopPurchase).
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmMsgSignWeekNotify")]
	public class SmMsgSignWeekNotify : IExtensible
	{
		private SignWeekRoleData _signWeekRoleData;
		[ProtoMember(1, IsRequired = true, Name=@"signWeekRoleData", DataFormat = DataFormat.Default)]
		public SignWeekRoleData signWeekRoleData
		{
			get { return _signWeekRoleData; }
			set { _signWeekRoleData = value; }
		}

		/// <summary>
		/// Change codes 1 to 4 name parts of the weekly state, and the whole signWeekRoleData still
		/// comes with them. An empty list writes nothing.
		/// </summary>
		private readonly List<int> _type = new List<int>();
		[ProtoMember(2, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public List<int> type
		{
			get { return _type; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
