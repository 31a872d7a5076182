using System;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif

namespace ProtoBuf.Serializers
{
	sealed class UInt64Serializer : IProtoSerializer
	{
		private static readonly System.Type expectedType = typeof(ulong);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }

		public UInt64Serializer(ProtoBuf.Meta.TypeModel model) {}

		public Type ExpectedType { get { return expectedType; } }

		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt64();
		}

		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt64((ulong) value, dest);
		}
	}
}
