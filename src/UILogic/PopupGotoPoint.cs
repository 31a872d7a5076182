/*
 * Lets the player move the world map view to the guild castle or to one of several numbered
 * points. When the current scene is not the world scene, the scene-change popup is shown with the
 * target action as its callback. Otherwise the action runs directly. All point buttons share one
 * handler, which finds the clicked button's array index.
 */
using UnityEngine;
using Common;
using Config;
using Scene;

namespace UILogic
{
	public class PopupGotoPoint : PopupBase
	{
        #region Field

        public UIButton GuildCastleButton;
        public UIButton[] PointButtonArray;

        #endregion


        #region Inherit

        public override void CheckWidgets()
        {
            for (int i = 0; i < PointButtonArray.Length; ++i)
            {

            }
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            // Clicks on the full-screen backdrop go to OnClickFullScreen, which is defined outside
            // this class.
            UIEventListenerEx.Get(this.mFullScreenSprite.gameObject).onClick = OnClickFullScreen;

            UIEventListenerEx.Get(this.GuildCastleButton.gameObject).onClick = OnClickGuildCastleButton;
            for (int i = 0; i < PointButtonArray.Length; ++i)
            {
                UIEventListenerEx.Get(PointButtonArray[i].gameObject).onClick = OnClickPointButton;
            }
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        #endregion


        #region Function

        private void OnClickGuildCastleButton(GameObject go)
        {
            Hide();

            if (Scene.SceneManager.Instance.CurrSceneType != SceneType.World)
            {
                PopupManager.Instance.ChangeScenePopup.ShowChange(SceneType.World, Global.GotoGuildCastle, true);
            }
            else
            {
                Global.GotoGuildCastle();
            }
        }

        /// <summary>
        /// The point ID is the button's array index plus one, so PointButtonArray[0] gives point 1
        /// and PointButtonArray[2] gives point 3. The loop returns at the first match. A click from
        /// an object not in the array only hides the popup.
        /// </summary>
        private void OnClickPointButton(GameObject go)
        {
            Hide();

            for (int i = 0; i < PointButtonArray.Length; ++i)
            {
                UIButton pointButton = PointButtonArray[i];
                if (go == pointButton.gameObject)
                {
                    uint pointID = (uint)(i + 1);
                    if (Scene.SceneManager.Instance.CurrSceneType != SceneType.World)
                    {
                        PopupManager.Instance.ChangeScenePopup.ShowChange(SceneType.World, GotoPoint, pointID, true);
                    }
                    else
                    {
                        GotoPoint(pointID);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Switches to the main UI, looks up the point's coordinates and centres both the map-area
        /// view and the world map on them.
        /// </summary>
        private void GotoPoint(uint pointID)
        {
            UIManager.Instance.ShowUI(UIType.Main);

            ArmyWarPointInfo pointInfo = ConfigManager.Instance.ArmyWarPointConfig.GetInfo(pointID);

            MapAreaManager.Instance.ViewCoord(pointInfo.X, pointInfo.Y);
            // WorldMap takes uint coordinates, so the config values are cast here.
            Logic.WorldMap.Instance.Positioning((uint)pointInfo.X, (uint)pointInfo.Y);
        }

        #endregion

    }
}
