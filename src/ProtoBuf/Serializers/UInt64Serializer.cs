namespace ProtoBuf.Serializers
{
    using System;

    sealed class UInt64Serializer : IProtoSerializer
    {
        public UInt64Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        private static readonly Type expectedType = typeof(ulong);

        bool IProtoSerializer.RequiresOldValue
        {
            get
            {
                return false;
            }
        }

        bool IProtoSerializer.ReturnsValue
        {
            get
            {
                return true;
            }
        }
        public Type ExpectedType
        {
            get
            {
                return expectedType;
            }
        }

        /// <summary>
        /// Same contract as the other integer serializers: the old value is ignored and the decoded
        /// ulong is returned.
        /// </summary>
        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt64();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // Requires a boxed ulong; a boxed long or int throws InvalidCastException on unbox.
            ProtoWriter.WriteUInt64((ulong)value, dest);
        }
    }
}
