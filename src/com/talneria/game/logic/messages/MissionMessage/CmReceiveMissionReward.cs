/*
 * Single-field protobuf-net message carrying missionTemplateId as required varint field 1. Zero is
 * written rather than skipped, and unrecognised incoming fields are kept via the extension object.
 */
using System;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"CmReceiveMissionReward")]
  public class CmReceiveMissionReward : global::ProtoBuf.IExtensible
  {
    private int _missionTemplateId;
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, IsRequired = true, Name=@"missionTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int missionTemplateId
    {
      get { return _missionTemplateId; }
      set { _missionTemplateId = value; }
    }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
