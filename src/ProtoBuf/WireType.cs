using System;

namespace ProtoBuf
{
    /// <summary>
    /// Indicates the encoding used to represent an individual piece of data.
    /// </summary>
    public enum WireType
    {
        /// <summary>
        /// Used for int32, int64, uint32, uint64, sint32, sint64, bool, enum
        /// </summary>
        Variant = 0, /* int32, int64, uint32, uint64, sint32, sint64, bool, enum */
        /// <summary>
        /// Used for fixed-length 64-bit storage (fixed64, sfixed64, double). Note that the
        /// exact algorithm used for encoding depends on DataFormat.
        /// </summary>
        Fixed64 = 1, // fixed64, sfixed64, double
        /// <summary>
        /// Used for strings and byte sequences
        /// </summary>
        String = 2,
        /// <summary>
        /// Used for sub-messages - this is how embedded objects are represented.
        /// </summary>
        StartGroup = 3, // group start
        /// <summary>
        /// Used for sub-messages - this is how embedded objects are represented.
        /// </summary>
        EndGroup = 4, // group end
        /// <summary>
        /// Used for fixed-length 32-bit storage (fixed32, sfixed32, float). Note that the
        /// exact algorithm used for encoding depends on DataFormat.
        /// </summary>
        Fixed32 = 5, // fixed32, sfixed32, float
        /// <summary>
        /// Wire types fit in the low three bits of a field key, so only 0 to 7 can appear on the
        /// wire. Value 8 is therefore internal only and is never written as-is.
        /// </summary>
        SignedVariant = 8,
        /// <summary>
        /// Negative sentinel meaning no wire type; it lies outside every value a key can carry.
        /// </summary>
        None = -1
    }
}
