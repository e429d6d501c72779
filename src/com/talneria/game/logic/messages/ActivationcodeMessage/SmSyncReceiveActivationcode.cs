/*
 * A protobuf-net message with a required bool under tag 1 and two optional nested messages: a
 * Language under tag 2 and an SmDropInfo under tag 3. Fields the reader does not recognise are
 * kept in an extension store, so they are written back out after a read and re-serialize.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using com.talneria.game.logic.messages.LanguageMessage;
namespace com.talneria.game.logic.messages.ActivationcodeMessage
{
	[Serializable, ProtoContract(Name=@"SmSyncReceiveActivationcode")]
	public class SmSyncReceiveActivationcode : IExtensible
	{
		
		private bool _bor;
		/// <summary>
		/// Because bor is required, it is written even when false, so the bytes always include tag
		/// 1; false encodes as 08 00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
		public com.talneria.game.logic.messages.LanguageMessage.Language info
		{
			get { return _info; }
			set { _info = value; }
		}
		private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
		/// <summary>
		/// Both nested fields are written only when non-null, so a message with just bor set
		/// encodes as two bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
		{
			get { return _smDropInfo; }
			set { _smDropInfo = value; }
		}
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
}
