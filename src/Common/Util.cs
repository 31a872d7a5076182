/*
 * Static helpers that share no state. They create GUID strings and play a named animation clip on
 * a GameObject. They query device identifiers and free storage through CallAndroidMethod, set one
 * axis of a Transform's local position, and read the server selected in the server list UI.
 */
using UnityEngine;
using UILogic;
using Config;

namespace Common
{
    public class Util
    {
        public static string GetGUID()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The literal name "null" returns null before any component is touched. Otherwise an
        /// Animation component is added if missing. The clip is loaded through ResourcesManager and
        /// registered under animationName only the first time, and any playing clip is stopped
        /// before the requested one plays.
        /// </summary>
        public static AnimationClip PlayAnimation(GameObject gameObject, string animationName)
        {
            if(animationName == "null")
            {
                return null;
            }
            Animation anim = gameObject.GetComponent<Animation>();
            if(anim == null)
            {
                anim = gameObject.AddComponent<Animation>();
            }
            AnimationClip clip = anim.GetClip(animationName);
            if(clip == null)
            {
				clip = ResourcesManager.LoadAnimationClip(animationName);
                anim.AddClip(clip, animationName);
            }
            if (anim.isPlaying)
            {
                anim.Stop();
            }
            anim.Play(animationName);

            return clip;
        }

        public static string GetIMEI()
        {
            string imei = string.Empty;
            imei = CallAndroidMethod .CallMethod<string>("GetIMEI");
            return imei;
        }

        public static string GetIMSI()
        {
            string imsi = string.Empty;
            imsi = CallAndroidMethod.CallMethod<string>("GetIMSI");
            return imsi;
        }

        public static long GetAvailableInternalMemorySize()
        {
            long mem = 0;
            mem = CallAndroidMethod.CallMethod<long>("GetAvailableInternalMemorySize");
            return mem;
        }

        public static long GetAvailableExternalMemorySize()
        {
            long mem = 0;            
            mem = CallAndroidMethod.CallMethod<long>("GetAvailableExternalMemorySize");
            return mem;
        }

        /// <summary>
        /// Picks storage by where streaming assets live: a path containing "/sdcard/" reads
        /// external free space, and any other path reads internal.
        /// </summary>
        public static long GetFreeMemorySize()
        {
            if (AppDefine.StreamingAssetsPath.Contains("/sdcard/"))
            {
                return Util.GetAvailableExternalMemorySize();
            }
            return Util.GetAvailableInternalMemorySize();
        }

        /// <summary>
        /// localPosition returns a Vector3 copy, so one axis is changed by building a new vector
        /// from the other two current components and assigning it whole.
        /// </summary>
        public static void SetWidgetX(Transform widgetTF, float x)
        {
            widgetTF.localPosition = new Vector3(x, widgetTF.localPosition.y, widgetTF.localPosition.z);
        }

        public static void SetWidgetY(Transform widgetTF, float y)
        {
            widgetTF.localPosition = new Vector3(widgetTF.localPosition.x, y, widgetTF.localPosition.z);
        }

        public static void SetWidgetZ(Transform widgetTF, float z)
        {
            widgetTF.localPosition = new Vector3(widgetTF.localPosition.x, widgetTF.localPosition.y, z);
        }

        public static uint GetServerID()
        {
            return (uint)Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
        }

        /// <summary>
        /// Maps the selected server ID to its configured entry and returns that entry's Name.
        /// </summary>
        public static string GetServerName()
        {
            int id = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
            ServerListInfo info = Singleton<ConfigManager>.Instance.ServerListConfig.GetInfo(id);
            return info.Name;
        }
    }
}
