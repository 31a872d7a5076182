using System;
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    /// <summary>
    /// Contract for a per-type reader and writer. Read may receive null as the existing value, and
    /// callers must honour RequiresOldValue and ReturnsValue. If ReturnsValue is false, the result
    /// of Read is not the value to keep.
    /// </summary>
    internal interface IProtoSerializer
    {
        /// <summary>
        /// Gets the .NET type that this instance represents.
        /// </summary>
        Type ExpectedType { get; }

        /// <summary>
        /// Write a value to a protobuf stream
        /// </summary>
        /// <param name="value">The existng value (may be null).</param>
        /// <param name="dest">The destination stream to write to.</param>
        void Write(object value, ProtoWriter dest);

        /// <summary>
        /// Parse a value from a protobuf stream
        /// </summary>
        /// <param name="value">The existng value (may be null).</param>
        /// <param name="source">The source stream to read from.</param>
        object Read(object value, ProtoReader source);
        /// <summary>
        /// Indicates whether an existing item needs to be passed into Read(ref object)
        /// </summary>
        bool RequiresOldValue { get; }
        /// <summary>
        /// Indicates whether Read(ref object) returns a new value (as opposed to working purely by side-effect)
        /// </summary>
        bool ReturnsValue { get; }
    }

    /// <summary>
    /// Extends a serializer with object creation and lifecycle callbacks for whole types.
    /// </summary>
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        /// <summary>
        /// Lets callers skip Callback entirely when a type has no hook of this kind.
        /// </summary>
        bool HasCallbacks(ProtoBuf.Meta.TypeModel.CallbackType callbackType);
        /// <summary>
        /// Check this first: CreateInstance is only meaningful when it returns true.
        /// </summary>
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        /// <summary>
        /// Runs the type's hook of the given kind on value, using context.
        /// </summary>
        void Callback(object value, ProtoBuf.Meta.TypeModel.CallbackType callbackType, SerializationContext context);
    }
}
