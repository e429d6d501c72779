using System;

namespace ProtoBuf.Serializers
{
    sealed class UInt32Serializer : IProtoSerializer
    {
        public UInt32Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }
        private static readonly Type expectedType = typeof(uint);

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
        /// The prior value is discarded and the decoded uint is returned in its place, matching
        /// ReturnsValue being true.
        /// </summary>
        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt32();
        }

        public void Write(object value, ProtoWriter dest)
        {
            // Requires a boxed uint; unboxing a boxed int or long throws InvalidCastException.
            ProtoWriter.WriteUInt32((uint)value, dest);
        }
    }
}
