/*
 * Returns the result of a refresh: a required flag, an optional Language message and an optional
 * BlackMarketMsg snapshot.
 */
using com.talneria.game.logic.messages.LanguageMessage;
using ProtoBuf;
using System;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.BlackMarketMessage
{
    [global::System.Serializable, ProtoContract(Name = @"SmRefurbish")]
    public partial class SmRefurbish : global::ProtoBuf.IExtensible
    {
        public SmRefurbish() { }

        private bool _bor;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool bor
        {
            get { return _bor; }
            set { _bor = value; }
        }
        private Language _info = default(Language);
        /// <summary>
        /// Null until set and omitted while null; readers must null-check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private BlackMarketMsg _blackMarketMsg = default(BlackMarketMsg);
        /// <summary>
        /// Stays null unless set, and is then written as a length-prefixed nested message. A reader
        /// gets null when field 3 is missing, so a reply can arrive with no snapshot.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"blackMarketMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public BlackMarketMsg blackMarketMsg
        {
            get { return _blackMarketMsg; }
            set { _blackMarketMsg = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
