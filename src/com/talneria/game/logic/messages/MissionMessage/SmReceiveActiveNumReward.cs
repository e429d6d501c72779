/*
 * Pairs a required bor flag with two optional nested messages: a Language in info and an
 * SmDropInfo in smDropInfo, both from other namespaces. Each optional member defaults to null and
 * is left off the wire while null, so a reader gets null for whichever one was not sent.
 */
using System;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"SmReceiveActiveNumReward")]
  public class SmReceiveActiveNumReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required field 1, so false is written explicitly rather than omitted.
    /// </summary>
    private bool _bor;
    private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
    private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, IsRequired = true, Name=@"bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool bor
    {
      get { return _bor; }
      set { _bor = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.talneria.game.logic.messages.LanguageMessage.Language info
    {
      get { return _info; }
      set { _info = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
    {
      get { return _smDropInfo; }
      set { _smDropInfo = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
