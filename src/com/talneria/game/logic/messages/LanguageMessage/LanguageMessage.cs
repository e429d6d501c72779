using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.talneria.game.logic.messages.LanguageMessage {


    /// <summary>
    /// Contract for one language entry: a required id in field 1 and repeated script strings in
    /// field 2.
    /// </summary>
    [ProtoContract(Name = "Language")]
    [Serializable]
    public class Language : IExtensible
    {
        private int _id;
        /// <summary>
        /// Required, so the id is always written, even when it is 0.
        /// </summary>
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement, IsRequired = true, Name = "id")]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }


        /// <summary>
        /// Read-only list that the deserializer adds to. It is never null, and a message without
        /// field 2 yields an empty list.
        /// </summary>
        private readonly List<string> _script = new List<string>();
        [ProtoMember(2, DataFormat = DataFormat.Default, IsRequired = false, Name = "script")]
        public List<string> script
        {
            get { return this._script; }
        }


        /// <summary>
        /// Keeps unknown fields so they survive a read followed by a rewrite.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}


namespace com.talneria.game.logic.messages.ActivationcodeMessage
{
	
	
	[ProtoContract(Name="CmSyncReceiveActivationcode")]
	[Serializable]
	public class CmSyncReceiveActivationcode : IExtensible
	{
		/// <summary>
		/// Required field 1, so it is written even when empty.
		/// </summary>
		private string _activationcode;
		[ProtoMember(1, DataFormat=DataFormat.Default, IsRequired=true, Name="activationcode")]
		public string activationcode
		{
			get { return this._activationcode; }
			set { this._activationcode = value; }
		}
		
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
