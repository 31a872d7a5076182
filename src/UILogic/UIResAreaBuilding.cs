/*
 * Holds a resource building's name, level and progress bar widgets. FollowTarget adds a
 * UIFollowTarget to each of the three objects, aimed at the given transform; each call adds a new
 * component. ResetUI hides all three objects.
 */
using UnityEngine;

namespace UILogic
{
    public class UIResAreaBuilding : MonoBehaviour
    {
        public GameObject NameObject;
        public GameObject LevelObject;
        public GameObject ProgressbarObject;

        public UILabel NameLabel;
        public UILabel LevelLabel;
        public UISlider ProgressbarSlider;

        private void Start()
        { }

        public void FollowTarget(Transform parentTransform)
        {
            NameObject.AddComponent<UIFollowTarget>().target = parentTransform;
            LevelObject.AddComponent<UIFollowTarget>().target = parentTransform;
            ProgressbarObject.AddComponent<UIFollowTarget>().target = parentTransform;
        }

        public void ResetUI()
        {
            Common.BitUnity.SetActiveSelf(NameObject, false);
            Common.BitUnity.SetActiveSelf(LevelObject, false);
            Common.BitUnity.SetActiveSelf(ProgressbarObject, false);
        }
    }
}
