/*
 * Defines four nested protobuf-net message contracts. EquipmentGridData holds a grid position, an
 * optional ItemData and a repeated list of GemData, and ItemData may in turn carry an
 * EquipRandomAbMsg of stat values. Serialization is driven by the ProtoContract and ProtoMember
 * attributes, so the field numbers, not the property names, fix the wire format. Required
 * value-type members are written even when zero, while optional members with a DefaultValue are
 * left off the wire when they equal it. Each class implements IExtensible, so fields with numbers
 * it does not declare are kept and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace com.talneria.game.logic.messages.ItemMessage
{
  /// <summary>
  /// Fields 1 and 3 to 5 are required, so position and both levels are sent even at zero. itemData
  /// is optional, so an entry with no item is valid and carries only the scalars and any gems.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"EquipmentGridData")]
  public class EquipmentGridData : global::ProtoBuf.IExtensible
  {
    private int _position;
    /// <summary>
    /// Null by default and omitted from the output while null, so a reader receiving no field 2
    /// sees null here rather than an empty ItemData.
    /// </summary>
    private ItemData _itemData = null;
    /// <summary>
    /// Read-only and created up front, so protobuf-net fills this same instance by adding elements
    /// during deserialization. Deserializing into a reused object therefore appends to what is
    /// already here. An empty list writes no bytes for field 6.
    /// </summary>
    private readonly List<GemData> _gemData = new List<GemData>();
    /// <summary>
    /// sqzyLv and zfsjLv start at zero and are required fields 3 and 4, so both go out on every
    /// serialize even if never set.
    /// </summary>
    private int _sqzyLv = default(int);
    private int _zfsjLv = default(int);
    /// <summary>
    /// Required field 5, encoded after its tag as a single varint byte holding 0 or 1.
    /// </summary>
    private bool _openGem = default(bool);
    /// <summary>
    /// Holds unknown fields. Extensible.GetExtensionObject creates it only when asked with
    /// createIfMissing true, so it can stay null for the object's whole life.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// A TwosComplement varint: 5 encodes as one byte, but a negative value such as -1 takes ten
    /// bytes because it is sign-extended to 64 bits.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name=@"itemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ItemData itemData
    {
      get { return _itemData; }
      set { _itemData = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"sqzyLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sqzyLv
    {
      get { return _sqzyLv; }
      set { _sqzyLv = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"zfsjLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int zfsjLv
    {
      get { return _zfsjLv; }
      set { _zfsjLv = value; }
    }
    [ProtoMember(5, IsRequired = true, Name=@"openGem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool openGem
    {
      get { return _openGem; }
      set { _openGem = value; }
    }
    /// <summary>
    /// Declared last but numbered 6. Source order has no effect on the wire; only the number
    /// matters. It has no setter, so callers add to or clear the existing list rather than replace
    /// it.
    /// </summary>
    [ProtoMember(6, Name=@"gemData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<GemData> gemData
    {
      get { return _gemData; }
    }
      /// <summary>
      /// Explicit interface member, reachable only through an IExtensible reference. protobuf-net
      /// calls it to store and replay fields this class does not declare, for example a field 7 in
      /// the incoming bytes.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// All three members are required varints, so each gem entry carries id, level and experience
  /// even when they are zero.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"GemData")]
  public class GemData : global::ProtoBuf.IExtensible
  {
    private int _gemId;
    private int _gemLv;
    private int _gemExp;
    private global::ProtoBuf.IExtension extensionObject;
    
    [ProtoMember(1, IsRequired = true, Name=@"gemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gemId
    {
      get { return _gemId; }
      set { _gemId = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"gemLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gemLv
    {
      get { return _gemLv; }
      set { _gemLv = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"gemExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gemExp
    {
      get { return _gemExp; }
      set { _gemExp = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Fields 1 to 4 are required and field 5 is optional. A minimal item therefore still carries id,
  /// templateId, count and itemSetType.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"ItemData")]
  public class ItemData : global::ProtoBuf.IExtensible
  {
    private string _id;
    private int _templateId;
    private int _count;
    private int _itemSetType;
    private EquipRandomAbMsg _equipRandomAbMsg = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// The only string field in these contracts. It is written as a length-prefixed UTF-8 value
    /// under tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    [ProtoMember(2, IsRequired = true, Name=@"templateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int templateId
    {
      get { return _templateId; }
      set { _templateId = value; }
    }
    [ProtoMember(3, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    [ProtoMember(4, IsRequired = true, Name=@"itemSetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemSetType
    {
      get { return _itemSetType; }
      set { _itemSetType = value; }
    }
    /// <summary>
    /// The attributes are listed in the opposite order from itemData's, which has no effect. Null
    /// is the default, so an item without random abilities sends nothing for field 5.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"equipRandomAbMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EquipRandomAbMsg equipRandomAbMsg
    {
      get { return _equipRandomAbMsg; }
      set { _equipRandomAbMsg = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Every stat is optional with a default of zero, so only non-zero stats reach the wire, and a
  /// reader cannot tell an absent stat from a zero one. For example, a message with only crit set
  /// to 12 encodes as two bytes: the tag 0x18 for field 3, then 0x0C.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"EquipRandomAbMsg")]
  public class EquipRandomAbMsg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// hp and mp are long while the other stats are int, so only these two accept values above
    /// 2147483647. On the wire all eleven are plain varints.
    /// </summary>
    private long _hp = default(long);
    private long _mp = default(long);
    private int _crit = default(int);
    private int _antiknock = default(int);
    private int _physicalAttack = default(int);
    private int _physicalDefense = default(int);
    private int _spellAttack = default(int);
    private int _spellDefense = default(int);
    private int _hit = default(int);
    private int _dodge = default(int);
    private int _speed = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(long))]
    [ProtoMember(2, IsRequired = false, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long mp
    {
      get { return _mp; }
      set { _mp = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int crit
    {
      get { return _crit; }
      set { _crit = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"antiknock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int antiknock
    {
      get { return _antiknock; }
      set { _antiknock = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"physicalAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int physicalAttack
    {
      get { return _physicalAttack; }
      set { _physicalAttack = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"physicalDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int physicalDefense
    {
      get { return _physicalDefense; }
      set { _physicalDefense = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"spellAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spellAttack
    {
      get { return _spellAttack; }
      set { _spellAttack = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"spellDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spellDefense
    {
      get { return _spellDefense; }
      set { _spellDefense = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hit
    {
      get { return _hit; }
      set { _hit = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dodge
    {
      get { return _dodge; }
      set { _dodge = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(int))]
    [ProtoMember(11, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
