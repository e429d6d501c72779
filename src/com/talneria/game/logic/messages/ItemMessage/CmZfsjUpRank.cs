/*
 * Declares a rank-up exchange for a position. CmZfsjUpRank sends a required position, a required
 * upRankImteTemplateId, a list of luckyImteTemplateId values and a required ensureImteTemplateId.
 * SmZfsjUpRank answers with the required bor flag, an optional Language info, and position and lv.
 * In the request, the repeated list sits at field 3, between the required scalars at fields 2 and
 * 4.
 */
using System;
using System.Collections.Generic;
using com.talneria.game.logic.messages.LanguageMessage;
using System.Collections.Generic;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmZfsjUpRank")]
	public class CmZfsjUpRank : global::ProtoBuf.IExtensible
	{
		private int _position = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _upRankImteTemplateId = default(int);
		/// <summary>
		/// This field is required, so a template id of 0 is still written as 10 00, and the
		/// receiver sees 0 rather than an absent value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="upRankImteTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int upRankImteTemplateId
		{
			get { return _upRankImteTemplateId; }
			set { _upRankImteTemplateId = value; }
		}
		/// <summary>
		/// The list may be empty, in which case field 3 is absent from the payload. Because the
		/// member is not packed, values 11 and 12 encode as 18 0B 18 0C.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _luckyImteTemplateId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="luckyImteTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> luckyImteTemplateId
		{
			get { return _luckyImteTemplateId; }
		}

		/// <summary>
		/// This field is also required, so leaving it at the initializer's 0 still sends 20 00
		/// under field 4.
		/// </summary>
		private int _ensureImteTemplateId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="ensureImteTemplateId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ensureImteTemplateId
		{
			get { return _ensureImteTemplateId; }
			set { _ensureImteTemplateId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmZfsjUpRank")]
	public class SmZfsjUpRank : global::ProtoBuf.IExtensible
	{

		private bool _bor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="bor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool bor
		{
			get { return _bor; }
			set { _bor = value; }
		}
		private Language _info = null;
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Language info
		{
			get { return _info; }
			set { _info = value; }
		}

		private int _position = default(int);
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _lv = default(int);
		/// <summary>
		/// lv is optional with DefaultValue 0, so a 0 in the reply is dropped and reads back as the
		/// initializer's 0.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
  
}
