/*
 * Nested in SmStartBattleField field 4, with one required nowCheckpointId. It is written even when
 * zero, unlike the optional field of the same name in PveEndBattleFieldResponse, which is dropped
 * at zero.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveStartBattleFieldResponse")]
	public class PveStartBattleFieldResponse : IExtensible
	{
		private int _nowCheckpointId;
		[ProtoMember(1, IsRequired = true, Name=@"nowCheckpointId", DataFormat = DataFormat.TwosComplement)]
		public int nowCheckpointId
		{
			get { return _nowCheckpointId; }
			set { _nowCheckpointId = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
