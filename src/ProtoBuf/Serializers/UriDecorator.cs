using System;

namespace ProtoBuf.Serializers
{
    sealed class UriDecorator : ProtoDecoratorBase
    {
        public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail)
        {
        }

        static readonly Type expectedType = typeof(Uri);

        public override Type ExpectedType
        {
            get
            {
                return expectedType;
            }
        }

        public override bool RequiresOldValue
        {
            get
            {
                return false;
            }
        }

        public override bool ReturnsValue
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Written as its AbsoluteUri string through the string tail, so a relative Uri throws
        /// here.
        /// </summary>
        public override void Write(object value, ProtoWriter dest)
        {
            Tail.Write(((Uri)value).AbsoluteUri, dest);
        }
        public override object Read(object value, ProtoReader source)
        {
            string s = (string)Tail.Read(null, source);
            // An empty string decodes to null rather than a Uri. Any other text must be an
            // absolute URI, or the Uri constructor throws.
            return s.Length == 0 ? null : new Uri(s);
        }
    }
}
