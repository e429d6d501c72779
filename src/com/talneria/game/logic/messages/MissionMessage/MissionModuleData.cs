/*
 * Groups mission state into nested protobuf-net messages. MissionModuleData holds a
 * DailyMissionMsg and an EveryDayMissionMsg as required fields, and each of those holds a repeated
 * list of MissionMsg entries. EveryDayMissionMsg also carries an activeNum counter and a list of
 * integers in activeNumReceive. Every list is read-only and filled in place by the deserializer,
 * so merging into an existing object appends entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"MissionModuleData")]
  public class MissionModuleData : global::ProtoBuf.IExtensible
  {
    private DailyMissionMsg _dailyMissionMsg;
    private EveryDayMissionMsg _everyDayMissionMsg;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Both nested members are required but start as null, so callers must assign them before
    /// serializing. When set, each is written as a length-prefixed submessage.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"dailyMissionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public DailyMissionMsg dailyMissionMsg
    {
      get { return _dailyMissionMsg; }
      set { _dailyMissionMsg = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"everyDayMissionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public EveryDayMissionMsg everyDayMissionMsg
    {
      get { return _everyDayMissionMsg; }
      set { _everyDayMissionMsg = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::System.Serializable, ProtoContract(Name=@"DailyMissionMsg")]
  public class DailyMissionMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Repeated field 1. Each element is written as its own length-delimited entry in list order,
    /// and that order is preserved on reading.
    /// </summary>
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
  
  [global::System.Serializable, ProtoContract(Name=@"EveryDayMissionMsg")]
  public class EveryDayMissionMsg : global::ProtoBuf.IExtensible
  {
    private readonly List<MissionMsg> _missionMsg = new List<MissionMsg>();
    /// <summary>
    /// Required field 2, so a zero count is still sent.
    /// </summary>
    private int _activeNum;
    /// <summary>
    /// Repeated int field 3 without packing, so each value carries its own tag. The list 10, 20
    /// encodes as two tag-value pairs, and duplicates are kept as sent.
    /// </summary>
    private readonly List<int> _activeNumReceive = new List<int>();
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, Name=@"missionMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MissionMsg> missionMsg
    {
      get { return _missionMsg; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"activeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activeNum
    {
      get { return _activeNum; }
      set { _activeNum = value; }
    }
    [ProtoMember(3, Name=@"activeNumReceive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> activeNumReceive
    {
      get { return _activeNumReceive; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
