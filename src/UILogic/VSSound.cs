/*
 * Plays the config's vs sound through SoundManager.PlayOther with a 0 argument. The private method
 * is reached only by name, from a tween's finish target.
 */
using UnityEngine;

namespace UILogic
{
    public class VSSound : MonoBehaviour
    {
        ///VSUI配置的TweenPosition的OnFinished目标函数
        private void PlaySoundEffect()
        {
            Config.SoundInfo info = Common.Singleton<Config.ConfigManager>.Instance.SoundConfig.GetInfo();
            Common.Singleton<Common.SoundManager>.Instance.PlayOther(info.vs, 0.0f);
        }
    }
}
