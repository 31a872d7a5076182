/*
 * Shows a floating "+N" number that counts up from zero, then drifts and fades out. Show sets the
 * target and the start time, and Update raises the label text each frame until the target is
 * reached. When the alpha tween finishes, the item marks itself over and destroys its own
 * GameObject. MoveUp shifts an item that is still running, and AddOnFinished lets callers add more
 * callbacks to the same fade tween.
 */
using UnityEngine;

namespace UILogic
{
    public class UINumChangeItem : UIItemBase
    {
        public UISprite m_NumTypeSprite;
        public UILabel m_NumLabel;
        public TweenAlpha m_TipsTweenAlpha;
        public TweenPosition m_TipsTweener;
        /// <summary>
        /// Set once the fade has finished and the object is being destroyed; MoveUp checks it so
        /// that it does not move a dying item.
        /// </summary>
        public bool IsOver = false;

        public float m_NumChangeTime = 0.7f; //用户数值平滑改变的时间。
        public int m_MinNumChangePerSec = 10; //设定每秒数值改变最小速度。

        private int m_ShowNum;
        private float m_StartTime;
        /// <summary>
        /// True from Show until the displayed value reaches the target or the time runs out; Update
        /// does nothing while it is false.
        /// </summary>
        private bool m_IsChanging = false;

        public override void CheckWidgets()
        {
            
        }

        public override void Init()
        {
            IsOver = false;
        }

        public override void BindingEvent()
        {
            m_TipsTweenAlpha.AddOnFinished(OnFinishedAlpha);
        }

        public override void Reset()
        {
            
        }

        public void AddOnFinished(EventDelegate.Callback callback)
        {
            m_TipsTweenAlpha.AddOnFinished(callback);
        }

        /// <summary>
        /// Shifts the current position and both tween end points, so a tween that is already
        /// playing continues from the new height instead of snapping back.
        /// </summary>
        public void MoveUp(float uplength = 50f)
        {
            if (gameObject != null && IsOver == false)
            {
                Vector3 v3 = m_TipsTweener.value;
                v3.y += uplength;
                m_TipsTweener.value = v3;

                m_TipsTweener.from.y += uplength;
                m_TipsTweener.to.y += uplength;
            }
        }

        /// <summary>
        /// The atlas is replaced only when one is found for the name; otherwise the sprite name is
        /// looked up in the current atlas.
        /// </summary>
        public void SetSprite(string spriteName)
        {
            UIAtlas atlas = AllAtlas.Instance.GetAtlas(spriteName);
            if (atlas != null)
            {
                m_NumTypeSprite.atlas = atlas;
            }
            m_NumTypeSprite.spriteName = spriteName;
        }

        public void Show(int numChanged)
        {
            m_ShowNum = numChanged;

            m_StartTime = Time.time;
            m_IsChanging = true;

            // Clears the old text until the first Update writes the starting value.
            m_NumLabel.text = string.Empty;
        }

        private void OnFinishedAlpha()
        {
            IsOver = true;
            Object.Destroy(gameObject);
        }

        // Update is called once per frame
        public void Update()
        {
            if (!m_IsChanging)
                return;

            float perc = 0;
            float currTime = Time.time - m_StartTime;

            // The zero check skips the division below; a zero duration shows the full value on the
            // first frame.
            if (currTime > m_NumChangeTime || m_NumChangeTime == 0)
            {
                m_IsChanging = false;
                perc = 1;
                // Caps the time so the minimum-speed value below cannot grow past the duration.
                currTime = m_NumChangeTime;
            }
            else 
            {
                perc = currTime / m_NumChangeTime;          
                perc = perc > 1 ? 1 : perc;
                perc = perc < 0 ? 0 : perc;
            }

            int currNumChanged = (int)(m_ShowNum * perc);  
            // Keeps small targets counting at a visible rate. With target 5 at 0.35 s, the linear
            // value is (int)(5 * 0.5) = 2, but floor(0.35 * 10) = 3 is still within 5, so 3 is
            // shown.
            int minNumChanged = Mathf.FloorToInt(currTime * m_MinNumChangePerSec);  //设定数字最小变化速度。
            if (currNumChanged < minNumChanged && minNumChanged <= m_ShowNum)
            {
                currNumChanged = minNumChanged;
            }
            // A positive target shows at least 1 from the first frame, not 0. With a negative
            // target this step and the one above leave the value alone.
            if (currNumChanged < 1 && currNumChanged < m_ShowNum)
            {
                currNumChanged = 1;
            }
            if (currNumChanged == m_ShowNum)
            {
                m_IsChanging = false;
            }

            string showText = string.Empty + currNumChanged; //多于0的数需要加一个'+符号'
            // Zero and positive values get a plus sign; negative values already carry their minus
            // sign.
            if (currNumChanged >= 0)
                showText = "+" + showText;
            m_NumLabel.text = showText;
        }
    }
}
