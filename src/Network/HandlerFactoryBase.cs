/*
 * Lets callers create handlers without knowing their concrete type.
 */
namespace Network
{
	public abstract class HandlerFactoryBase
	{
		public abstract HandlerBase Create();
	}
}
