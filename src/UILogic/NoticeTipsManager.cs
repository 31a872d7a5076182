/*
 * Lazily builds three tip widgets that follow buildings in the world and shows a title on them.
 * Each widget is parented under FollowTargetUIRoot and tracks a base building fetched by ID 19, 18
 * or 15. Each Show method creates its widget hidden on first use, then activates it and sets the
 * text; later calls reuse the stored instance. The activity and war-center paths return quietly
 * when their building is missing. RefreshWarCenterFirstName puts the first ranking entry's role
 * name on the war-center widget.
 */
using UnityEngine;
using Logic;
using Common;
using Config;
using Data;
using System.Collections.Generic;

namespace UILogic
{
    public class NoticeTipsManager : SingleInstance<NoticeTipsManager>
    {
        // ------ 公告界面 ------
        PopupNoticeInfo noticePanel;
        /// <summary>
        /// Instantiates the notice prefab under the follow-target root and copies the root's layer
        /// onto it so it is drawn with the rest of that root. The widget follows building 19 and
        /// stays inactive until ShowTipsTitle.
        /// </summary>
        public void NoticePanelCreate()
        {
            BaseBuilding noticeBuilding = BaseBuildingManager.Instance.GetBuilding(19u);
            GameObject noticeObj = NGUITools.AddChild(FollowTargetUIRoot.RootObject, ResourcesManager.LoadPrefab("Prefabs/UI/NoticeInfo"));
            NGUITools.SetLayer(noticeObj, FollowTargetUIRoot.RootObject.layer);
            noticePanel = noticeObj.GetComponent<PopupNoticeInfo>();
            noticePanel.Init();
            UIFollowTarget uIFollowTarget = noticeObj.AddComponent<UIFollowTarget>();
            uIFollowTarget.target = noticeBuilding.transform;
            noticeObj.SetActive(false);
        }

        public void ShowTipsTitle(string str)
        {
            // Creation happens once; after that the stored panel is reused and only its title
            // changes.
            if (noticePanel == null)
            {
                NoticePanelCreate();
            }
            noticePanel.gameObject.SetActive(true);
            noticePanel.ShowTitle(str);
        }

        // ------ 活动界面 ------
        ActivityTips activityTips;
        void ActivityPanelCreate()
        {
            BaseBuilding activityBuilding = BaseBuildingManager.Instance.GetBuilding(18u);
            if (activityBuilding == null) return;
            GameObject activityObj = NGUITools.AddChild(FollowTargetUIRoot.RootObject, ResourcesManager.LoadPrefab("Prefabs/UI/ActivityTips"));
            NGUITools.SetLayer(activityObj, FollowTargetUIRoot.RootObject.layer);
            activityTips = activityObj.GetComponent<ActivityTips>();
            activityTips.Init();
            UIFollowTarget uIFollowTarget = activityObj.AddComponent<UIFollowTarget>();
            uIFollowTarget.target = activityBuilding.transform;
            activityObj.SetActive(false);
        }

        public void ShowActivityTipsTitle(string str)
        {
            if (activityTips == null)
            {
                ActivityPanelCreate();
            }
            // Still null when building 18 does not exist, so the title is dropped instead of
            // shown.
            if (activityTips == null) return;
            activityTips.gameObject.SetActive(true);
            activityTips.ShowTitle(str);
        }

        // ------ 军情中心建筑 ------
        WarCenterBuildingUI warCenterTips;
        void WarCenterPanelCreate()
        {
            BaseBuilding activityBuilding = BaseBuildingManager.Instance.GetBuilding(15u);
            if (activityBuilding == null) return;

            // Unlike the other two widgets, this prefab path comes from the prefab config rather
            // than a fixed resource path.
            PrefabInfo uiPath = ConfigManager.Instance.PrefabConfig.GetInfo();
            GameObject warCenterObj = NGUITools.AddChild(FollowTargetUIRoot.RootObject, ResourcesManager.LoadPrefab(uiPath.warCenterBuildingUIPrefab));
            NGUITools.SetLayer(warCenterObj, FollowTargetUIRoot.RootObject.layer);
            warCenterTips = warCenterObj.GetComponent<WarCenterBuildingUI>();
            warCenterTips.Init();
            UIFollowTarget uIFollowTarget = warCenterObj.AddComponent<UIFollowTarget>();
            uIFollowTarget.target = activityBuilding.transform;
            warCenterObj.SetActive(false);
        }

        public void ShowWarCenterBuildingUI(string title)
        {
            if (warCenterTips == null)
            {
                WarCenterPanelCreate();
            }
            if (warCenterTips == null) return;
            warCenterTips.gameObject.SetActive(true);
            warCenterTips.ShowTitle(title);
        }

        public void RefreshWarCenterFirstName()
        {
            // Outside the base scene this method does nothing.
            if (Scene.SceneManager.Instance.CurrSceneType != Scene.SceneType.Base)
            {
                return;
            }

            List<PracticeRankingData> rankList = RolePracticeData.Instance.GetRankingList();
            // An empty ranking list leaves the widget as it was; otherwise the entry at index 0
            // supplies the name shown.
            if (rankList.Count > 0)
            {
                PracticeRankingData rankingData = rankList[0];
                this.ShowWarCenterBuildingUI(rankingData.RoleName);
            }
        }
    }
}
