/*
 * Nested in SmStartBattleField field 7, with a required landId in field 1 that has the same number
 * and type as the field in PveZsStartBattleFieldRequest.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveZsStartBattleFieldResponse")]
	public class PveZsStartBattleFieldResponse : IExtensible
	{
		private int _landId;
		[ProtoMember(1, IsRequired = true, Name=@"landId", DataFormat = DataFormat.TwosComplement)]
		public int landId
		{
			get { return _landId; }
			set { _landId = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
