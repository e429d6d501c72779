/*
 * Empty request nested in CmStartBattleField field 2. A non-null instance is still written as an
 * empty submessage, which marks the pve kind.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveStartBattleFieldRequest")]
	public class PveStartBattleFieldRequest : IExtensible
	{
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
