/*
 * Single-field protobuf-net message carrying activeNum as required varint field 1. A zero value is
 * still written, and unrecognised fields survive through the extension object.
 */
using System;
using ProtoBuf;
namespace com.talneria.game.logic.messages.MissionMessage
{
  [global::System.Serializable, ProtoContract(Name=@"SmActiveNumChange")]
  public class SmActiveNumChange : global::ProtoBuf.IExtensible
  {
    private int _activeNum;
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, IsRequired = true, Name=@"activeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int activeNum
    {
      get { return _activeNum; }
      set { _activeNum = value; }
    }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
