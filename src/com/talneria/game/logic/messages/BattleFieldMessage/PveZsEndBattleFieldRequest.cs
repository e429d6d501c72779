/*
 * Single-flag message nested in CmEndBattleField field 5. Its required bool bor is written even
 * when false, and unknown fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace com.talneria.game.logic.messages.BattleFieldMessage
{
	[Serializable, ProtoContract(Name=@"PveZsEndBattleFieldRequest")]
	public class PveZsEndBattleFieldRequest : IExtensible
	{
		private bool _bor;
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private IExtension extensionObject;

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
