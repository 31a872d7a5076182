namespace ProtoBuf
{
    /// <summary>
    /// Indicates how processing should occur:
    /// <list type="bullet">
    /// <item><description><c>None</c>: the default; define the size by knowing the type and values</description></item>
    /// <item><description><c>Base128</c>: base-128 (varint); note that this has a non-trivial processing cost</description></item>
    /// <item><description><c>Fixed32</c>: (little endian), 4 bytes</description></item>
    /// <item><description><c>Fixed32BigEndian</c>: (big endian), 4 bytes - not typical</description></item>
    /// </list>
    /// </summary>
    public enum PrefixStyle
    {
        /// <summary>
        /// The default; define the size by knowing the type and values
        /// </summary>
        None,
        /// <summary>
        /// base-128 (varint); note that this has a non-trivial processing cost
        /// </summary>
        Base128,
        /// <summary>
        /// (little endian), 4 bytes
        /// </summary>
        Fixed32,
        /// <summary>
        /// (big endian), 4 bytes - not typical
        /// </summary>
        Fixed32BigEndian
    }
}
