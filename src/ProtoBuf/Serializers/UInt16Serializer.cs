using System;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif

namespace ProtoBuf.Serializers
{
	internal class UInt16Serializer : IProtoSerializer
	{
		private static readonly System.Type expectedType = typeof(ushort);
		bool IProtoSerializer.RequiresOldValue { get { return false; } }
		bool IProtoSerializer.ReturnsValue { get { return true; } }

		public UInt16Serializer(ProtoBuf.Meta.TypeModel model) {}

		public virtual Type ExpectedType { get { return expectedType; } }

		public virtual object Read(object value, ProtoReader source)
		{
			return source.ReadUInt16();
		}

		public virtual void Write(object value, ProtoWriter dest)
		{
			ProtoWriter.WriteUInt16((ushort) value, dest);
		}
	}
}
