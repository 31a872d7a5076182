/*
 * Handlers work in two steps: Deserialize parses a message stream, then Process acts on it.
 */
namespace Network
{
	using System.IO;
	
	public abstract class HandlerBase
	{
		public abstract void Deserialize(MemoryStream stream);
		public abstract void Process();
	}
}
