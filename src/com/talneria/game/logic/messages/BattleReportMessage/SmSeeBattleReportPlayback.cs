/*
 * Returns a required success flag with an optional Language payload for a replay request.
 */
using com.talneria.game.logic.messages.LanguageMessage;
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.BattleReportMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmSeeBattleReportPlayback")]
    public partial class SmSeeBattleReportPlayback : global::ProtoBuf.IExtensible
    {
        public SmSeeBattleReportPlayback() { }

        private bool _bor;

        /// <summary>
        /// Required bool, so a false result is still sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private Language _info = default(Language);
        /// <summary>
        /// info starts null and is written only when set. With DefaultValue(null), a reader that
        /// finds no field 2 gets null, so callers must check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
