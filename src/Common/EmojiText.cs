/*
 * Lays out mixed text and emoji sprites as NGUI children over a background sprite. Setting
 * EmojiText recycles the previous children, splits the text into plain runs and emoji codes, and
 * queues one 0.05 second timer. When the timer fires, labels and sprites are placed left to right
 * from the top-left. When the line width runs out, the layout wraps down by LineHeight and grows
 * the background. Afterwards AdjustGroundSprite measures the rows of children and resizes and
 * recentres the background. Labels and sprites are pooled between layouts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;

namespace Common
{
    /// <summary>
    /// One parsed segment, either a run of plain text or an emoji code, stored in order in
    /// mEmojiTextList.
    /// </summary>
    public class EmojiTextInfo
    {
        public string Text;
        public EmojiTextType Type;

        public EmojiTextInfo( string text , EmojiTextType type )
        {
            Text = text;
            Type = type;
        }
    }

    public class EmojiLabel : MonoBehaviour
    {
        public UISprite GroundSprite;
        public GameObject EmojiSpritePrefab;
        public GameObject TextLabelPrefab;

        const int cMinFontSize = 20;
        const int cMaxFontSize = 40;
        /// <summary>
        /// Matches "#" followed by exactly three digits, so "#012" is an emoji code while "#12"
        /// stays plain text.
        /// </summary>
        const string cMatchEmojiPattern = @"\#\d\d\d";

        /// <summary>
        /// FontSize and LineHeight are clamped into 20..40 in Awake.
        /// </summary>
        public int FontSize = cMinFontSize;
        public int LineHeight = cMinFontSize;

        private string mEmojiText = null;
        private bool mAlreadyAwake = false;
        private float mFontScale = 0f;                      //适应FontSize的缩放比
        private int mMaxLineWidth = 0;                      //一行最长宽度
        private int mOffsetX = 0;                           //局部坐标X(子物体从左到右，累加值)
        private int mOffsetY = 0;                           //局部坐标Y(子物体需要换行时，累加值)
        private int mCurTextWidth = 0;                      //内容文本总宽
        private int mCurTextHeight = 0;                     //内容文本总高
        private Vector3 mScaleEmojiText = Vector3.one;      //缩放富文本的大小（依据fontsize）
        /// <summary>
        /// Segments from the last parse, which the delayed creation reads.
        /// </summary>
        private List<EmojiTextInfo> mEmojiTextList = new List<EmojiTextInfo>();
        /// <summary>
        /// True while a creation timer is queued. Several EmojiText sets inside the delay therefore
        /// queue only one timer, and that timer lays out the latest segments.
        /// </summary>
        private bool mCreatePending = false;

        /// <summary>
        /// Pools of children. Reset moves the used labels and sprites into the caches and hides
        /// them, and the getters reuse cached items before instantiating new ones.
        /// </summary>
        private List<UILabel> mCachesLabelList = new List<UILabel>();
        private List<UILabel> mUsedLabelList = new List<UILabel>();
        private List<UISprite> mCachesSpriteList = new List<UISprite>();
        private List<UISprite> mUsedSpriteList = new List<UISprite>();
        public string EmojiText
        {
            get { return mEmojiText; }
            // Parsing and the pool reset happen at once, but the children and the sizes returned
            // by GetCurTextWidth and GetCurTextHeight only change when the timer fires.
            set
            {
                mEmojiText = value;
                ParseAndCreateEmojiText(value);
                NGUITools.UpdateWidgetCollider(GroundSprite.gameObject);
            }
        }

        public int GetCurTextWidth()
        {
            return mCurTextWidth;
        }

        public int GetCurTextHeight()
        {
            return mCurTextHeight;
        }

        /// <summary>
        /// Runs once, whether Unity calls it or the getters and Reset call it because a setter
        /// arrived before Awake. Example: FontSize 30 gives mFontScale 1.5 and children scaled by
        /// 1.5 in x and y. A FontSize of 20 or less clamps to 20, which gives scale 1 and unscaled
        /// children.
        /// </summary>
        private void Awake()
        {
            if (!mAlreadyAwake)
            {
                mAlreadyAwake = true;
                if (GroundSprite == null)
                {
                    GroundSprite = gameObject.GetComponent<UISprite>();
                }
                GroundSprite.pivot = UIWidget.Pivot.TopLeft;
                
                FontSize = Mathf.Clamp(FontSize, cMinFontSize, cMaxFontSize);
                LineHeight = Mathf.Clamp(LineHeight, cMinFontSize, cMaxFontSize);
                mFontScale = Convert.ToSingle(FontSize) / cMinFontSize;
                // The line width is captured only once, here. AdjustGroundSprite later changes
                // GroundSprite.width but does not change this limit.
                mMaxLineWidth = GroundSprite.width;
                if (mFontScale > 1)
                {
                    mScaleEmojiText = new Vector3(Vector3.one.x * mFontScale,
                        Vector3.one.y * mFontScale, 1);
                }
            }
        }

        /// <summary>
        /// Returns the layout offsets to the top-left, shrinks the background to one line, and
        /// recycles all children for a new parse.
        /// </summary>
        private void Reset()
        {
            if (!mAlreadyAwake)
            {
                Awake();
            }

            mOffsetX = 0;
            mOffsetY = 0;
            GroundSprite.height = LineHeight;
            mEmojiTextList.Clear();

            // Entries are taken from the front until the used list is empty. Each one is moved to
            // the cache and deactivated.
            while (mUsedLabelList.Count > 0)
            {
                UILabel label = mUsedLabelList[0];
                mUsedLabelList.Remove(label);
                mCachesLabelList.Add(label);
                label.gameObject.SetActive(false);
            }
            while (mUsedSpriteList.Count > 0)
            {
                UISprite sprite = mUsedSpriteList[0];
                mUsedSpriteList.Remove(sprite);
                mCachesSpriteList.Add(sprite);
                sprite.gameObject.SetActive(false);
            }
        }

        //文本字
        private UILabel GetTextLabel()
        {
            if (!mAlreadyAwake)
            {
                Awake();
            }

            UILabel txt;
            if (mCachesLabelList.Count > 0)
            {
                txt = mCachesLabelList[0];
                mCachesLabelList.Remove(txt);
                txt.gameObject.SetActive(true);
            }
            else
            {
                // New labels are built at the base size 20 and scaled by mScaleEmojiText. Cached
                // labels keep the scale they were created with.
                var obj = Instantiate(TextLabelPrefab) as GameObject;
                obj.transform.parent = gameObject.transform;
                obj.transform.localScale = mScaleEmojiText;
                txt = obj.GetComponent<UILabel>();
                txt.fontSize = cMinFontSize;
            }

            txt.pivot = UIWidget.Pivot.TopLeft;
            return txt;
        }

        //生成表情图片
        private UISprite GetEmojiSprite()
        {
            if (!mAlreadyAwake)
            {
                Awake();
            }

            UISprite info;
            if (mCachesSpriteList.Count > 0)
            {
                info = mCachesSpriteList[0];
                mCachesSpriteList.Remove(info);
                info.gameObject.SetActive(true);
            }
            else
            {
                var obj = Instantiate(EmojiSpritePrefab) as GameObject;
                info = obj.GetComponent<UISprite>();
                info.transform.parent = gameObject.transform;
                info.transform.localScale = mScaleEmojiText;
                // New emoji sprites start at 20 by 20 before scaling, and CreateEmoji multiplies
                // this width by mFontScale.
                info.SetDimensions(cMinFontSize, cMinFontSize);
            }

            info.pivot = UIWidget.Pivot.TopLeft;
            return info;
        }

        //解析并创建每个文本
        private void ParseAndCreateEmojiText(string text)
        {
            // Reset must run first, because ParseText only appends to mEmojiTextList.
            Reset();
            ParseText(text);
            if (!mCreatePending)
            {
                mCreatePending = true;
                // Creation is deferred by 0.05 seconds through the shared TimerManager.
                Singleton<TimerManager>.Instance.CreateTimer(DelayCreateEmojiText, 0.05f, 0f);
            }
        }

        //分开每一行顺序生成
        private void DelayCreateEmojiText(int deltaSeconds)
        {
            // The flag is cleared first, so that a later set can queue another timer.
            mCreatePending = false;
            for (int i = 0; i < mEmojiTextList.Count; ++i)
            {
                EmojiTextInfo emojiInfo = mEmojiTextList[i];
                // Segments are placed in parse order. Each one advances mOffsetX and may move
                // mOffsetY down, so the order decides the layout.
                switch (emojiInfo.Type)
                {
                    case EmojiTextType.Text:
                        CreateText(emojiInfo.Text);
                        break;
                    case EmojiTextType.Emoji:
                        CreateEmoji(emojiInfo.Text);
                        break;
                }
            }

            // 根据字符的个数,调整背景框的大小
            AdjustGroundSprite();
        }

        //分割所有数据，从mEmojiTextList逐一排列
        private void ParseText(string text)
        {
            // Null or empty text leaves the list empty, so only the reset background remains.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            int index = -1;
            int nextIndex = -1;
            string srcString;
            string result = text;
            System.Text.RegularExpressions.MatchCollection emojiResult = System.Text.RegularExpressions.Regex.Matches(result, cMatchEmojiPattern);

            if (emojiResult.Count > 0)
            {
                foreach (System.Text.RegularExpressions.Match catchItem in emojiResult)
                {//检查所有匹配项
                    string str = catchItem.Value;

                    // Matches are consumed from result in order, so the first occurrence in the
                    // remaining string is this match. Example: "hi#001yo#002" gives Text "hi",
                    // Emoji "#001", Text "yo", Emoji "#002", and no trailing segment.
                    index = result.IndexOf(str);//在每次移动后的字符串中查找到符合项的位置
                    nextIndex = index + str.Length;

                    if (index > -1)
                    {
                        srcString = result.Substring(0, index);

                        //将表情之前的所有，视为一个正常的普通文本添加
                        if (!string.IsNullOrEmpty(srcString))
                        {
                            mEmojiTextList.Add(new EmojiTextInfo(srcString, EmojiTextType.Text));
                        }
                        //将表情替换为替换的字符串
                        if (!string.IsNullOrEmpty(str))
                        {
                            mEmojiTextList.Add(new EmojiTextInfo(str, EmojiTextType.Emoji));
                        }
                        //替换后，进入下一个字的匹配
                        result = result.Substring(nextIndex);
                    }
                }

                //添加结尾的字符
                if (!string.IsNullOrEmpty(result))
                {
                    mEmojiTextList.Add(new EmojiTextInfo(result, EmojiTextType.Text));
                }
            }
            else
            {//没有满足正则表达式的，视为正常文本
                mEmojiTextList.Add(new EmojiTextInfo(result, EmojiTextType.Text));
            }
        }

        //创建正常文本
        private void CreateText(string srcText)
        {
            UILabel txt = GetTextLabel();
            // NGUIText holds static shared state, so every wrap setting is assigned right before
            // WrapText.
            NGUIText.fontSize = FontSize;
            NGUIText.finalSize = FontSize;
            NGUIText.dynamicFont = txt.trueTypeFont;
            // This is the width left on the current line. Example: a line width of 200 with 150
            // already used leaves 50 for this text.
            NGUIText.regionWidth = mMaxLineWidth - mOffsetX;   //文本的范围大小
            // The large line and height limits leave width as the only thing that drives wrapping.
            NGUIText.maxLines = 10000;                              //文本的最大行数
            NGUIText.regionHeight = 10000;                          //文本区域的高度

            string curString = string.Empty;
            string finalString = string.Empty;
            NGUIText.WrapText(srcText, out finalString, false);

            // Only the first wrapped line is placed at the current offset. The remainder is
            // handled by the recursive call below.
            int index = finalString.IndexOf("\n");
            if (index > -1)
            {//NGUI 换行符号 "\n"
                curString = finalString.Substring(0, index);
            }
            else
            {
                curString = finalString;
            }

            txt.text = curString;
            txt.transform.localPosition = new Vector3(mOffsetX, mOffsetY, 0);    //与当前父节点的坐标一致
            // The advance is the label width times mFontScale, because the label's local scale
            // enlarges its widget width.
            mOffsetX += Convert.ToInt32(txt.width * mFontScale);
            mUsedLabelList.Add(txt);

            // The remainder still begins with the line break. Removing every "\n" lets it be
            // wrapped again against the full line width, since mOffsetX is now 0.
            finalString = finalString.Remove(0, curString.Length);
            if (finalString.Length > 0)
            {
                mOffsetX = 0;
                mOffsetY -= LineHeight;
                GroundSprite.height += LineHeight;
                finalString = finalString.Replace("\n", string.Empty);
                CreateText(finalString);
            }
        }
        
        /// <summary>
        /// Linear scan of the configured sprite names. A code that is not configured is drawn as
        /// plain text by CreateEmoji.
        /// </summary>
        private bool ContainsEmoji(string text)
        {
            List<EmojiInfo> infoList = Singleton<ConfigManager>.Instance.EmojiConfig.GetInfoList();
            for (int i = 0; i < infoList.Count; ++i)
            {
                if (text == infoList[i].SpriteName)
                {
                    return true;
                }
            }
            return false;
        }

        //生成表情(表情仅分配为单行的，不支持一行拆几行显示表情同时该表情的行.)
        private void CreateEmoji(string text)
        {
            // A code that is not configured, such as a "#" number with no sprite, is laid out as
            // ordinary text.
            if (ContainsEmoji(text) == false)
            {
                CreateText(text);
                return;
            }
            UISprite sprite = GetEmojiSprite();
            sprite.spriteName = text;

            //算上新表情的宽度
            if (mMaxLineWidth < mOffsetX + sprite.width * mFontScale)
            {
                mOffsetX = 0;
                mOffsetY -= LineHeight;
                GroundSprite.height += LineHeight;
            }

            sprite.transform.localPosition = new Vector3(mOffsetX, mOffsetY, 0);
            mOffsetX += Convert.ToInt32(sprite.width * mFontScale);
			mUsedSpriteList.Add(sprite);
        }

        //根据字符的个数以及行数调整背景的大小
        private void AdjustGroundSprite()
        {
            // Groups active children that share a y position, in sibling order, into rows. It
            // takes the widest row and sums one height per row.
            mCurTextHeight = 0;
            float lastLinestWidth = 0f;                 //存储上行宽
            float width = 0f;                           //当前宽
            // MaxValue makes the first active widget always start a new row.
            float sonPosY = float.MaxValue;   //子节点Y(用来判断一下行还是下个行的坐标)

            Transform trans = transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                var widget = trans.GetChild(i).GetComponent<UIWidget>();
                if (widget != null && widget.gameObject.activeSelf)
                {
                    // A matching y continues the current row. A new y closes the previous row's
                    // width and adds the new widget's unscaled height to the total.
                    if (Mathf.Abs(sonPosY - widget.transform.localPosition.y) <= 0.0001f)
                    {
                        width += widget.width;
                    }
                    else
                    {
                        sonPosY = widget.transform.localPosition.y;
                        if (width > lastLinestWidth)
                        {
                            lastLinestWidth = width;
                        }
                        width = widget.width;
                        mCurTextHeight += widget.height;        //累加行的高度
                    }
                }
            }
            // The widest row, in unscaled widget widths, times mFontScale. Example: rows of 150
            // and 90 at scale 1.5 give 225. Row heights are summed without scaling.
            mCurTextWidth = Convert.ToInt32((lastLinestWidth < width ? width : lastLinestWidth) * mFontScale);

            //调整背景
            float adjustX = GroundSprite.transform.localPosition.x;
            // Shifts the background by half the width change so it keeps its horizontal centre.
            // Example: x 0 and width 200 with text 120 give x 40 and width 120. The integer
            // division drops odd halves.
            if (mCurTextWidth > mMaxLineWidth)
            {
                adjustX = GroundSprite.transform.localPosition.x - (mCurTextWidth - GroundSprite.width) / 2;
            }
            else if (mCurTextWidth < mMaxLineWidth)
            {
                adjustX = GroundSprite.transform.localPosition.x + (GroundSprite.width - mCurTextWidth) / 2;
            }

            GroundSprite.width = mCurTextWidth;
            Util.SetWidgetX(GroundSprite.transform, adjustX);
        }
    };
};
