/*
 * Wraps one EveryDayMissionMsg as required field 1, the same type MissionModuleData carries. Its
 * mission list, activeNum and activeNumReceive arrive here in the same shape. The member starts
 * null and must be set before serializing.
 */
using System;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"SmEverydayMissionReset")]
  public class SmEverydayMissionReset : global::ProtoBuf.IExtensible
  {
    private EveryDayMissionMsg _everyDayMissionMsg;
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, IsRequired = true, Name=@"everyDayMissionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EveryDayMissionMsg everyDayMissionMsg
    {
      get { return _everyDayMissionMsg; }
      set { _everyDayMissionMsg = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
