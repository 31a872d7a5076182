using ProtoBuf.Meta;

namespace ProtoBuf
{
	/// <summary>
	/// Token used for tracking recursion when working with grouped data
	/// 
	/// Note: instances should be treated as opaque
	/// </summary>
	public struct SubItemToken
	{
		/// <summary>
		/// Readonly, so a token cannot change between being issued and handed back.
		/// </summary>
		internal readonly int value;
		internal SubItemToken(int value) { this.value = value; }
	}
}
