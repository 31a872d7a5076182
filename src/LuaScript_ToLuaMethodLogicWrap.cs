/*
 * Makes the static methods of LuaScript.ToLuaMethodLogic callable from Lua scripts as a library
 * named "LuaScript.ToLuaMethodLogic". Register runs against a Lua state and binds each Lua-visible
 * name to a static callback in this class. Each callback follows the Lua C-function convention: it
 * checks how many arguments the script passed, reads them from stack slots 1..n and converts each
 * Lua number or value to the C# parameter type, calls the matching ToLuaMethodLogic method, pushes
 * any result, and returns how many values it pushed. The only state here is the cached Type; the
 * callbacks convert values and forward calls. Register must have run on a state before any script
 * calls these names there.
 */
using System;
using LuaInterface;

public class LuaScript_ToLuaMethodLogicWrap
{
	/// <summary>
	/// Cached once per process and handed to Lua by GetClassType, so scripts can get the reflected
	/// Type without a lookup on every call.
	/// </summary>
	private static Type classType = typeof(LuaScript.ToLuaMethodLogic);

	/// <summary>
	/// Call once per Lua state before scripts use the library. L is the native lua_State pointer;
	/// the pointer is passed through unchanged to RegisterLib and used by no other code in this
	/// method.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua scripts will use with the C# callback that serves it. The
		// Lua name and the C# method name happen to match here, but only the string is what
		// scripts see, so renaming a string breaks every script that calls the old name. To expose
		// a new ToLuaMethodLogic method, add both a wrapper below and an entry here. Order in the
		// array does not change which callback a name reaches.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetRoleID", GetRoleID),
			new LuaMethod("GetRoleName", GetRoleName),
			new LuaMethod("GetLevel", GetLevel),
			new LuaMethod("GetPower", GetPower),
			new LuaMethod("GetGuildName", GetGuildName),
			new LuaMethod("GetSumPointsStar", GetSumPointsStar),
			new LuaMethod("GetRoleSex", GetRoleSex),
			new LuaMethod("ChangeScene", ChangeScene),
			new LuaMethod("ChangeSceneToTankFact1", ChangeSceneToTankFact1),
			new LuaMethod("ChangeSceneToMinPoints", ChangeSceneToMinPoints),
			new LuaMethod("GetCurSceneType", GetCurSceneType),
			new LuaMethod("ShowUI", ShowUI),
			new LuaMethod("HideUI", HideUI),
			new LuaMethod("HideCurrentUI", HideCurrentUI),
			new LuaMethod("ShowPopup", ShowPopup),
			new LuaMethod("ShowTaskTips", ShowTaskTips),
			new LuaMethod("ShowTaskTipsByID", ShowTaskTipsByID),
			new LuaMethod("ShowUITab", ShowUITab),
			new LuaMethod("IsConstructingBuilding", IsConstructingBuilding),
			new LuaMethod("GetBuildingLevel", GetBuildingLevel),
			new LuaMethod("ShowAmethystFactory", ShowAmethystFactory),
			new LuaMethod("ShowScienceCenter", ShowScienceCenter),
			new LuaMethod("ShowArmyGroup", ShowArmyGroup),
			new LuaMethod("ShowDepot1", ShowDepot1),
			new LuaMethod("ShowDeviceWorkshop", ShowDeviceWorkshop),
			new LuaMethod("ShowRefitFactory", ShowRefitFactory),
			new LuaMethod("ShowGuideDlg", ShowGuideDlg),
			new LuaMethod("ShowGuideDlgDontHidePoint", ShowGuideDlgDontHidePoint),
			new LuaMethod("HideNewbieGuideDlg", HideNewbieGuideDlg),
			new LuaMethod("ShowGuidePoint", ShowGuidePoint),
			new LuaMethod("ShowGuidePointDontHideDlg", ShowGuidePointDontHideDlg),
			new LuaMethod("HideNewbieGuidePoint", HideNewbieGuidePoint),
			new LuaMethod("GetNewbieGuideStep", GetNewbieGuideStep),
			new LuaMethod("GetRoleLvlGuideStep", GetRoleLvlGuideStep),
			new LuaMethod("SetNewbieGuideStep", SetNewbieGuideStep),
			new LuaMethod("PlayFightFailAnimation", PlayFightFailAnimation),
			new LuaMethod("PlayFightVictoryAnimation", PlayFightVictoryAnimation),
			new LuaMethod("HideLoading", HideLoading),
			new LuaMethod("HidePopup", HidePopup),
			new LuaMethod("SetHighlightItem", SetHighlightItem),
			new LuaMethod("GuideClickBuilding", GuideClickBuilding),
			new LuaMethod("GuideClickResBuilding", GuideClickResBuilding),
			new LuaMethod("SetNewbieGuidePopupAlpha", SetNewbieGuidePopupAlpha),
			new LuaMethod("OnClickBuilding", OnClickBuilding),
			new LuaMethod("OnClickResBuilding", OnClickResBuilding),
			new LuaMethod("GetTankProduceInfoItem", GetTankProduceInfoItem),
			new LuaMethod("SetNewbieGuideSkipVisible", SetNewbieGuideSkipVisible),
			new LuaMethod("GetProductionTankQueueCount", GetProductionTankQueueCount),
			new LuaMethod("GetUIIsShow", GetUIIsShow),
			new LuaMethod("GetDlgIsShow", GetDlgIsShow),
			new LuaMethod("GetPointIsShow", GetPointIsShow),
			new LuaMethod("CurCommonUIBuildingIndex", CurCommonUIBuildingIndex),
			new LuaMethod("HideAllPopup", HideAllPopup),
			new LuaMethod("AlreadyJoinGuild", AlreadyJoinGuild),
			new LuaMethod("EnterGuildShop", EnterGuildShop),
			new LuaMethod("EnterGuildCopy", EnterGuildCopy),
			new LuaMethod("EnterGuildScience", EnterGuildScience),
			new LuaMethod("StopFightingRandomVoice", StopFightingRandomVoice),
			new LuaMethod("OnActivityEvent", OnActivityEvent),
			new LuaMethod("PowerToFormatString", PowerToFormatString),
			new LuaMethod("AddActivityItem", AddActivityItem),
			new LuaMethod("RemoveActivityItem", RemoveActivityItem),
			new LuaMethod("PopupShowTips", PopupShowTips),
			new LuaMethod("ShowActivityErrorCode", ShowActivityErrorCode),
			new LuaMethod("GetAtlas", GetAtlas),
			new LuaMethod("SetGOGrayState", SetGOGrayState),
			new LuaMethod("GoldEnough", GoldEnough),
			new LuaMethod("ShowGoodsInfo", ShowGoodsInfo),
			new LuaMethod("ShowGetPropTips", ShowGetPropTips),
			new LuaMethod("FormatTime", FormatTime),
			new LuaMethod("SetUIVisible", SetUIVisible),
			new LuaMethod("GetPopupIsShow", GetPopupIsShow),
			new LuaMethod("SetActivityIconEffect", SetActivityIconEffect),
			new LuaMethod("ShowMinPoints", ShowMinPoints),
			new LuaMethod("ShowGroupGoodsInfo", ShowGroupGoodsInfo),
			new LuaMethod("ValToDownString", ValToDownString),
			new LuaMethod("ValToUpString", ValToUpString),
			new LuaMethod("GetItemCount", GetItemCount),
			new LuaMethod("ShowFlyTips", ShowFlyTips),
			new LuaMethod("SetUpCmdSuccessRateAdd", SetUpCmdSuccessRateAdd),
			new LuaMethod("SetStrengthSuccessRateAdd", SetStrengthSuccessRateAdd),
			new LuaMethod("GuideResArea", GuideResArea),
			new LuaMethod("HaveBuildingOnClick", HaveBuildingOnClick),
			new LuaMethod("GetProductionTankItem", GetProductionTankItem),
			new LuaMethod("HaveProductionTank", HaveProductionTank),
			new LuaMethod("SendActMessage", SendActMessage),
			new LuaMethod("SendCombineItemMsg", SendCombineItemMsg),
			new LuaMethod("SendUseItemMsg", SendUseItemMsg),
			new LuaMethod("New", _CreateLuaScript_ToLuaMethodLogic),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Publishes the table under the dotted name, so scripts call for example
		// LuaScript.ToLuaMethodLogic.GetLevel(). Because every callback checks an exact argument
		// count, calling with a colon (LuaScript.ToLuaMethodLogic:GetLevel()) passes the table as
		// an extra first argument and the count check fails.
		LuaScriptMgr.RegisterLib(L, "LuaScript.ToLuaMethodLogic", regs);
	}

	/// <summary>
	/// MonoPInvokeCallback marks a static method that native Lua code calls back into;
	/// ahead-of-time Mono targets need it to build a native entry point for the delegate. Every
	/// callback in this class carries it and must stay static with the LuaCSFunction shape: takes
	/// the state, returns an int count of results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaScript_ToLuaMethodLogic(IntPtr L)
	{
		// Registered under "New", so a script that tries to construct the class gets a Lua error
		// with this message instead of an object. luaL_error raises the error and does not return
		// normally; the return below is there to satisfy the method's int signature.
		LuaDLL.luaL_error(L, "LuaScript.ToLuaMethodLogic class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns one value, the Type object stored in classType, so Lua code can pass it to APIs that
	/// expect a System.Type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleID(IntPtr L)
	{
		// With zero expected, any argument at all makes the call fail, so GetRoleID(x) from Lua is
		// an error rather than silently ignoring x.
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The role ID is a ulong; once pushed to Lua it becomes a Lua number, which is a double in
		// the Lua 5.1 runtime, so IDs above 2^53 cannot round-trip exactly if a script later sends
		// them back as a number.
		ulong o = LuaScript.ToLuaMethodLogic.GetRoleID();
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells Lua that exactly one value, the one just pushed, is the call's result.
		// Returning 0 would give the script nil even though a value was pushed.
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = LuaScript.ToLuaMethodLogic.GetRoleName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		uint o = LuaScript.ToLuaMethodLogic.GetLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPower(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		ulong o = LuaScript.ToLuaMethodLogic.GetPower();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGuildName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = LuaScript.ToLuaMethodLogic.GetGuildName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSumPointsStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		uint o = LuaScript.ToLuaMethodLogic.GetSumPointsStar();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleSex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		uint o = LuaScript.ToLuaMethodLogic.GetRoleSex();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeScene(IntPtr L)
	{
		// Three arguments in fixed order: a number, a boolean, a number. The stack slots are
		// 1-based, so slot 1 is the first argument the script wrote.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Lua hands over a double and the cast drops any fraction toward zero, so 7.9 arrives as
		// 7. Scripts should pass whole numbers in uint range; a negative value has no defined uint
		// result under a C# cast.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
		// Arguments are all read before this call, so a read that fails on a later slot leaves the
		// scene unchanged.
		LuaScript.ToLuaMethodLogic.ChangeScene(arg0, arg1, arg2);
		// No value is pushed, so the Lua call returns nothing; a script that assigns the result
		// gets nil.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeSceneToTankFact1(IntPtr L)
	{
		// Both numbers go through the same truncating uint cast as ChangeScene, for example 2.0
		// and 3.5 arrive as 2 and 3.
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.ChangeSceneToTankFact1(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeSceneToMinPoints(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.ChangeSceneToMinPoints(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCurSceneType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		uint o = LuaScript.ToLuaMethodLogic.GetCurSceneType();
		// A uint pushed back to Lua becomes a plain number, so scripts compare it against numbers
		// such as 1 or 2, not against any enum name.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The UI identifier is a number on the Lua side; passing a string here does not reach
		// ShowUI as text, only whatever number GetNumber makes of it.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.ShowUI(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.HideUI(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideCurrentUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no identifier; the target is whatever ToLuaMethodLogic treats as current at call
		// time, so the result depends on which UI opened last, not on anything passed from Lua.
		LuaScript.ToLuaMethodLogic.HideCurrentUI();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowPopup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.ShowPopup(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowTaskTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Task tip text is read as a string from slot 1 and passed through unchanged; numeric and
		// string arguments are not interchangeable across these wrappers, ShowTaskTipsByID below
		// takes the numeric form.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowTaskTips(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowTaskTipsByID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.ShowTaskTipsByID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowUITab(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Two numeric arguments in order: slot 1 goes to ShowUITab's first parameter and slot 2 to
		// its second; swapping them in a script swaps them here.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.ShowUITab(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsConstructingBuilding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		// The bool result is pushed as a Lua boolean, so scripts can test it directly in an if
		// without comparing to 0 or 1.
		bool o = LuaScript.ToLuaMethodLogic.IsConstructingBuilding(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBuildingLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		// The level is pushed as a Lua number; the building key in slot 1 is truncated to uint
		// first, so 4.6 queries building 4.
		uint o = LuaScript.ToLuaMethodLogic.GetBuildingLevel(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowAmethystFactory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowAmethystFactory();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowScienceCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowScienceCenter();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowArmyGroup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowArmyGroup();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowDepot1(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowDepot1();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowDeviceWorkshop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowDeviceWorkshop();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowRefitFactory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowRefitFactory();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGuideDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The guide dialog and guide point wrappers from here through HideNewbieGuidePoint all
		// take a single string key, read from slot 1.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGuideDlg(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGuideDlgDontHidePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGuideDlgDontHidePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideNewbieGuideDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.HideNewbieGuideDlg(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGuidePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGuidePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGuidePointDontHideDlg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGuidePointDontHideDlg(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideNewbieGuidePoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.HideNewbieGuidePoint(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetNewbieGuideStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The step is pushed as a number; a script can read it, and SetNewbieGuideStep takes a
		// number back in slot 1.
		uint o = LuaScript.ToLuaMethodLogic.GetNewbieGuideStep();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLvlGuideStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		uint o = LuaScript.ToLuaMethodLogic.GetRoleLvlGuideStep();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewbieGuideStep(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The new step is truncated to uint before the store, so 12.9 sets step 12.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SetNewbieGuideStep(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayFightFailAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.PlayFightFailAnimation();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayFightVictoryAnimation(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.PlayFightVictoryAnimation();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideLoading(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.HideLoading();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HidePopup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.HidePopup(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetHighlightItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The second argument is cast to int, not uint, so negative values are in range here;
		// fractions are still dropped toward zero, so -1.5 becomes -1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.SetHighlightItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuideClickBuilding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.GuideClickBuilding(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuideClickResBuilding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Argument order is string then number, the reverse of most wrappers in this class; a
		// script that passes them the other way round gets a numeric conversion of the string in
		// slot 2.
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.GuideClickResBuilding(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewbieGuidePopupAlpha(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The alpha arrives as a double and is narrowed to float, so 0.5 stays exact while values
		// with many decimal places lose precision. No range clamp happens in this wrapper.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SetNewbieGuidePopupAlpha(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnClickBuilding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.OnClickBuilding(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnClickResBuilding(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.OnClickResBuilding(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTankProduceInfoItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The index is an int, truncated from the Lua number; 0.0 and 0.9 both give index 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UILogic.UITankProduceInfoItem o = LuaScript.ToLuaMethodLogic.GetTankProduceInfoItem(arg0);
		// The returned UI item object is pushed to Lua as an object reference, letting scripts
		// call its exposed members; this wrapper does not check it before pushing.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewbieGuideSkipVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Visibility is passed as an int, not a bool, so Lua must send a number here; a Lua true
		// or false does not fit this numeric read.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SetNewbieGuideSkipVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProductionTankQueueCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The queue count is an int and is pushed as a Lua number; it can be used as a loop bound
		// with GetProductionTankItem below, which takes an int index.
		int o = LuaScript.ToLuaMethodLogic.GetProductionTankQueueCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUIIsShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		bool o = LuaScript.ToLuaMethodLogic.GetUIIsShow(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetDlgIsShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetDlgIsShow and GetPointIsShow take the same string keys as the ShowGuideDlg and
		// ShowGuidePoint wrappers, so a script can check whether a dialog or point is showing
		// before showing or hiding it.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = LuaScript.ToLuaMethodLogic.GetDlgIsShow(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPointIsShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = LuaScript.ToLuaMethodLogic.GetPointIsShow(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CurCommonUIBuildingIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The index is an int and is pushed as a Lua number.
		int o = LuaScript.ToLuaMethodLogic.CurCommonUIBuildingIndex();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideAllPopup(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.HideAllPopup();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AlreadyJoinGuild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaScript.ToLuaMethodLogic.AlreadyJoinGuild();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterGuildShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.EnterGuildShop(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterGuildCopy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.EnterGuildCopy(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterGuildScience(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.EnterGuildScience();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopFightingRandomVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.StopFightingRandomVoice();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnActivityEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		// The third argument is a string while the first two are numbers; all three must be
		// present because the count check requires exactly three.
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		LuaScript.ToLuaMethodLogic.OnActivityEvent(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PowerToFormatString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Power is a ulong in C#, but the value comes from a Lua double, so powers above 2^53 are
		// rounded before the cast and fractions are dropped; 1234567.8 becomes 1234567.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		string o = LuaScript.ToLuaMethodLogic.PowerToFormatString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddActivityItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		// Two numeric keys go in and the created activity item comes back as one Lua value;
		// scripts that keep it can pass its key to RemoveActivityItem later.
		UILogic.UIActivityItem o = LuaScript.ToLuaMethodLogic.AddActivityItem(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveActivityItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.RemoveActivityItem(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PopupShowTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.PopupShowTips(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowActivityErrorCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		LuaScript.ToLuaMethodLogic.ShowActivityErrorCode(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The atlas is looked up by the string name in slot 1 and the result is pushed as an
		// object reference.
		UIAtlas o = LuaScript.ToLuaMethodLogic.GetAtlas(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGOGrayState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must hold a Unity object; GetUnityObject is given the GameObject type and returns
		// a general object, which the cast turns into GameObject for the call.
		UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		// Slot 2 is read as a boolean and passed as SetGOGrayState's second argument.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		LuaScript.ToLuaMethodLogic.SetGOGrayState(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GoldEnough(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The gold amount uses the same double-to-ulong cast as PowerToFormatString, so fractional
		// costs are truncated before the comparison, for example 99.9 is checked as 99.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		bool o = LuaScript.ToLuaMethodLogic.GoldEnough(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGoodsInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
		LuaScript.ToLuaMethodLogic.ShowGoodsInfo(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGetPropTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGetPropTips(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FormatTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The time value is cast to long, so negative numbers keep their sign, unlike the uint and
		// ulong reads; 3661.7 is passed as 3661.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
		// The formatted string is pushed as the single result.
		string o = LuaScript.ToLuaMethodLogic.FormatTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUIVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Slot 1 names the UI as a string and slot 2 is read as a boolean; this is the
		// string-keyed counterpart of ShowUI and HideUI, which take numbers.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		LuaScript.ToLuaMethodLogic.SetUIVisible(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPopupIsShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		bool o = LuaScript.ToLuaMethodLogic.GetPopupIsShow(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetActivityIconEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		// Slot 1 is a numeric key truncated to uint and slot 2 is read as a boolean; both go to
		// SetActivityIconEffect in that order.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		LuaScript.ToLuaMethodLogic.SetActivityIconEffect(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowMinPoints(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScript.ToLuaMethodLogic.ShowMinPoints();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGroupGoodsInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowGroupGoodsInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ValToDownString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// ValToDownString and ValToUpString share one input rule: a ulong truncated from a Lua
		// double, with values above 2^53 not exact. They return the string that ToLuaMethodLogic
		// builds from it.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		string o = LuaScript.ToLuaMethodLogic.ValToDownString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ValToUpString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		string o = LuaScript.ToLuaMethodLogic.ValToUpString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetItemCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		// The count is pushed as a number; the item key in slot 1 is truncated to uint first.
		uint o = LuaScript.ToLuaMethodLogic.GetItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowFlyTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaScript.ToLuaMethodLogic.ShowFlyTips(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUpCmdSuccessRateAdd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// SetUpCmdSuccessRateAdd and SetStrengthSuccessRateAdd both narrow the Lua double to
		// float; a value such as 0.1 is already inexact as a double and stays so as a float.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SetUpCmdSuccessRateAdd(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetStrengthSuccessRateAdd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SetStrengthSuccessRateAdd(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GuideResArea(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.GuideResArea(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HaveBuildingOnClick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments and pushes one Lua boolean.
		bool o = LuaScript.ToLuaMethodLogic.HaveBuildingOnClick();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProductionTankItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The index is an int, as in GetTankProduceInfoItem; the item object is pushed back as a
		// reference.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		UILogic.UIProductionTankItem o = LuaScript.ToLuaMethodLogic.GetProductionTankItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HaveProductionTank(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = LuaScript.ToLuaMethodLogic.HaveProductionTank();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendActMessage(IntPtr L)
	{
		// Same shape as OnActivityEvent: two numbers then a string, exactly three arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		// The three values are passed in slot order with no further checks in this wrapper; any
		// validation happens in ToLuaMethodLogic.
		LuaScript.ToLuaMethodLogic.SendActMessage(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendCombineItemMsg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The item key is truncated to uint, so 1001.0 and 1001.4 both send 1001.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SendCombineItemMsg(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SendUseItemMsg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// SendUseItemMsg reads its key the same way as SendCombineItemMsg; both return nothing to
		// Lua, so a script gets no confirmation from the call itself.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		LuaScript.ToLuaMethodLogic.SendUseItemMsg(arg0);
		return 0;
	}

}
