/*
 * Carries only a repeated list of MissionMsg as field 1. The list is read-only and filled in
 * place, and when it is empty the whole message serializes to zero bytes apart from any kept
 * extension fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"SmMissionInfoChange")]
  public class SmMissionInfoChange : global::ProtoBuf.IExtensible
  {
    private readonly List<MissionMsg> _missionMsg = new List<MissionMsg>();
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, Name=@"missionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MissionMsg> missionMsg
    {
      get { return _missionMsg; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
