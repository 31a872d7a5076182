namespace ProtoBuf
{
    /// <summary>
    /// Indicates that the implementing type has support for protocol-buffer
    /// <see cref="IExtension"/>s.
    /// </summary>
    public interface IExtensible
    {
        /// <summary>
        /// Requests the <see cref="IExtension"/> storage object
        /// for the current instance; the storage object is used
        /// to store "unexpected" fields into an instance when
        /// deserializing, such that they can be re-serialized
        /// (without loss of data). Note that most common
        /// .NET models do not require any custom storage for this
        /// data.
        /// </summary>
        /// <param name="createIfMissing">If the storage object has not been created yet,
        /// should a new instance be created? Note that some serialization activities
        /// require extension storage, even if no data exists.</param>
        /// <returns>The <see cref="IExtension"/> storage object.</returns>
        IExtension GetExtensionObject(bool createIfMissing);
    }
}
