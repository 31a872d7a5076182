// Stands in for uLua's LuaMethod struct (the uLua Unity plug-in): one name/function pair of a library
// that LuaScriptMgr.RegisterLib puts in Lua.
using LuaInterface;

public struct LuaMethod
{
	public string name;
	public LuaCSFunction func;

	public LuaMethod(string str, LuaCSFunction f)
	{
		name = str;
		func = f;
	}
}
