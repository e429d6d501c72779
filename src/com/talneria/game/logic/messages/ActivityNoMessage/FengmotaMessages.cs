/*
 * Declares the protobuf-net contracts for the tower activity. They cover a message carrying the
 * floor to enter, two result messages that pair a flag with an optional Language notice and a
 * floor, the role's tower state, and a push that carries that state with change codes. Each
 * property sits on a private backing field and is tagged with a field number. Only those numbers
 * and formats reach the wire, so a property can be renamed, but a number cannot change unless the
 * other side changes too. Fields a class has no member for are kept in extensionObject, so they
 * survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	/// <summary>
	/// Enters the tower at floor step.
	/// </summary>
	[Serializable, ProtoContract(Name=@"CmFengmotaInto")]
	public class CmFengmotaInto : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when 0. Step 5 encodes as 0x08 0x05, where tag 8 is
		/// field 1 with varint wire type. TwosComplement writes a negative value as a ten-byte
		/// varint.
		/// </summary>
		private int _step;
		[ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name=@"SmFengmotaInto")]
	public class SmFengmotaInto : IExtensible
	{
		/// <summary>
		/// Required, so false is still written, as 0x08 0x00, rather than being left to a default.
		/// </summary>
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}

		/// <summary>
		/// Optional and left out of the output while null, so a reader gets null whenever no notice
		/// was sent.
		/// </summary>
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		/// <summary>
		/// Optional with default 0, so a 0 is not written at all and an absent step reads the same
		/// as step 0. A present step uses tag 0x18 (field 3, varint).
		/// </summary>
		private int _step = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Floor reached after a tower task.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmFengmotaJumpStep")]
	public class SmFengmotaJumpStep : IExtensible
	{
		/// <summary>
		/// Same field numbers, types and formats as SmFengmotaInto, so one body of bytes decodes
		/// into either class alike.
		/// </summary>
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

		private int _step = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tower state of the role.
	/// </summary>
	[Serializable, ProtoContract(Name=@"MsgFengmotaData")]
	public class MsgFengmotaData : IExtensible
	{
		/// <summary>
		/// All three fields default to 0 and are dropped when 0, so a role with no score, count or
		/// floor yields an empty body.
		/// </summary>
		private int _bossIntegral = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(1, IsRequired = false, Name=@"bossIntegral", DataFormat = DataFormat.TwosComplement)]
		public int bossIntegral
		{
			get { return _bossIntegral; }
			set { _bossIntegral = value; }
		}

		private int _count = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		private int _step = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"step", DataFormat = DataFormat.TwosComplement)]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Push: type lists what changed (1 count, 2 step, 3 bossIntegral).
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmMsgFengmotaDataUpdate")]
	public class SmMsgFengmotaDataUpdate : IExtensible
	{
		private MsgFengmotaData _msgFengmotaData;
		[ProtoMember(1, IsRequired = true, Name=@"msgFengmotaData", DataFormat = DataFormat.Default)]
		public MsgFengmotaData msgFengmotaData
		{
			get { return _msgFengmotaData; }
			set { _msgFengmotaData = value; }
		}

		/// <summary>
		/// The change codes do not follow MsgFengmotaData's field numbers: code 1 is count (field
		/// 2), 2 is step (field 3) and 3 is bossIntegral (field 1). A list of [2] means only step
		/// is news. The list has no setter; decoding adds elements through the getter.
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
