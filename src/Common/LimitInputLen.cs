/*
 * Caps an NGUI input by a weighted length against the input's characterLimit, counting characters
 * above code 255 as two and all others as one. Each change strips square brackets and mirrors the
 * value to TextLabel. Over the cap, the input reverts to the last accepted text.
 */
using UnityEngine;

namespace Common
{
    public class LimitInputLen : MonoBehaviour
    {
        private int mMaxTextLen = 0;
        public UILabel TextLabel = null;
        public UIInput TextInput = null;
        private string mPreOnChangeSaveText = string.Empty;     //保存的上一个状态的值

        void Start()
        {
            CheckWidgets();
            Init();
            BindingEvent();
        }

        void CheckWidgets()
        {//检测物件
        }

        void Init()
        {//初始化相关数据
            mMaxTextLen = TextInput.characterLimit;
        }

        void BindingEvent()
        {//绑定事件
            // A characterLimit of zero or less binds no handler, so the input is left unchecked.
            if (mMaxTextLen > 0)
            {
                EventDelegate.Add(TextInput.onChange, OnChangeText);
            }
        }

        void OnChangeText()
        {//判断字符长度
            TextInput.value = TextInput.value.Replace("[", string.Empty);
            TextInput.value = TextInput.value.Replace("]", string.Empty);
            TextLabel.text = TextInput.value;

            string content = TextInput.value;
            int len = 0;
            char[] chgChars = content.ToCharArray();
            foreach (char chgChar in chgChars)
            {
                if (chgChar > 255)
                {//双字节字符
                    len += 2;
                }
                else
                {//单字节字符
                    len += 1;
                }
            }
            // Example: limit 6 accepts "ab中文" (1+1+2+2 = 6), and typing one more letter makes 7
            // and restores "ab中文".
            if (len > mMaxTextLen)
            {
                TextInput.value = mPreOnChangeSaveText;
                TextLabel.text = mPreOnChangeSaveText;
            }

            // Stores the value only after the check, so a rejected edit never becomes the
            // fallback.
            mPreOnChangeSaveText = TextInput.value;
        }
    };
};
