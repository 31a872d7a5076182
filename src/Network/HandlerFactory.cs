/*
 * Each Create call builds a new T through its parameterless constructor.
 */
namespace Network
{
	public class HandlerFactory<T> : HandlerFactoryBase
		where T : HandlerBase, new()
	{
		public override HandlerBase Create()
		{
			HandlerBase handler = new T();
			return handler;
		}
	}
}
