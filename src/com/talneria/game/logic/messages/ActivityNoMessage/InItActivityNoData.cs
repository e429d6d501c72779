/*
 * Carries the starting state of four activities in one message, as nested messages at fields 1 to
 * 4. These reuse the types of the tower push, the monthly and weekly sign-in states and the summon
 * push.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	/// <summary>
	/// State of the summon, sign-in and tower activities, sent when the role enters the game.
	/// </summary>
	[Serializable, ProtoContract(Name=@"InItActivityNoData")]
	public class InItActivityNoData : IExtensible
	{
		/// <summary>
		/// All four fields are required, so each is written even when every value inside it is at
		/// its default. Such an entry goes out as a zero-length nested message.
		/// </summary>
		private MsgFengmotaData _msgFengmotaData;
		[ProtoMember(1, IsRequired = true, Name=@"msgFengmotaData", DataFormat = DataFormat.Default)]
		public MsgFengmotaData msgFengmotaData
		{
			get { return _msgFengmotaData; }
			set { _msgFengmotaData = value; }
		}

		private SmMsgSignMonth _smMsgSignMonth;
		[ProtoMember(2, IsRequired = true, Name=@"smMsgSignMonth", DataFormat = DataFormat.Default)]
		public SmMsgSignMonth smMsgSignMonth
		{
			get { return _smMsgSignMonth; }
			set { _smMsgSignMonth = value; }
		}

		private SmMsgSignWeek _smMsgSignWeek;
		[ProtoMember(3, IsRequired = true, Name=@"smMsgSignWeek", DataFormat = DataFormat.Default)]
		public SmMsgSignWeek smMsgSignWeek
		{
			get { return _smMsgSignWeek; }
			set { _smMsgSignWeek = value; }
		}

		private SummonPush _summonPush;
		[ProtoMember(4, IsRequired = true, Name=@"summonPush", DataFormat = DataFormat.Default)]
		public SummonPush summonPush
		{
			get { return _summonPush; }
			set { _summonPush = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
