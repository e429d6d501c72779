/*
 * Nested in CmStartBattleField field 5, this carries one required landId in field 1, written as a
 * varint even when it is zero.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveZsStartBattleFieldRequest")]
	public class PveZsStartBattleFieldRequest : IExtensible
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
