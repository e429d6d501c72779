/*
 * Declares a request and reply keyed by an equipment position. CmSqzyStrengthen sends a required
 * position. SmSqzyStrengthen answers with the required bor flag, an optional Language info, and
 * position and lv values. The reply matches SmZfsjUpRank field for field, though each has its own
 * contract name.
 */
using System;
using com.talneria.game.logic.messages.LanguageMessage;

namespace com.talneria.game.logic.messages.ItemMessage {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CmSqzyStrengthen")]
	public class CmSqzyStrengthen : global::ProtoBuf.IExtensible
	{

		private int _position = default(int);
		/// <summary>
		/// The default(int) initializer does not keep 0 off the wire: IsRequired forces the value
		/// out, so a position of 0 is still sent as 08 00.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SmSqzyStrengthen")]
	public class SmSqzyStrengthen : global::ProtoBuf.IExtensible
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
		/// <summary>
		/// Unlike the request's position, the reply's position is optional with DefaultValue 0. A
		/// returned 0 is omitted and reads back as 0 only through the field initializer.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}
		private int _lv = default(int);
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
