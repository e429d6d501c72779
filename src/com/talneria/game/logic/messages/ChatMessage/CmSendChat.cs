/*
 * Sends a chat line made of a channel type, the text and an optional target role name.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.ChatMessage
{
    [global::System.Serializable, ProtoContract(Name = @"CmSendChat")]
    public partial class CmSendChat : global::ProtoBuf.IExtensible
    {
        public CmSendChat() { }

        private int _channelType;

        /// <summary>
        /// ZigZag maps small negatives to small varints, for example -1 to 1 and 1 to 2, so a
        /// negative channelType costs one byte instead of ten. SmSendChat uses ZigZag for its
        /// channelType too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"channelType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int channelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        private string _content;

        /// <summary>
        /// Required, so the text field is always written, even when it is empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _toRoleName = string.Empty;
        /// <summary>
        /// Starts as "" and equals the DefaultValue, so an empty name is left off the wire and a
        /// reader gets "" rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"toRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string toRoleName
        {
            get { return _toRoleName; }
            set { _toRoleName = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
