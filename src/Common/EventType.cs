/*
 * String names for analytics events. Upload.Init sends GAME_START through Upload.EventAnalytics.
 * Any of these names can be passed as that method's typeId, and it is posted as the TypeId form
 * field. Most names come in Start/End pairs around one phase of launch or login.
 */
using System;
using UnityEngine;

namespace Common
{
    public class EventType
    {
        public static String GAME_START = "GameStart";

        public static String UPDATE_START = "UpdateStart";
        public static String UPDATE_END = "UpdateEnd";

        public static String LOAD_START = "LoadStart";
        public static String LOAD_END = "LoadEnd";

        public static String SDK_INIT_START = "SDKInitStart";
        public static String SDK_INIT_END = "SDKInitEnd";
        public static String LOGIN_START = "LoginStart";
        public static String LOGIN_END = "LoginEnd";

        public static String ENTER_GAME_START = "EnterGameStart";
        public static String ENTER_GAME_END = "EnterGameEnd";

        public static String CREATE_ROLE_START = "CreateRoleStart";
        public static String CREATE_ROLE_END = "CreateRoleEnd";

        public static String BEGIN_NEWBIE_GUIDE = "BeginNewbieGuide";
        public static String SKIP_NEWBIE_GUIDE = "SkipNewbieGuide";
        public static String ENTER_WORLD = "EnterWorld";
    }
}
