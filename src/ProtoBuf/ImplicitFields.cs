namespace ProtoBuf
{
    /// <summary>
    /// Controls the behavior of a protocol-buffer serializer/deserializer.
    /// </summary>
    public enum ImplicitFields
    {
        /// <summary>
        /// No members are serialized unless attributed with ProtoMemberAttribute
        /// </summary>
        None = 0,
        /// <summary>
        /// All public properites and fields are automatically assigned a prefix,
        /// starting at 1 and incrementing in order of MetadataToken. This has implications
        /// if you add a property before the last assigned property, as this will shift prefixes.
        /// </summary>
        AllPublic = 1,
        /// <summary>
        /// All fields, both public and private (the later excluding reserved names
        /// such as those that look like compiler-generated backing fields) are automatically
        /// assigned a prefix, starting at 1 and incrementing in order of MetadataToken.
        /// This has implications if you add a property before the last assigned property, as this will shift prefixes.
        /// </summary>
        AllFields = 2
    }
}
