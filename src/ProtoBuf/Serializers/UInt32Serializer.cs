using System;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif

namespace ProtoBuf.Serializers
{
	sealed class UInt32Serializer : IProtoSerializer
	{
		private static readonly System.Type expectedType = typeof(uint);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }

		public UInt32Serializer(ProtoBuf.Meta.TypeModel model) {}

		public Type ExpectedType { get { return expectedType; } }

		public object Read(object value, ProtoReader source)
		{
			return source.ReadUInt32();
		}

		public void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt32((uint) value, dest);
		}
	}
}
