/*
 * Carries a required isOk flag followed by thirteen optional fields: an info Language, the
 * channel, the text, a Language form of the text, the sender's id, name, time, gender and
 * occupation, a bor flag, and the recipient's id, name and occupation. Every optional field has a
 * DefaultValue matching its initial value (0, false, "" or null). Any field left at that value is
 * omitted, and a reader sees the same value back.
 */
using com.talneria.game.logic.messages.LanguageMessage;
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.ChatMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmSendChat")]
    public partial class SmSendChat : global::ProtoBuf.IExtensible
    {
        public SmSendChat() { }

        private bool _isOk;

        /// <summary>
        /// The only required field, so isOk is always written, even when false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        private Language _info = default(Language);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private int _channelType = default(int);
        /// <summary>
        /// ZigZag, as in CmSendChat, so the two channelType fields encode the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"channelType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        public int channelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }
        private string _content = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private Language _contentLanguage = default(Language);
        /// <summary>
        /// A second, optional form of the text beside the plain content string. Both can be
        /// present, and on read either may be "" or null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"contentLanguage", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Language contentLanguage
        {
            get { return _contentLanguage; }
            set { _contentLanguage = value; }
        }
        private string _fromRoleId = string.Empty;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"fromRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fromRoleId
        {
            get { return _fromRoleId; }
            set { _fromRoleId = value; }
        }
        private string _fromRoleName = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"fromRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string fromRoleName
        {
            get { return _fromRoleName; }
            set { _fromRoleName = value; }
        }
        private long _fromTime = default(long);
        /// <summary>
        /// A long under ZigZag, unlike the TwosComplement longs in the battle report. A time of 0
        /// is omitted and reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"fromTime", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(default(long))]
        public long fromTime
        {
            get { return _fromTime; }
            set { _fromTime = value; }
        }
        private int _fromGender = default(int);
        /// <summary>
        /// Sender gender and occupation are plain TwosComplement ints; the recipient block holds
        /// only occupation, not gender.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"fromGender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fromGender
        {
            get { return _fromGender; }
            set { _fromGender = value; }
        }
        private int _fromOccupation = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"fromOccupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fromOccupation
        {
            get { return _fromOccupation; }
            set { _fromOccupation = value; }
        }
        private bool _bor = false;
        /// <summary>
        /// A second flag beside isOk. False is the default and is not sent, so a reader cannot tell
        /// an explicit false from an absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private string _toRoleId = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"toRoleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string toRoleId
        {
            get { return _toRoleId; }
            set { _toRoleId = value; }
        }
        private string _toRoleName = string.Empty;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"toRoleName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string toRoleName
        {
            get { return _toRoleName; }
            set { _toRoleName = value; }
        }
        private int _toRoleOccupation = default(int);
        /// <summary>
        /// Field 14 is the highest number in use. The sender block spans fields 6 to 10 and the
        /// recipient block spans fields 12 to 14.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"toRoleOccupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int toRoleOccupation
        {
            get { return _toRoleOccupation; }
            set { _toRoleOccupation = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
