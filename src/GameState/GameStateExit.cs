/*
 * On entering this state the game shuts down: plugins are released, the network connection is
 * closed, and the application quits.
 */
using System;
using Common;
using Network;
using Plugin;

namespace GameState
{
    public class GameStateExit : GameState
    {
        public override void Enter()
        {
            // Any exception is logged, and the remaining steps in the try block are skipped.
            try
            {
                Singleton<PluginManager>.Instance.Release();
                Singleton<NetworkClient>.Instance.DisConnect();
                UnityEngine.Application.Quit();
            }
            catch (Exception e)
            {
                Common.Output.Exception(e);
            }
        }
    }
}
