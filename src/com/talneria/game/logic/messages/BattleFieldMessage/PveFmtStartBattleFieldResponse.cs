/*
 * Nested in SmStartBattleField field 6, this answers the Fmt start request with one required
 * integer id, fengMoTaId. It is written as a varint even when zero.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveFmtStartBattleFieldResponse")]
	public class PveFmtStartBattleFieldResponse : IExtensible
	{
		private int _fengMoTaId;
		[ProtoMember(1, IsRequired = true, Name=@"fengMoTaId", DataFormat = DataFormat.TwosComplement)]
		public int fengMoTaId
		{
			get { return _fengMoTaId; }
			set { _fengMoTaId = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
