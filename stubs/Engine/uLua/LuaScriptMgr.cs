// Stands in for uLua's LuaScriptMgr (the uLua Unity plug-in's Lua manager, with its LuaBinder and
// script loader), handing on to the NLua package (KeraLua beneath): a real Lua 5.4 state, the
// generated *Wrap classes registered in it, scripts read from the Resources folder.
using System;
using System.Collections.Generic;
using System.Reflection;
using KeraLua;
using LuaInterface;
using UnityEngine;

public class LuaScriptMgr
{
	/// <summary>
	/// The manager whose state the static stack helpers work on.
	/// </summary>
	public static LuaScriptMgr Instance { get; private set; }

	/// <summary>
	/// Delegates handed to Lua as C functions, kept alive while Lua holds them.
	/// </summary>
	private static List<KeraLua.LuaFunction> s_functions = new List<KeraLua.LuaFunction>();

	public LuaState lua;

	public LuaScriptMgr()
	{
		Instance = this;
		lua = new LuaState();
	}

	/// <summary>
	/// Registers every generated *Wrap class (uLua's LuaBinder.Bind) and lets require find scripts
	/// under the Resources folder.
	/// </summary>
	public void Start()
	{
		IntPtr L = lua.L;
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		KeraLua.LuaFunction loader = Loader;
		s_functions.Add(loader);
		state.GetGlobal("table");
		state.GetField(-1, "insert");
		state.GetGlobal("package");
		state.GetField(-1, "searchers");
		state.Remove(-2);
		state.PushInteger(2);
		state.PushCFunction(loader);
		state.Call(3, 0);
		state.Pop(1);

		Assembly engine = typeof(LuaScriptMgr).Assembly;
		foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
		{
			if (assembly != engine && !References(assembly, engine))
			{
				continue;
			}
			foreach (Type type in assembly.GetTypes())
			{
				if (!type.Name.EndsWith("Wrap"))
				{
					continue;
				}
				MethodInfo register = type.GetMethod("Register", BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(IntPtr) }, null);
				if (register != null)
				{
					register.Invoke(null, new object[] { L });
				}
			}
		}
	}

	private static bool References(Assembly assembly, Assembly engine)
	{
		foreach (AssemblyName name in assembly.GetReferencedAssemblies())
		{
			if (name.Name == engine.GetName().Name)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The text of a script by its name under the Resources folder (e.g. "manager/UIManager"), or null.
	/// </summary>
	private static string LoadScript(string name)
	{
		TextAsset asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
		return asset == null ? null : asset.text;
	}

	/// <summary>
	/// package.searchers entry: require "logic/NewbieGuide" loads that script from Resources.
	/// </summary>
	private static int Loader(IntPtr L)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		string name = state.ToString(1);
		string text = LoadScript(name);
		if (text == null)
		{
			state.PushString("\n\tno script '" + name + "' under Resources");
			return 1;
		}
		if (state.LoadString(text, "@" + name) != LuaStatus.OK)
		{
			return state.Error();
		}
		state.PushString(name);
		return 2;
	}

	/// <summary>
	/// Runs the script of that name (under the Resources folder); null when there is no such script.
	/// A Lua error is thrown as NLua's LuaScriptException.
	/// </summary>
	public object[] DoFile(string fileName)
	{
		string text = LoadScript(fileName);
		if (text == null)
		{
			Debug.LogError("Loader lua file failed: " + fileName);
			return null;
		}
		return lua.DoString(text, "@" + fileName);
	}

	/// <summary>
	/// Calls the Lua function of that dotted name with the arguments; null when there is none.
	/// </summary>
	public object[] CallLuaFunction(string name, params object[] args)
	{
		LuaInterface.LuaFunction function = lua.GetFunction(name);
		if (function == null)
		{
			Debug.LogError("Lua function " + name + " not exists");
			return null;
		}
		try
		{
			return function.Call(args);
		}
		finally
		{
			function.Dispose();
		}
	}

	public void LuaGC()
	{
		KeraLua.Lua.FromIntPtr(lua.L).GarbageCollector(KeraLua.LuaGC.Collect, 0);
	}

	public void Destroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
		lua.Dispose();
	}

	/// <summary>
	/// Puts the functions in the table of that dotted name (made when missing), e.g.
	/// "LuaScript.ToLuaMethodLogic".
	/// </summary>
	public static void RegisterLib(IntPtr L, string libName, LuaMethod[] regs)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		state.PushGlobalTable();
		foreach (string part in libName.Split('.'))
		{
			if (state.GetField(-1, part) != LuaType.Table)
			{
				state.Pop(1);
				state.NewTable();
				state.PushCopy(-1);
				state.SetField(-3, part);
			}
			state.Remove(-2);
		}
		foreach (LuaMethod reg in regs)
		{
			LuaCSFunction func = reg.func;
			KeraLua.LuaFunction function = p => Invoke(func, p);
			s_functions.Add(function);
			state.PushCFunction(function);
			state.SetField(-2, reg.name);
		}
		state.Pop(1);
	}

	/// <summary>
	/// A C# exception thrown by a registered function becomes a Lua error.
	/// </summary>
	private static int Invoke(LuaCSFunction func, IntPtr L)
	{
		string error;
		try
		{
			return func(L);
		}
		catch (Exception e)
		{
			error = e.ToString();
		}
		return LuaDLL.luaL_error(L, error);
	}

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = KeraLua.Lua.FromIntPtr(L).GetTop();
		if (n != count)
		{
			LuaDLL.luaL_error(L, string.Format("no overload for method '{0}' takes '{1}' arguments", CurrentFunction(L), n));
		}
	}

	private static string CurrentFunction(IntPtr L)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		LuaDebug ar = new LuaDebug();
		if (state.GetStack(0, ref ar) != 0 && state.GetInfo("n", ref ar) && !string.IsNullOrEmpty(ar.Name))
		{
			return ar.Name;
		}
		return "?";
	}

	private static int TypeError(IntPtr L, int stackPos, string expected)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		return LuaDLL.luaL_error(L, string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, state.TypeName(stackPos)));
	}

	public static double GetNumber(IntPtr L, int stackPos)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		if (!state.IsNumber(stackPos))
		{
			TypeError(L, stackPos, "number");
		}
		return state.ToNumber(stackPos);
	}

	public static bool GetBoolean(IntPtr L, int stackPos)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		if (!state.IsBoolean(stackPos))
		{
			TypeError(L, stackPos, "boolean");
		}
		return state.ToBoolean(stackPos);
	}

	/// <summary>
	/// A string, a number as text, an object's ToString, or null for nil.
	/// </summary>
	public static string GetLuaString(IntPtr L, int stackPos)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		if (state.IsNoneOrNil(stackPos))
		{
			return null;
		}
		if (state.IsStringOrNumber(stackPos))
		{
			return state.ToString(stackPos, false);
		}
		object obj = GetLuaObject(L, stackPos);
		return obj == null ? null : obj.ToString();
	}

	public static UnityEngine.Object GetUnityObject(IntPtr L, int stackPos, Type type)
	{
		if (KeraLua.Lua.FromIntPtr(L).IsNil(stackPos))
		{
			return null;
		}
		UnityEngine.Object obj = GetLuaObject(L, stackPos) as UnityEngine.Object;
		if (obj == null || !type.IsInstanceOfType(obj))
		{
			TypeError(L, stackPos, type.Name);
		}
		return obj;
	}

	/// <summary>
	/// The value at stackPos as NLua translates it (a C# object for userdata).
	/// </summary>
	private static object GetLuaObject(IntPtr L, int stackPos)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		NLua.Lua interpreter = Instance.lua.Interpreter;
		state.PushCopy(stackPos);
		if (state.Handle != interpreter.State.Handle)
		{
			state.XMove(interpreter.State, 1);
		}
		return interpreter.Pop();
	}

	public static void Push(IntPtr L, bool b)
	{
		KeraLua.Lua.FromIntPtr(L).PushBoolean(b);
	}

	public static void Push(IntPtr L, string str)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		if (str == null)
		{
			state.PushNil();
		}
		else
		{
			state.PushString(str);
		}
	}

	public static void Push(IntPtr L, int n)
	{
		KeraLua.Lua.FromIntPtr(L).PushInteger(n);
	}

	public static void Push(IntPtr L, uint n)
	{
		KeraLua.Lua.FromIntPtr(L).PushInteger(n);
	}

	public static void Push(IntPtr L, long n)
	{
		KeraLua.Lua.FromIntPtr(L).PushInteger(n);
	}

	public static void Push(IntPtr L, ulong n)
	{
		KeraLua.Lua.FromIntPtr(L).PushInteger((long)n);
	}

	public static void Push(IntPtr L, float n)
	{
		KeraLua.Lua.FromIntPtr(L).PushNumber(n);
	}

	public static void Push(IntPtr L, double n)
	{
		KeraLua.Lua.FromIntPtr(L).PushNumber(n);
	}

	/// <summary>
	/// Any other value as NLua passes it (a userdata whose members Lua can use), nil for null.
	/// </summary>
	public static void Push(IntPtr L, object obj)
	{
		KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
		if (obj == null)
		{
			state.PushNil();
			return;
		}
		NLua.Lua interpreter = Instance.lua.Interpreter;
		interpreter.Push(obj);
		if (state.Handle != interpreter.State.Handle)
		{
			interpreter.State.XMove(state, 1);
		}
	}
}
