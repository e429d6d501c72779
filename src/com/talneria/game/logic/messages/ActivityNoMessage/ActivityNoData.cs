/*
 * Three protobuf-net contracts are defined here. CmGetBattleReport has no fields,
 * SmGetBattleReport holds a repeated list of MsgBattleReport, and MsgBattleReport holds two
 * optional strings. As elsewhere, unknown fields are kept in an extension store and written back.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace com.talneria.game.logic.messages.ActivityNoMessage
{
	[Serializable, ProtoContract(Name=@"CmGetBattleReport")]
	public class CmGetBattleReport : IExtensible
	{
        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"SmGetBattleReport")]
	public class SmGetBattleReport : IExtensible
	{
        private IExtension extensionObject;

		/// <summary>
		/// This read-only list is filled in place by the reader. Entries keep their wire order, and
		/// an empty list writes nothing.
		/// </summary>
		private readonly List<MsgBattleReport> _msgbattleReport = new List<MsgBattleReport>();
		[ProtoMember(1, Name=@"msgbattleReport", DataFormat = DataFormat.Default)]
		public List<MsgBattleReport> msgbattleReport
		{
			get { return _msgbattleReport; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	[Serializable, ProtoContract(Name=@"MsgBattleReport")]
	public class MsgBattleReport : IExtensible
	{
        private IExtension extensionObject;


		private string _roleName = "";
		/// <summary>
		/// Both strings start as "" and have "" as their default, so an empty value is skipped on
		/// write and a missing tag reads back as "".
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name=@"roleName", DataFormat = DataFormat.Default)]
		public string roleName
		{
			get { return _roleName; }
			set { _roleName = value; }
		}
		private string _itemName = "";
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name=@"itemName", DataFormat = DataFormat.Default)]
		public string itemName
		{
			get { return _itemName; }
			set { _itemName = value; }
		}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
}
