/*
 * Drives a scrollable map of point buildings with an aim marker and crosshair lines that follow
 * it. Init reads the animation timings, scales the map up to the screen height, and maps each
 * building's two clickable sprites to its array index. FillPointsInfo then pairs indices with
 * config ids and sets names, lock state and star totals. Clicking an unlocked building turns off
 * all input and glides the aim there in Update over the configured move time. When a building's
 * colour tween ends, input comes back and the sub-point view opens for the chosen id. The
 * PointsGOAry index is the key shared by both dictionaries and by the current and highest index
 * fields.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIPoints : UIBase
    {
        #region 常量
        private const int cPointsBuildingCount = 15;
        #endregion

        #region 外部变量
        public GameObject NewbieHighlightPoints;
        public GameObject NewbieClickPoints;

        // 关闭
        public UIButton CloseButton;
        public BoxCollider CloseBoxCollider;
        // ScrollView容器
        public UISprite MapSprite;
        public BoxCollider DragBoxCollider;
        public UIScrollView ScrollView;
        public UIGrid Grid;
        // 瞄准
        public UISprite AimGroundSprite;
        public TweenRotation AimTweenRotation;
        // 横竖格子
        public UISprite HStaffSprite;
        public UISprite HLineSpirte;
        public UISprite VLineSprite;

        public PointsBuildingGO[] PointsGOAry;
        #endregion

        #region 私有变量
        uint mPointsID;
        /// <summary>
        /// Index of the building last clicked; it is the aim animation's target and the key
        /// ShowCurMinPoints looks up.
        /// </summary>
        int mAimInCurPointsIndex;
        /// <summary>
        /// Index of the last unlocked building; clicks above it are ignored, and Show parks the aim
        /// there.
        /// </summary>
        int mHighestPointsIndex;
        Vector3 mAimMoveBeginPos = Vector3.zero;
        Vector3 mAimMoveEndPos = Vector3.zero;
        /// <summary>
        /// Move duration from config and time elapsed in the current move; Update interpolates by
        /// their ratio.
        /// </summary>
        float mAimMoveSumTime;
        float mAimMoveCurTime;
        /// <summary>
        /// Set when an aim move starts and cleared by the timer callback; while false, Update
        /// returns at once.
        /// </summary>
        bool mAnimationIsEnabled;
        /// <summary>
        /// Maps both the building sprite and its ground sprite to the same array index, so either
        /// click resolves to one building.
        /// </summary>
        Dictionary<GameObject, int> mPointsIndexDic = new Dictionary<GameObject, int>();
        /// <summary>
        /// Array index to config point id, in the order the config dictionary enumerated its keys.
        /// </summary>
        Dictionary<int, uint> mPointsIDDic = new Dictionary<int, uint>();
        #endregion

        #region Public
        public override void CheckWidgets()
        {
            foreach (var go in PointsGOAry)
            {

            }
        }

        /// <summary>
        /// Must run only once: FillPointsIndexDic uses Dictionary.Add, which throws on a key
        /// already present.
        /// </summary>
        public override void Init()
        {
            InitAnimationVar();
            AdaptiveWidgets();
            FillPointsIndexDic();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            foreach (var go in PointsGOAry)
            {
                // The end of a building's colour tween is what hands control back after a click,
                // in OnFinishedPointsTweenColor.
                go.PointsTweenColor.AddOnFinished(OnFinishedPointsTweenColor);
                UIEventListenerEx.Get(go.PointsSprite.gameObject).onClick = OnClickPoints;
                UIEventListenerEx.Get(go.GroundSprite.gameObject).onClick = OnClickPoints;
            }
        }

        public override void Reset()
        {
        }
        public override void RegisterEvent()
        {

        }
        public override void Show()
        {
            SetPanelActive(true);
            SetAimPos(mHighestPointsIndex);
            bool finish = RoleBaseData.Instance.NewbieGuideFinish();
            // Dragging stays off until the newbie guide is finished.
            SetWidgetDragEnabled(finish);
        }
        public override void Hide()
        {
            SetPanelActive(false);
        }
        #endregion

        #region btn事件
        void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        void OnClickPoints(GameObject go)
        {
            // Only building and ground sprites are bound to this handler, and each is a key in the
            // index map.
            mAimInCurPointsIndex = mPointsIndexDic[go];
            // Buildings above the highest unlocked index are ignored; SetPointsUnlockState also
            // disables their colliders.
            if (mAimInCurPointsIndex > mHighestPointsIndex)
            {
                return;
            }

            SoundManager.Instance.PlayChangeSceneVoice();

            // All colliders go off during the move so no second click, drag or close can
            // interrupt; OnFinishedPointsTweenColor turns them back on.
            SetAllEventEnabled(false);
            SetAimAnimation();
        }

        /// <summary>
        /// Runs when a building's colour tween ends; it restores input and opens the sub-point view
        /// for the clicked index.
        /// </summary>
        void OnFinishedPointsTweenColor()
        {
            SetAllEventEnabled(true);

            ShowCurMinPoints();
        }

        /// <summary>
        /// Timer callback scheduled by SetAimAnimation after mAimMoveSumTime; clearing the flag
        /// stops Update from moving the aim.
        /// </summary>
        void OnFinishedAimPosition(int deltaSeconds)
        {
            mAnimationIsEnabled = false;
        }

        void SetAllEventEnabled(bool enabled)
        {
            CloseBoxCollider.enabled = enabled;
            DragBoxCollider.enabled = enabled;
            foreach (var go in PointsGOAry)
            {
                go.PointsBoxCollider.enabled = enabled;
                go.GroundBoxCollider.enabled = enabled;
            }
        }
        #endregion

        #region Animation & Adaptive
        void InitAnimationVar()
        {
            PointsAnimationInfo info = ConfigManager.Instance.PointsAnimationConfig.GetInfo();
            // Both durations come from config; the move time also serves as the timer delay in
            // SetAimAnimation.
            AimTweenRotation.duration = (float)info.rotationTime;
            mAimMoveSumTime = (float)info.moveTime;
        }

        void AdaptiveWidgets()
        {
            int mapHeight = MapSprite.height;
            // Factor that makes the map fill the full-screen sprite's height; for example, a 720
            // screen over a 640 map gives 1.125.
            float ratioHeight = System.Convert.ToSingle(mFullScreenSprite.height) / mapHeight;

            // 如果放大容器比窗口大
            if (ratioHeight > 1f)
            {
                // 容器
                int mapWidth = System.Convert.ToInt32(MapSprite.width * ratioHeight);
                // This block only enlarges: when the map is already at least as tall as the
                // screen, nothing in it changes. Width and height scale by the same ratio, so
                // 1280x640 at 1.125 becomes 1440x720.
                int newMapHeight = System.Convert.ToInt32(mapHeight * ratioHeight);
                MapSprite.SetDimensions(mapWidth, newMapHeight);
                // 格子
                Grid.cellWidth = MapSprite.width;
                // Each grid cell matches the scaled map size.
                Grid.cellHeight = MapSprite.height;

                // 横参考线
                int HLineSpirteHeight = System.Convert.ToInt32(HLineSpirte.height * ratioHeight);
                // The horizontal line spans the new map width, and its height scales by the ratio.
                HLineSpirte.SetDimensions(MapSprite.width, HLineSpirteHeight);
                // 竖参考线
                int VLineSpirteHeight = System.Convert.ToInt32(VLineSprite.height * ratioHeight);
                // The vertical line gets the map height as its first dimension, and its second
                // dimension scales by the ratio.
                VLineSprite.SetDimensions(MapSprite.height, VLineSpirteHeight);
                // 所有建筑物
                for (int index = 0; index < MapSprite.transform.childCount; ++index)
                {
                    // Every child of the map moves by the same ratio, so buildings keep their
                    // place on the enlarged map; z is left unchanged.
                    Transform trans = MapSprite.transform.GetChild(index);
                    float posX = trans.localPosition.x * ratioHeight;
                    float posY = trans.localPosition.y * ratioHeight;
                    float posZ = trans.localPosition.z;
                    trans.localPosition = new Vector3(posX, posY, posZ);
                }
                // The scroll returns to its start after the resize.
                ScrollView.horizontalScrollBar.value = 0;
            }

            // 格子
            HStaffSprite.SetDimensions(HStaffSprite.width, mFullScreenSprite.width);
            // This runs for any ratio, so with a ratio below 1 the staff's y position is scaled
            // toward zero.
            float staffPosY = HStaffSprite.transform.localPosition.y * ratioHeight;
            HStaffSprite.transform.localPosition = new Vector3(0f, staffPosY, HStaffSprite.transform.localPosition.z);
        }
        #endregion

        #region Fill
        void FillPointsIndexDic()
        {
            int index = 0;
            foreach (var go in PointsGOAry)
            {
                // Both sprites share the building's index; Add throws if a sprite is already
                // present.
                mPointsIndexDic.Add(go.PointsSprite.gameObject, index);
                mPointsIndexDic.Add(go.GroundSprite.gameObject, index);
                ++index;
            }
        }

        public void FillPointsInfo()
        {
            FillPointsIDDic();
            FillUnlockInfo();
            FillSumStar();
        }

        void FillPointsIDDic()
        {
            Dictionary<uint, PointsInfo> pointsInfo = ConfigManager.Instance.PointsConfig.GetInfoDict();
            string log = string.Format("UIPoints.FillPointsIDDic(), pointsInfo.Count={0} > mPointsIndexDic.Count={1}", pointsInfo.Count, mPointsIndexDic.Count);
            // The assert compares config points with index-map entries, and the index map holds
            // two entries per building; with 15 buildings the bound is 30, not 15.
            Common.Output.Assert((pointsInfo.Count <= mPointsIndexDic.Count), log);

            int index = 0;
            foreach (uint id in pointsInfo.Keys)
            {
                // Indices follow the dictionary's enumeration order; Dictionary does not promise
                // that this matches ascending id order.
                mPointsIDDic.Add(index++, id);
            }
        }

        void SetAimPos(int index)
        {
            PointsBuildingGO go = PointsGOAry[index];
            // The aim target is the ground sprite's local position plus the PosSprite's local
            // offset; the crosshair lines move to share its y and x.
            float posX = go.GroundSprite.transform.localPosition.x + go.PosSprite.transform.localPosition.x;
            float posY = go.GroundSprite.transform.localPosition.y + go.PosSprite.transform.localPosition.y;
            float posZ = AimGroundSprite.transform.localPosition.z;
            AimGroundSprite.transform.localPosition = new Vector3(posX, posY, posZ);
            HLineSpirte.transform.localPosition = new Vector3(0f, posY, HLineSpirte.transform.localPosition.z);
            VLineSprite.transform.localPosition = new Vector3(posX, 0f, VLineSprite.transform.localPosition.z);
        }

        void FillUnlockInfo()
        {
            int unlockPointsCount = (int)RoleCheckpointData.Instance.UnlockPointsCount;
            var log = string.Format("UIPoints.FillUnlockInfo(), unlockPointsCount={0} > PointsBuildingGOAry.Length={1}", unlockPointsCount, PointsGOAry.Length);
            Common.Output.Assert(unlockPointsCount <= PointsGOAry.Length, log);

            for (int index = 0; index < PointsGOAry.Length; ++index)
            {
                PointsBuildingGO go = PointsGOAry[index];
                // Each building needs a config id at its index; indexing mPointsIDDic throws
                // KeyNotFoundException if there is none.
                go.NameLabel.text = ConfigManager.Instance.PointsConfig.GetInfo(mPointsIDDic[index]).Name;
                // The first unlockPointsCount buildings are unlocked; a count of 3 unlocks indices
                // 0 to 2.
                SetPointsUnlockState(go, (index < unlockPointsCount));

                // The last unlocked index becomes the highest point, and the aim starts there;
                // with a count of 0 no index matches, and both keep their previous values.
                if (index == (unlockPointsCount - 1))
                {
                    mHighestPointsIndex = index;
                    SetAimPos(index);
                }
            }
        }

        void SetPointsUnlockState(PointsBuildingGO go, bool unlock)
        {
            // Locked buildings lose their colliders and tweens, hide the star label and show the
            // lock sprite; unlocking reverses each of these.
            go.GroundBoxCollider.enabled = unlock;
            go.GroundPlayTween.enabled = unlock;
            go.PointsBoxCollider.enabled = unlock;
            go.PointsPlayTween.enabled = unlock;
            go.SumStarLabel.gameObject.SetActive(unlock);
            go.LockSprite.gameObject.SetActive(!unlock);
            if (unlock)
            {
                // The sprite names stay the same, and only the atlas switches between the normal
                // and gray versions.
                go.GroundSprite.atlas = AllAtlas.Instance.GetAtlas(go.GroundSprite.spriteName);
                go.PointsSprite.atlas = AllAtlas.Instance.GetAtlas(go.PointsSprite.spriteName);
            }
            else
            {
                go.GroundSprite.atlas = AllAtlas.Instance.GetGrayAtlas(go.GroundSprite.spriteName);
                go.PointsSprite.atlas = AllAtlas.Instance.GetGrayAtlas(go.PointsSprite.spriteName);
            }
        }

        void FillSumStar()
        {
            // Only points that have checkpoint data get their star label updated.
            Dictionary<uint, List<CheckpointData>> checkpointDic = RoleCheckpointData.Instance.GetCheckpointDataDic();
            foreach (uint pointID in checkpointDic.Keys)
            {
                SetPointsSumStar(pointID);
            }
        }

        /// <summary>
        /// Records the aim's current position as the start and the clicked building's point as the
        /// end, resets the elapsed time, and schedules OnFinishedAimPosition after the move time;
        /// Update does the per-frame motion.
        /// </summary>
        void SetAimAnimation()
        {
            mAimMoveBeginPos = AimGroundSprite.transform.localPosition;
            PointsBuildingGO go = PointsGOAry[mAimInCurPointsIndex];
            float posX = go.GroundSprite.transform.localPosition.x + go.PosSprite.transform.localPosition.x;
            float posY = go.GroundSprite.transform.localPosition.y + go.PosSprite.transform.localPosition.y;
            float posZ = AimGroundSprite.transform.localPosition.z;
            mAimMoveEndPos = new Vector3(posX, posY, posZ);

            mAnimationIsEnabled = true;
            mAimMoveCurTime = 0f;
            TimerManager.Instance.CreateTimer(OnFinishedAimPosition, mAimMoveSumTime, 0);
        }

        void Update()
        {
            if (!mAnimationIsEnabled)
            {
                return;
            }

            mAimMoveCurTime += Time.deltaTime;
            // Before the duration ends, the aim is lerped by elapsed over total, so 0.3s of 0.6s
            // puts it halfway. After that it is set to the end position each frame until the timer
            // clears the flag.
            if (mAimMoveCurTime < mAimMoveSumTime)
            {
                float ratio = mAimMoveCurTime / mAimMoveSumTime;
                if (ratio > 1f)
                {
                    ratio = 1f;
                }
                AimGroundSprite.transform.localPosition = Vector3.Lerp(mAimMoveBeginPos, mAimMoveEndPos, ratio);
                HLineSpirte.transform.localPosition = new Vector3(0f, AimGroundSprite.transform.localPosition.y, HLineSpirte.transform.localPosition.z);
                VLineSprite.transform.localPosition = new Vector3(AimGroundSprite.transform.localPosition.x, 0f, VLineSprite.transform.localPosition.z);
            }
            else
            {
                AimGroundSprite.transform.localPosition = mAimMoveEndPos;
                HLineSpirte.transform.localPosition = new Vector3(0f, mAimMoveEndPos.y, HLineSpirte.transform.localPosition.z);
                VLineSprite.transform.localPosition = new Vector3(mAimMoveEndPos.x, 0f, VLineSprite.transform.localPosition.z);
            }
        }

        /// <summary>
        /// 设置关卡三星记录
        /// </summary>
        /// <param name="pointsID"></param>
        public void SetPointsSumStar(uint pointsID)
        {
            PointsInfo info = ConfigManager.Instance.PointsConfig.GetInfo(pointsID);
            // Linear search of the index-to-id pairs for the building showing this point; an
            // unknown id is reported through Output.Error, and nothing changes.
            foreach (var item in mPointsIDDic)
            {
                if (item.Value == pointsID)
                {
                    int index = item.Key;
                    // The label reads owned stars over the config star count, for example 5/9.
                    PointsGOAry[index].SumStarLabel.text = string.Format("{0}/{1}", RoleCheckpointData.Instance.GetPointsOwnStar(pointsID), info.StarNumber);
                    return;
                }
            }

            Output.Error(string.Format("UIMinPoints.SetPointsSumStar(), pointsID={0} is error", pointsID));
        }

        /// <summary>
        /// Unlocks the building for a newly opened point, moves the aim there and makes it the
        /// highest clickable index; an unknown id only logs an error.
        /// </summary>
        public void UnlockNewPoints(uint pointsID)
        {
            foreach (var item in mPointsIDDic)
            {
                if (item.Value == pointsID)
                {
                    int index = item.Key;
                    SetPointsUnlockState(PointsGOAry[index], true);
                    SetAimPos(index);
                    mHighestPointsIndex = index;
                    return;
                }
            }

            Output.Error(string.Format("UIMinPoints.UnlockNewPoints(), pointsID={0} is error", pointsID));
        }

        public void ShowCurMinPoints()
        {
            uint pointsID;
            // TryGetValue covers an index with no config id; in that case the view does not open.
            if (mPointsIDDic.TryGetValue(mAimInCurPointsIndex, out pointsID))
            {
                mPointsID = pointsID;
                UIManager.Instance.MinPointsUI.ShowMinPoints(mPointsID);
            }
        }
        #endregion

        #region 新手引导
        public void SetWidgetDragEnabled(bool enabled)
        {
            foreach (var pointsGo in PointsGOAry)
            {
                // Each building applies the drag setting to its own widgets.
                pointsGo.SetWidgetDragEnabled(enabled);
            }
        }
        #endregion
    }
}
