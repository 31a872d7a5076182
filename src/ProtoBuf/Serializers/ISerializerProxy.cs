/*
 * Interface that exposes one IProtoSerializer through its read-only Serializer property.
 */
namespace ProtoBuf.Serializers
{
    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
