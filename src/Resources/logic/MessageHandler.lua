-- MessageHandler: activity messages from the server (SCActivityMessage), after Logic.ActivityManager
-- has had them; no activity is written in Lua.
MessageHandler = {}

function MessageHandler.OnServerMessage(moduleID, msgID, info)
end
