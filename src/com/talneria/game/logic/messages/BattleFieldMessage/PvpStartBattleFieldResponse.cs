/*
 * Nested in SmStartBattleField field 5, this holds one required BattleCompetitiveEntryData message
 * from the CompetitiveMessage namespace.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PvpStartBattleFieldResponse")]
	public class PvpStartBattleFieldResponse : IExtensible
	{
		/// <summary>
		/// Referenced by its full namespace. Unlike the nested fields in the Sm messages, it has no
		/// DefaultValue and is marked required.
		/// </summary>
		private com.talneria.game.logic.messages.CompetitiveMessage.BattleCompetitiveEntryData _battleCompetitiveEntryData;
		[ProtoMember(1, IsRequired = true, Name=@"battleCompetitiveEntryData", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.CompetitiveMessage.BattleCompetitiveEntryData battleCompetitiveEntryData
		{
			get { return _battleCompetitiveEntryData; }
			set { _battleCompetitiveEntryData = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
