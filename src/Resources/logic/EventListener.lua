-- EventListener: game events C# reports to Lua (CallLuaMethod); nothing in Lua waits on them.
EventListener = {}

function EventListener.CmdCenterLvlUp()
end

function EventListener.RoleLvlUp()
end

function EventListener.TankFact1UpSuccess()
end

function EventListener.RoleItemChange(id, count)
end
