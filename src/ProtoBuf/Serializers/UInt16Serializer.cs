using System;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Maps ushort fields. The model argument is unused.
    /// </summary>
    internal class UInt16Serializer : IProtoSerializer
    {
        public UInt16Serializer(ProtoBuf.Meta.TypeModel model)
        {
        }

        static readonly Type expectedType = typeof(ushort);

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
        public virtual Type ExpectedType
        {
            get
            {
                return expectedType;
            }
        }

        /// <summary>
        /// The incoming value is ignored and the decoded value replaces it, which is why
        /// RequiresOldValue is false and ReturnsValue is true.
        /// </summary>
        public virtual object Read(object value, ProtoReader source)
        {
            return source.ReadUInt16();
        }

        public virtual void Write(object value, ProtoWriter dest)
        {
            // This is a direct unbox, so value must be a boxed ushort; a boxed int throws
            // InvalidCastException.
            ProtoWriter.WriteUInt16((ushort)value, dest);
        }
    }
}
