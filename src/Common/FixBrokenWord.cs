/*
 * Loads a character list from the configs/TwoThousandChar text asset and requests those characters
 * in the label font's dynamic texture when the component starts. It then hides its own GameObject.
 * The label defaults to a UILabel on the same object.
 */
using UnityEngine;

namespace Common
{
    public class FixBrokenWord : MonoBehaviour
    {
        public UILabel TextLabel;
        private string chineseTxt = null;

        void Start()
        {
            Init();
        }

        void Init()
        {
            if (TextLabel == null)
            {
                TextLabel = this.gameObject.GetComponent<UILabel>();
            }
            
            if (chineseTxt == null)
            {
                TextAsset charText = ResourcesManager.LoadTextAsset("configs/TwoThousandChar");
                chineseTxt = charText.ToString();
            }

            FixBroken();
        }

        void FixBroken()
        {
            TextLabel.bitmapFont.dynamicFont.RequestCharactersInTexture(chineseTxt);
            UnityEngine.Texture tex = TextLabel.bitmapFont.dynamicFont.material.mainTexture;
            BitUnity.SetActiveSelf(this.gameObject, false);
        }
    };
};
