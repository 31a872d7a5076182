// Stands in for uLua's LuaInterface.LuaState (the uLua Unity plug-in): one Lua state whose globals
// are read and written by dotted name, handing on to the NLua package (NLua.Lua, KeraLua beneath).
using System;
using KeraLua;

namespace LuaInterface
{
	public class LuaState : IDisposable
	{
		private NLua.Lua m_lua;

		public LuaState()
		{
			m_lua = new NLua.Lua();
		}

		/// <summary>
		/// The raw lua_State.
		/// </summary>
		public IntPtr L
		{
			get { return m_lua.State.Handle; }
		}

		public NLua.Lua Interpreter
		{
			get { return m_lua; }
		}

		/// <summary>
		/// A global by dotted name ("Table.field"). Reading a name whose tables don't exist gives null;
		/// writing needs the tables on the way to exist.
		/// </summary>
		public object this[string fullPath]
		{
			get
			{
				string[] parts = fullPath.Split('.');
				if (!PushPath(parts, parts.Length))
				{
					return null;
				}
				return m_lua.Pop();
			}
			set
			{
				string[] parts = fullPath.Split('.');
				KeraLua.Lua state = m_lua.State;
				if (parts.Length == 1)
				{
					m_lua.Push(value);
					state.SetGlobal(parts[0]);
					return;
				}
				if (!PushPath(parts, parts.Length - 1))
				{
					throw new NLua.Exceptions.LuaException("LuaState: no table for " + fullPath);
				}
				if (!state.IsTable(-1))
				{
					state.Pop(1);
					throw new NLua.Exceptions.LuaException("LuaState: no table for " + fullPath);
				}
				m_lua.Push(value);
				state.SetField(-2, parts[parts.Length - 1]);
				state.Pop(1);
			}
		}

		/// <summary>
		/// Runs a chunk; a Lua error is thrown as NLua's LuaScriptException.
		/// </summary>
		public object[] DoString(string chunk, string chunkName)
		{
			return m_lua.DoString(chunk, chunkName);
		}

		/// <summary>
		/// The Lua function at the dotted name, or null when there is none.
		/// </summary>
		public LuaFunction GetFunction(string fullPath)
		{
			string[] parts = fullPath.Split('.');
			if (!PushPath(parts, parts.Length))
			{
				return null;
			}
			KeraLua.Lua state = m_lua.State;
			if (!state.IsFunction(-1))
			{
				state.Pop(1);
				return null;
			}
			int reference = state.Ref(LuaRegistry.Index);
			return new LuaFunction(new NLua.LuaFunction(reference, m_lua));
		}

		/// <summary>
		/// Pushes the value at parts[0..count-1]; false, with nothing pushed, when a part on the way
		/// isn't a table.
		/// </summary>
		private bool PushPath(string[] parts, int count)
		{
			KeraLua.Lua state = m_lua.State;
			state.GetGlobal(parts[0]);
			for (int i = 1; i < count; i++)
			{
				if (!state.IsTable(-1))
				{
					state.Pop(1);
					return false;
				}
				state.GetField(-1, parts[i]);
				state.Remove(-2);
			}
			return true;
		}

		public void Close()
		{
			Dispose();
		}

		public void Dispose()
		{
			if (m_lua != null)
			{
				m_lua.Dispose();
				m_lua = null;
			}
		}
	}
}
