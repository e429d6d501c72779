/*
 * Declares shared protobuf-net contracts: extension storage read and written through streams,
 * wire-format and member-inference options, length-prefix styles and an internal time-span scale.
 * Internal serializer interfaces add instance creation and callback hooks, and two delegates type
 * the lock-contention and type-format events.
 */
namespace ProtoBuf
{
    public interface IExtension
    {
        /// <summary>
        /// A stream from BeginAppend goes back through EndAppend, whose commit flag says whether
        /// the appended data is kept; a BeginQuery stream goes back through EndQuery.
        /// </summary>
        System.IO.Stream BeginAppend();
        void EndAppend(System.IO.Stream stream, bool commit);
        System.IO.Stream BeginQuery();
        void EndQuery(System.IO.Stream stream);
        int GetLength();
    }

    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        Group
    }

    public interface IExtensible { IExtension GetExtensionObject(bool createIfMissing); }

    public enum ImplicitFields
    {
        None,
        AllPublic,
        AllFields
    }

    public enum PrefixStyle
    {
        None,
        Base128,
        Fixed32,
        Fixed32BigEndian
    }

    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        MinMax = 15
    }
}

namespace ProtoBuf.Serializers
{
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(ProtoBuf.Meta.TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, ProtoBuf.Meta.TypeModel.CallbackType callbackType, SerializationContext context);
    }

    internal interface ISerializerProxy { IProtoSerializer Serializer { get; } }
}

namespace ProtoBuf.Meta
{
    public delegate void LockContentedEventHandler(object sender, LockContentedEventArgs args);
    public delegate void TypeFormatEventHandler(object sender, TypeFormatEventArgs args);
}
