/*
 * Nested in CmStartBattleField field 3, this carries one required string, toRoleId, written as a
 * length-prefixed UTF-8 field 1.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PvpStartBattleFieldRequest")]
	public class PvpStartBattleFieldRequest : IExtensible
	{
		private string _toRoleId;
		[ProtoMember(1, IsRequired = true, Name=@"toRoleId", DataFormat = DataFormat.Default)]
		public string toRoleId
		{
			get { return _toRoleId; }
			set { _toRoleId = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
