using System;

namespace ProtoBuf
{
    /// <summary>
    /// Indicates the encoding format used for a member's data.
    /// </summary>
    public enum DataFormat
    {
        /// <summary>
        /// Uses the default encoding for the data-type.
        /// </summary>
        Default,

        /// <summary>
        /// When applied to signed integer-based data (including Decimal), this
        /// indicates that zigzag variant encoding will be used.
        /// </summary>
        ZigZag,

        /// <summary>
        /// When applied to signed integer-based data (including Decimal), this
        /// indicates that two's-complement variant encoding will be used.
        /// </summary>
        TwosComplement,

        /// <summary>
        /// When applied to signed integer-based data, this indicates
        /// that a fixed amount (32 / 64 bits) should be used.
        /// </summary>
        FixedSize,

        /// <summary>
        /// When applied to sub-objects, the data is written as a group rather than length-prefixed.
        /// </summary>
        Group,
    }
}
