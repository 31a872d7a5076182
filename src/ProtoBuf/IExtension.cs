using System.IO;

namespace ProtoBuf
{
    /// <summary>
    /// Creates extended serialization data.
    /// Extensible types, on deserialization, will use an instance of this type to store fields
    /// that are not understood by the current deserializer. This means that the data can be
    /// round-tripped without loss. This type is used in conjuction with IExtensible, and manages
    /// the raw binary associated with currently-unknown fields.
    /// </summary>
    public interface IExtension
    {
        /// <summary>
        /// Called when all extension data is known to be complete; this allows
        /// for custom storage models - for example, rather than a byte[], the
        /// extended data could be stored as a Stream (perhaps a MemoryStream,
        /// or perhaps the original Stream) - and the Stream is exposed through
        /// a "using" scope; this could be used (for example) for extension data
        /// stored by file on disk - seek to the end and then write to the stream
        /// returned here, then close the scope when finished.
        /// </summary>
        /// <returns>A stream into which any extended data can be saved.</returns>
        Stream BeginAppend();

        /// <summary>
        /// Called when all extension data has been serialized.
        /// <param name="stream">The stream originally obtained by BeginAppend.</param>
        /// <param name="commit">True if the append operation completed fully (in which
        /// case, now would be a good time to complete any atomic transactions); false
        /// if an error occurred.</param>
        /// </summary>
        void EndAppend(Stream stream, bool commit);

        /// <summary>
        /// Requests a stream of the previously stored extension data; the caller will
        /// dispose the stream when the read has completed, but the stream should not be closed.
        /// </summary>
        /// <returns>A Stream that raw data can be read from.</returns>
        Stream BeginQuery();

        /// <summary>
        /// Indicates that a query operation has been performed; the operation
        /// may or may not have been completed - the stream will be disposed by the caller.
        /// </summary>
        /// <param name="stream">The stream originally obtained by BeginQuery.</param>
        void EndQuery(Stream stream);

        /// <summary>
        /// Gets the length of the data associated with this instance.
        /// </summary>
        int GetLength();
    }
}
