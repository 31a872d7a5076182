/*
 * Keeps one UI root alive across scene loads, disconnects the network client when the application
 * quits, and sends the Escape key to either the platform's exit dialog or the in-game quit popup.
 */
using Common;
using Network;
using Plugin;
using UnityEngine;

namespace UILogic
{
    public class UIRootScript : MonoBehaviour
    {
        public GameObject RootGO;

        private static UIRootScript mInstance;
        public static UIRootScript Instance => mInstance;

        private void Start()
        {
            // Only the first script to start becomes Instance; a later one leaves it unchanged but
            // still marks its own RootGO persistent.
            if (mInstance == null)
            {
                mInstance = this;
            }
            DontDestroyOnLoad(RootGO);
        }

        public void DestroyAllUI()
        {
            Destroy(RootGO);
        }

        private void OnApplicationQuit()
        {
            NetworkClient.Instance.DisConnect();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // While the quit popup is already open, Escape does nothing, so repeated presses
                // do not reopen it.
                if (!PopupManager.Instance.IsShow(PopupType.QuitGame))
                {
                    if (PlatformProxy.Instance.ExitDlgSupported())
                        PlatformProxy.Instance.Exit();
                    else
                        PopupManager.Instance.ShowPopup(PopupType.QuitGame);
                }
            }
        }
    }
}
