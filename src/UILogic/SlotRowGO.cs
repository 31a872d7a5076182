using UnityEngine;
using Config;

namespace UILogic
{
    /// <summary>
    /// One slot-machine reel that scrolls its wrap content by a distance eased over time, so that
    /// it stops on the target symbol.
    /// </summary>
    public class SlotRowGO : MonoBehaviour
    {
        private const int cTargetTypeCount = 4;

        public UIScrollView ScrollView;
        public UIWrapContent WrapContent;

        private bool mCanStartScroll;                  // 可以开始滚动
        private AnimationCurve mOffsetCurve;           // 偏移动画曲线
        private int mTargetType;                        // 要跳到目标类型[1-4]  对应 爆炸 S A B
        private int mLastTargetType;                    // 上次滚动的目标类型 
        private float mStartScrollTime;                // 开始滚动的时间
        private float mSumScrollValue;                 // 要滚动的总距离
        private float mCurrentScrollValue;             // 当前滚动距离
        private int mMaxScrollCount = 60;               // 最大滚动次数60次，刚好转两周、

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        private void Update()
        {
            if (!mCanStartScroll)
            {
                return;
            }

            // The curve gives the total distance travelled so far; only the change since the last
            // frame is applied, so the motion does not depend on frame rate.
            float offsetValue = mOffsetCurve.Evaluate(RealTime.time - mStartScrollTime);
            float offsetDisValue = offsetValue - mCurrentScrollValue;
            mCurrentScrollValue = offsetValue;

            ScrollY(offsetDisValue);

            if (mCurrentScrollValue >= mSumScrollValue)
            {
                Reset();
            }
        }

        private void Reset()
        {
            mCurrentScrollValue = 0;
            mLastTargetType = mTargetType;
            mCanStartScroll = false;
            // Also cancels a delayed launch that has not fired yet.
            Common.Singleton<Common.TimerManager>.Instance.KillTimer(LaunchScroll);
        }

        private void ScrollY(float y)
        {
            ScrollView.MoveRelative(new Vector3(0, -y, 0));
        }

        public void BeginScroll(ESlotTargetType targetType, float delayTime = 0)
        {
            mTargetType = (int)targetType;

            if (delayTime > 0)
            {
                Common.Singleton<Common.TimerManager>.Instance.CreateTimer(LaunchScroll, delayTime, 0);
            }
            else
            {
                LaunchScroll(0);
            }
        }

        public void StopScroll()
        {
            // A reel that is not scrolling is launched first: a pending launch then gets its whole
            // distance, and a reel that already landed (last target equals target) gets whole
            // cycles only, so it stays on its symbol.
            if (!mCanStartScroll)
            {
                LaunchScroll(0);
            }
            float nextSumScrollValue = mSumScrollValue - mCurrentScrollValue;
            // Only the remainder within one full cycle of four items is scrolled, so the reel
            // lands on the same symbol it would have reached. With an item size of 100, 730
            // remaining gives 730 % 400 = 330.
            float backSumScrollValue = nextSumScrollValue % (WrapContent.itemSize * cTargetTypeCount);
            ScrollY(backSumScrollValue);
            Reset();
        }

        private void LaunchScroll(int deltaSeconds)
        {
            // Moves on from the previous target to the new one after the fixed number of steps,
            // each 100 units. For example, 60 steps from last type 2 to target 3 gives (60 + 2 +
            // 3) × 100 = 6500. This assumes items are 100 units tall.
            mSumScrollValue = (mMaxScrollCount + (cTargetTypeCount - mLastTargetType) + mTargetType) * 100f;
            SlotFormulaInfo slotInfo = ConfigManager.Instance.SlotFormulaConfig.GetInfo();
            // A two-key curve that runs from 0 to the full distance over the configured scroll
            // time.
            mOffsetCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe((float)slotInfo.SlotScrollTime, mSumScrollValue));
            mStartScrollTime = RealTime.time;
            mCanStartScroll = true;
        }
    }
}
