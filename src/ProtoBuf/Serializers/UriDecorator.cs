using System;
#if FEAT_IKVM
using Type = IKVM.Reflection.Type;
#else
#endif

namespace ProtoBuf.Serializers
{
	/// <summary>
	/// Serializer that supports System.Uri types
	/// </summary>
	sealed class UriDecorator : ProtoDecoratorBase
	{
		private static readonly System.Type expectedType = typeof(System.Uri);

		/// <summary>
		/// Create a new Uri serializer
		/// </summary>
		public UriDecorator(ProtoBuf.Meta.TypeModel model, IProtoSerializer tail) : base(tail) { }
		/// <summary>
		/// Provides the type handled by this decorator
		/// </summary>
		public override Type ExpectedType { get { return expectedType; } }

		/// <summary>
		/// Specifies whether the inner type can be used as a reference type
		/// </summary>
		public override bool RequiresOldValue { get { return false; } }
		/// <summary>
		/// Specifies whether the inner type should be treated (recursively) as a reference type
		/// </summary>
		public override bool ReturnsValue { get { return true; } }

		/// <summary>
		/// Write a Uri to a protobuf stream
		/// </summary>
		public override void Write(object value, ProtoWriter dest)
		{
			System.Uri uri = (System.Uri)value;
			base.Tail.Write(uri.IsAbsoluteUri ? uri.AbsoluteUri : uri.OriginalString, dest);
		}

		/// <summary>
		/// Parses a Uri and returns an instance
		/// </summary>
		public override object Read(object value, ProtoReader source)
		{
			string s = (string)base.Tail.Read(null, source);
			return s.Length == 0 ? null : new Uri(s, UriKind.RelativeOrAbsolute);
		}
	}
}
