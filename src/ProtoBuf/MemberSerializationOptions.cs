using System;

namespace ProtoBuf
{
    /// <summary>
    /// Nominates additional options that can be applied to a member.
    /// </summary>
    [Flags]
    public enum MemberSerializationOptions
    {
        /// <summary>
        /// No additional options
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates that repeated elements should use packed encoding
        /// </summary>
        Packed = 1,
        /// <summary>
        /// Indicates that the item must be present
        /// </summary>
        Required = 2,
        /// <summary>
        /// Enables full object-tracking/full-graph support.
        /// </summary>
        AsReference = 4,
        /// <summary>
        /// Embeds the type information into the stream, allowing usage with types that are not known in advance
        /// </summary>
        DynamicType = 8,
        /// <summary>
        /// Replaces the existing value.
        /// (Object type only; for sequences use with caution - replaces the entire sequence/collection)
        /// </summary>
        OverwriteList = 16,
        /// <summary>
        /// Indicates whether the AsReference option has been explicitly set.
        /// </summary>
        AsReferenceHasValue = 32
    }
}
