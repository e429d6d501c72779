/*
 * Uses the same bor, info and smDropInfo layout as SmReceiveActiveNumReward, and adds field 4, a
 * repeated list of MissionMsg, and field 5, a single mission template id. The Language and
 * SmDropInfo members are optional and default to null. The list is read-only and filled in place.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"SmReceiveMissionReward")]
  public class SmReceiveMissionReward : global::ProtoBuf.IExtensible
  {
    private bool _bor;
    private com.talneria.game.logic.messages.LanguageMessage.Language _info = null;
    private com.talneria.game.logic.messages.DropMessage.SmDropInfo _smDropInfo = null;
    /// <summary>
    /// Read-only, filled in place by the deserializer. An empty list writes nothing, so a reader
    /// cannot tell an empty list from an absent one.
    /// </summary>
    private readonly List<MissionMsg> _addMissionMsg = new List<MissionMsg>();
    private int _removeMissionTemplateId = default(int);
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
    [ProtoMember(3, IsRequired = false, Name=@"smDropInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public com.talneria.game.logic.messages.DropMessage.SmDropInfo smDropInfo
    {
      get { return _smDropInfo; }
      set { _smDropInfo = value; }
    }
    [ProtoMember(4, Name=@"addMissionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MissionMsg> addMissionMsg
    {
      get { return _addMissionMsg; }
    }
    /// <summary>
    /// Optional with a default of zero, so 0 is never written, and a reader sees 0 whether field 5
    /// was absent or set to zero. For example, 1005 encodes as the tag 0x28 followed by the two
    /// varint bytes 0xED 0x07.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"removeMissionTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int removeMissionTemplateId
    {
      get { return _removeMissionTemplateId; }
      set { _removeMissionTemplateId = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
