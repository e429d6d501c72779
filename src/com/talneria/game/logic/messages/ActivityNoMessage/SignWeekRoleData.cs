/*
 * Carries one role's weekly sign-in state as a protobuf-net contract: a long time, an int day and
 * two repeated integer lists. Fields this class does not declare are kept in the extension object,
 * so they survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	
	[Serializable, ProtoContract(Name=@"SignWeekRoleData")]
	public class SignWeekRoleData : IExtensible
	{
		private long _time = default(long);
		[DefaultValue(default(long))]
		[ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _day = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
		public int day
		{
			get { return _day; }
			set { _day = value; }
		}
		/// <summary>
		/// Getter-only and created once, so protobuf-net appends decoded items to this list, and a
		/// second merge into the same instance keeps the earlier entries. An empty list writes
		/// nothing for field 3.
		/// </summary>
		private readonly List<int> _alreadyReceive = new List<int>();
		[ProtoMember(3, Name=@"alreadyReceive", DataFormat = DataFormat.TwosComplement)]
		public List<int> alreadyReceive
		{
			get { return _alreadyReceive; }
		}
		
		private readonly List<int> _shopPurchase = new List<int>();
		[ProtoMember(4, Name=@"shopPurchase", DataFormat = DataFormat.TwosComplement)]
		public List<int> shopPurchase
		{
			get { return _shopPurchase; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
