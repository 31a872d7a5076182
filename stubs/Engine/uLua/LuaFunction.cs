// Stands in for uLua's LuaInterface.LuaFunction (the uLua Unity plug-in): a reference to a Lua
// function, handing on to NLua.LuaFunction.
using System;

namespace LuaInterface
{
	public class LuaFunction : IDisposable
	{
		private NLua.LuaFunction m_function;

		public LuaFunction(NLua.LuaFunction function)
		{
			m_function = function;
		}

		/// <summary>
		/// Calls the function with the arguments; returns its results (null when it returns none).
		/// A Lua error is thrown as NLua's LuaScriptException.
		/// </summary>
		public object[] Call(params object[] args)
		{
			return m_function.Call(args);
		}

		public void Dispose()
		{
			if (m_function != null)
			{
				m_function.Dispose();
				m_function = null;
			}
		}
	}
}
