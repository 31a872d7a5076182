/*
 * Plays one of three star sounds: each private method reads the sound config at call time and
 * hands its star1, star2 or star3 entry to SoundManager.PlayOther.
 */
using UnityEngine;
using Config;
using Common;


namespace UILogic
{
    public class StarSound : MonoBehaviour
    {
        private void PlayStar1Sound()
        {
            SoundInfo info = ConfigManager.Instance.SoundConfig.GetInfo();
            SoundManager.Instance.PlayOther(info.star1);
        }

        private void PlayStar2Sound()
        {
            SoundInfo info = ConfigManager.Instance.SoundConfig.GetInfo();
            SoundManager.Instance.PlayOther(info.star2);
        }

        private void PlayStar3Sound()
        {
            SoundInfo info = ConfigManager.Instance.SoundConfig.GetInfo();
            SoundManager.Instance.PlayOther(info.star3);
        }
    }
}
