// Stands in for uLua's LuaDLL.cs (the uLua Unity plug-in's Lua C API binding): the LuaCSFunction
// delegate, MonoPInvokeCallbackAttribute and the LuaDLL calls the game uses, handing on to KeraLua
// (the Lua 5.4 binding beneath the NLua package).
using System;

namespace LuaInterface
{
	/// <summary>
	/// A C# function called from Lua with the raw lua_State; returns how many results it pushed.
	/// </summary>
	public delegate int LuaCSFunction(IntPtr luaState);

	/// <summary>
	/// Marks a static method as a native callback (needed by Mono AOT); nothing to do under .NET.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t)
		{
		}
	}

	public class LuaDLL
	{
		/// <summary>
		/// Raises a Lua error with the message; like the C function it doesn't return to the caller.
		/// </summary>
		public static int luaL_error(IntPtr luaState, string message)
		{
			return KeraLua.Lua.FromIntPtr(luaState).Error(message);
		}
	}
}
