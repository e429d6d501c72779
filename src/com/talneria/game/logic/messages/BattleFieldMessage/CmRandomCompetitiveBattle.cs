/*
 * Request with no declared fields, so the message type alone carries the meaning; any fields it
 * receives are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"CmRandomCompetitiveBattle")]
	public class CmRandomCompetitiveBattle : IExtensible
	{
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
