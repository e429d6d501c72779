/*
 * Declares the protobuf-net contracts for summoning. A message names the summon, and the result
 * carries a notice, a flag, new pet ids, two counters and optional drops. A push carries the two
 * counters alone. Field numbers and formats are what reach the wire, and unknown fields stay in
 * extensionObject.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	[Serializable, ProtoContract(Name=@"CmSummon")]
	public class CmSummon : IExtensible
	{
		/// <summary>
		/// Required, so it is written even when 0.
		/// </summary>
		private int _summonId;
		[ProtoMember(1, IsRequired = true, Name=@"summonId", DataFormat = DataFormat.TwosComplement)]
		public int summonId
		{
			get { return _summonId; }
			set { _summonId = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply to CmSummon; newPetId lists the summoned pets the role did not have before.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SmSummon")]
	public class SmSummon : IExtensible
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

		/// <summary>
		/// An unpacked repeated field, so three new pets give three entries, each under tag 0x18.
		/// An empty list writes nothing.
		/// </summary>
		private readonly List<int> _newPetId = new List<int>();
		[ProtoMember(3, Name=@"newPetId", DataFormat = DataFormat.TwosComplement)]
		public List<int> newPetId
		{
			get { return _newPetId; }
		}

		/// <summary>
		/// Optional here but required in SummonPush. In this message a 0 is not sent and reads back
		/// as 0, while SummonPush always writes it. The same holds for summonNum, which is field 6
		/// here but field 2 there, so the two messages do not share a layout.
		/// </summary>
		private int _restGlodNum = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"restGlodNum", DataFormat = DataFormat.TwosComplement)]
		public int restGlodNum
		{
			get { return _restGlodNum; }
			set { _restGlodNum = value; }
		}

		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}

		private int _summonNum = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"summonNum", DataFormat = DataFormat.TwosComplement)]
		public int summonNum
		{
			get { return _summonNum; }
			set { _summonNum = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Free summons left (restGlodNum) and summons done.
	/// </summary>
	[Serializable, ProtoContract(Name=@"SummonPush")]
	public class SummonPush : IExtensible
	{
		/// <summary>
		/// Both counters are required, so the push always carries both even when one is 0.
		/// </summary>
		private int _restGlodNum;
		[ProtoMember(1, IsRequired = true, Name=@"restGlodNum", DataFormat = DataFormat.TwosComplement)]
		public int restGlodNum
		{
			get { return _restGlodNum; }
			set { _restGlodNum = value; }
		}

		private int _summonNum;
		[ProtoMember(2, IsRequired = true, Name=@"summonNum", DataFormat = DataFormat.TwosComplement)]
		public int summonNum
		{
			get { return _summonNum; }
			set { _summonNum = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
