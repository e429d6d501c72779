/*
 * Defines protobuf-net contracts for pet operations. The Cm types name a pet by its int id,
 * sometimes with a list of Material entries, or carry a list of formation slots. The matching Sm
 * types carry a required isOk flag and an optional Language object. PetAttribute is the shared
 * snapshot of one pet's level, star, experience and evolution values. It is embedded in
 * SmPetSynthesis and SmPetAdd, in SmPetAttributeUpdate next to a list of changed-field codes, and
 * in AllPetAttribute next to the formation list. Repeated members are readonly lists filled in
 * place by the deserializer, and every class keeps unknown fields through its own extension
 * object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.PetMessage
{

    /// <summary>
    /// Holds only the required pet id. Because the member is required, an id of 0 is still written.
    /// </summary>
    [ProtoContract(Name = "CmPetSynthesis")]
    [Serializable]
    public class CmPetSynthesis : IExtensible
    {
        private int _petId;
        [ProtoMember(1, IsRequired = true, Name = @"petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other Sm types, this one also carries a PetAttribute. Both reference members
    /// start null and are optional with a null default, so each is written only when set, and a
    /// reader must check both for null before use.
    /// </summary>
    [ProtoContract(Name = "SmPetSynthesis")]
    [Serializable]
    public class SmPetSynthesis : IExtensible
    {
        private bool _isOk;
        [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        /// <summary>
        /// Language comes from the LanguageMessage contracts and is encoded as a nested message
        /// under field 2.
        /// </summary>
        private Language _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private PetAttribute _petAttribute = null;
        [ProtoMember(3, IsRequired = false, Name = @"petAttribute", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public PetAttribute petAttribute
        {
            get { return _petAttribute; }
            set { _petAttribute = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shares its exact shape and field numbers with CmAddPetStarExp. The encoding carries no type
    /// tag, so bytes written from one decode cleanly as the other, and only the class the receiver
    /// picks tells them apart.
    /// </summary>
    [ProtoContract(Name = "CmAddPetLvExp")]
    [Serializable]
    public class CmAddPetLvExp : IExtensible
    {
        private int _petId;
        [ProtoMember(1, IsRequired = true, Name = @"petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        /// <summary>
        /// Readonly with only a getter, so protobuf-net adds decoded entries to this existing list
        /// instead of replacing it. Deserializing into an instance that already holds items
        /// therefore appends to them. An empty list writes nothing and reads back as empty, never
        /// null.
        /// </summary>
        private readonly List<Material> _material = new List<Material>();
        [ProtoMember(2, Name = @"material", DataFormat = DataFormat.Default)]
        public List<Material> material
        {
            get { return _material; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = "SmAddPetLvExp")]
    [Serializable]
    public class SmAddPetLvExp : IExtensible
    {
        private bool _isOk;
        [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        private Language _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as CmAddPetLvExp, and its material list behaves the same way.
    /// </summary>
    [ProtoContract(Name = "CmAddPetStarExp")]
    [Serializable]
    public class CmAddPetStarExp : IExtensible
    {
        private int _petId;
        [ProtoMember(1, IsRequired = true, Name = @"petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private readonly List<Material> _material = new List<Material>();
        [ProtoMember(2, Name = @"material", DataFormat = DataFormat.Default)]
        public List<Material> material
        {
            get { return _material; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = "SmAddPetStarExp")]
    [Serializable]
    public class SmAddPetStarExp : IExtensible
    {
        private bool _isOk;
        [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        private Language _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout and field number as CmPetSynthesis, so the two are interchangeable on the wire.
    /// </summary>
    [ProtoContract(Name = "CmPetEvolution")]
    [Serializable]
    public class CmPetEvolution : IExtensible
    {
        private int _petId;
        [ProtoMember(1, IsRequired = true, Name = @"petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same two-member layout as SmAddPetLvExp and SmAddPetStarExp: a required flag and a Language
    /// that stays null unless set.
    /// </summary>
    [ProtoContract(Name = "SmPetEvolution")]
    [Serializable]
    public class SmPetEvolution : IExtensible
    {
        private bool _isOk;
        [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        private Language _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only the repeated formation list. Each PetFormAtion is written as its own field-1
    /// entry, so an empty list produces an empty message.
    /// </summary>
    [ProtoContract(Name = "CmPetFormation")]
    [Serializable]
    public class CmPetFormation : IExtensible
    {
        private readonly List<PetFormAtion> _petFormAtion = new List<PetFormAtion>();
        [ProtoMember(1, Name = @"petFormAtion", DataFormat = DataFormat.Default)]
        public List<PetFormAtion> petFormAtion
        {
            get { return _petFormAtion; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as the other flag-and-Language replies. A reader must still check info for null
    /// when isOk is true or false.
    /// </summary>
    [ProtoContract(Name = "SmPetFormation")]
    [Serializable]
    public class SmPetFormation : IExtensible
    {
        private bool _isOk;
        [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
        public bool isOk
        {
            get { return _isOk; }
            set { _isOk = value; }
        }
        private Language _info = null;
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Language info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are required, so every entry carries a template id and a count even when either
    /// is 0. The setters accept any int, including 0 or a negative count.
    /// </summary>
    [ProtoContract(Name = "Material")]
    [Serializable]
    public class Material : IExtensible
    {
        private int _itemTemplateId;
        [ProtoMember(1, IsRequired = true, Name = @"itemTemplateId", DataFormat = DataFormat.TwosComplement)]
        public int itemTemplateId
        {
            get { return _itemTemplateId; }
            set { _itemTemplateId = value; }
        }
        private int _useItemCount;
        [ProtoMember(2, IsRequired = true, Name = @"useItemCount", DataFormat = DataFormat.TwosComplement)]
        public int useItemCount
        {
            get { return _useItemCount; }
            set { _useItemCount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two independent repeated lists. Nothing in this code links a PetFormAtion id to a
    /// PetAttribute petId, and the former is a string while the latter is an int, so matching them
    /// means converting between the two.
    /// </summary>
    [ProtoContract(Name = "AllPetAttribute")]
    [Serializable]
    public class AllPetAttribute : IExtensible
    {
        private readonly List<PetAttribute> _petAttribute = new List<PetAttribute>();
        [ProtoMember(1, Name = @"petAttribute", DataFormat = DataFormat.Default)]
        public List<PetAttribute> petAttribute
        {
            get { return _petAttribute; }
        }
        private readonly List<PetFormAtion> _petFormAtion = new List<PetFormAtion>();
        [ProtoMember(2, Name = @"petFormAtion", DataFormat = DataFormat.Default)]
        public List<PetFormAtion> petFormAtion
        {
            get { return _petFormAtion; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A formation slot in which position and id are both required and always sent. id has no
    /// initializer, so an instance built without setting it holds null.
    /// </summary>
    [ProtoContract(Name = "PetFormAtion")]
    [Serializable]
    public class PetFormAtion : IExtensible
    {
        private int _position;
        [ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private string _id;
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = "SmPetAttributeUpdate")]
    [Serializable]
    public class SmPetAttributeUpdate : IExtensible
    {
        /// <summary>
        /// Kept as List&lt;int&gt; rather than a list of the enum, so codes pass through unchecked,
        /// and a code with no matching PetModifyType member still decodes. Reading code has to cast
        /// to PetAttribute.PetModifyType. The list is not packed, so each code is written as its
        /// own tagged varint.
        /// </summary>
        private readonly List<int> _type = new List<int>();
        [ProtoMember(1, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public List<int> type
        {
            get { return _type; }
        }
        /// <summary>
        /// Required and without an initializer, so it stays null until it is assigned.
        /// </summary>
        private PetAttribute _petAttribute;
        [ProtoMember(2, IsRequired = true, Name = @"petAttribute", DataFormat = DataFormat.Default)]
        public PetAttribute petAttribute
        {
            get { return _petAttribute; }
            set { _petAttribute = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// petId is the only required member. lv, lvExp, star, starExp and evolutionLv are written only
    /// when non-zero, so a pet whose values are all 0 encodes as just its id, and a reader sees 0
    /// for each omitted value.
    /// </summary>
    [ProtoContract(Name = "PetAttribute")]
    [Serializable]
    public class PetAttribute : IExtensible
    {
        private int _petId;
        [ProtoMember(1, IsRequired = true, Name = @"petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }
        private int _lv = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        /// <summary>
        /// The experience values are longs while the levels are ints, so experience totals beyond
        /// the int range are carried without loss.
        /// </summary>
        private long _lvExp = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"lvExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lvExp
        {
            get { return _lvExp; }
            set { _lvExp = value; }
        }
        private int _star = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }
        private long _starExp = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"starExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long starExp
        {
            get { return _starExp; }
            set { _starExp = value; }
        }
        private int _evolutionLv = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"evolutionLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int evolutionLv
        {
            get { return _evolutionLv; }
            set { _evolutionLv = value; }
        }
        /// <summary>
        /// Same lazily created store as in every class here, so unknown fields survive a read
        /// followed by a write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// The codes in SmPetAttributeUpdate.type: which field of PetAttribute changed.
        /// </summary>
        [ProtoContract(Name = @"PetModifyType")]
        public enum PetModifyType
        {
            /// <summary>
            /// Each code equals the field number of the PetAttribute member it names: 1 is petId, 2
            /// lv, 3 lvExp, 4 star, 5 starExp and 6 evolutionLv. A code of 3 in the type list
            /// therefore points at field 3, lvExp.
            /// </summary>
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_ID", Value = 1)]
            MODIFY_PET_ATTRIBUTE_ID = 1,
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_LEVEL", Value = 2)]
            MODIFY_PET_ATTRIBUTE_LEVEL = 2,
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_LEVEL_EXP", Value = 3)]
            MODIFY_PET_ATTRIBUTE_LEVEL_EXP = 3,
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_STAR_LEVEL", Value = 4)]
            MODIFY_PET_ATTRIBUTE_STAR_LEVEL = 4,
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_STAR_LEVEL_EXP", Value = 5)]
            MODIFY_PET_ATTRIBUTE_STAR_LEVEL_EXP = 5,
            /// <summary>
            /// Numbering starts at 1, so no member matches default(PetModifyType), which is 0.
            /// ProtoEnum pins each wire value, so reordering members is harmless but changing a
            /// Value breaks the match with the field numbers.
            /// </summary>
            [ProtoEnum(Name = @"MODIFY_PET_ATTRIBUTE_EVOLUTION_LEVEL", Value = 6)]
            MODIFY_PET_ATTRIBUTE_EVOLUTION_LEVEL = 6
        }
    }

    /// <summary>
    /// Wraps one PetAttribute as its only, required member. It is the same snapshot type that
    /// SmPetAttributeUpdate sends, but without the list of changed-field codes.
    /// </summary>
    [ProtoContract(Name = "SmPetAdd")]
    [Serializable]
    public class SmPetAdd : IExtensible
    {
        private PetAttribute _petAttribute;
        [ProtoMember(1, IsRequired = true, Name = @"petAttribute", DataFormat = DataFormat.Default)]
        public PetAttribute petAttribute
        {
            get { return _petAttribute; }
            set { _petAttribute = value; }
        }
        /// <summary>
        /// As in the other classes, unknown fields are stored lazily here and written back on
        /// serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
