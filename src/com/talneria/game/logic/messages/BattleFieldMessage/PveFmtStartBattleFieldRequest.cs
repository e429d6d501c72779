/*
 * Empty request nested in CmStartBattleField field 4. Setting it non-null still writes an empty
 * submessage, which marks the Fmt kind on the wire.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveFmtStartBattleFieldRequest")]
	public class PveFmtStartBattleFieldRequest : IExtensible
	{
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
