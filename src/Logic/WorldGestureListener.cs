/*
 * Turns EasyTouch gestures on the world map into camera moves and clicks. Handlers are hooked in
 * OnEnable and unhooked in both OnDisable and OnDestroy, which also switch EasyTouch's NGUI
 * filtering back off. A tap casts a ray from Camera.main into the colliders. A swipe projects the
 * previous and current finger positions onto the map plane and passes their difference to the
 * WorldCameraController set by AttachCameraController. Until that controller is attached, taps and
 * swipes do nothing. Follow-target panels are hidden while a swipe moves and shown again when it
 * ends.
 */
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// World map gestures (EasyTouch): a one-finger swipe slides the camera over the map plane
    /// (z = 0), a tap opens what lies under it: a world building, else the ground cell.
    /// </summary>
    public class WorldGestureListener : MonoBehaviour
    {
        /// <summary>
        /// Stays null until AttachCameraController is called, and OnTap and OnSwipe return early
        /// while it is null.
        /// </summary>
        private WorldCameraController m_cameraController = null;

        /// <summary>
        /// Set up again on every OnEnable, with normal +Z and passing through the origin.
        /// </summary>
        private Plane m_raycastPlane;	//地图所在的平面

        void OnEnable()
        {
            EasyTouch.On_SimpleTap += OnTap;                        //简单点击
            EasyTouch.On_Swipe += OnSwipe;                          //滑动
            EasyTouch.On_SwipeEnd += OnSwipeEnd;                    //滑动结束

            // Map plane z = 0; swipe points are projected onto it so the map stays under the
            // finger.
            m_raycastPlane = new Plane(new Vector3(0.0f, 0.0f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f));

            // If no camera renders the NGUI layer, EasyTouch's NGUI filtering is left as it was.
            FiltrateNGUI();
        }

        void OnDisable()
        {
            // Both OnDisable and OnDestroy unhook, and removing a handler that is no longer
            // attached has no effect on a C# event.
            UnsubscribeEvent();
        }

        void OnDestroy()
        {
            UnsubscribeEvent();
        }

        //屏蔽UI
        private void FiltrateNGUI()
        {
            Camera guiCam = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("NGUI"));
            if (guiCam != null)
            {
                // The Contains check keeps a repeated enable from adding the same camera twice.
                EasyTouch.instance.enabledNGuiMode = true;
                if (!EasyTouch.instance.nGUICameras.Contains(guiCam))
                {
                    EasyTouch.instance.nGUICameras.Add(guiCam);
                }
                // The mask has only the NGUI layer's bit set, bit n for layer n.
                EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("NGUI");
            }
        }

        //卸载手势事件
        private void UnsubscribeEvent()
        {
            EasyTouch.On_SimpleTap -= OnTap;
            EasyTouch.On_Swipe -= OnSwipe;
            EasyTouch.On_SwipeEnd -= OnSwipeEnd;

            // Filtering is reset to off with an empty camera list and a zero mask, so the next
            // OnEnable rebuilds it from scratch.
            EasyTouch.instance.enabledNGuiMode = false;
            EasyTouch.instance.nGUILayers = 0;
            EasyTouch.instance.nGUICameras.Clear();
        }

        //框架会调用
        public void AttachCameraController(WorldCameraController cameraController)
        {
            m_cameraController = cameraController;
        }

        //点击地图
        void OnTap(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            Vector3 touchPoint = new Vector3(gesture.position.x, gesture.position.y, 0);
            Ray ray = Camera.main.ScreenPointToRay(touchPoint);

            RaycastHit hitInfo = new RaycastHit();
            // A tap that hits no collider does nothing.
            if (!Physics.Raycast(ray, out hitInfo)) return;

            GameObject pickObject = hitInfo.collider.gameObject;
            // 世界建筑
            WorldBuilding building = pickObject.GetComponentInParent<WorldBuilding>();
            // Buildings are checked first, and a building that cannot be clicked still consumes
            // the tap, so the ground under it is not opened.
            if (building != null)
            {
                if (building.CanClick)
                {
                    building.OnClick();
                }
                return;
            }

            // 空地
            WorldGroundSprite ground = pickObject.GetComponentInParent<WorldGroundSprite>();
            if (ground != null && ground.CanClick)
            {
                // The ground receives the world-space hit point, not the screen position.
                ground.OnClick(hitInfo.point);
            }
        }

        //滑动摄像机
        void OnSwipe(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            // Two fingers are no map slide.
            if (Input.touchCount >= 2) return;

            // The previous finger position is the current position minus this frame's delta, for
            // example (500, 300) minus (10, -4) gives (490, 304).
            Vector3 lastTouchPoint = new Vector3(gesture.position.x - gesture.deltaPosition.x, gesture.position.y - gesture.deltaPosition.y, 0);
            Vector3 currentTouchPoint = new Vector3(gesture.position.x, gesture.position.y, 0);

            Ray startRay = Camera.main.ScreenPointToRay(lastTouchPoint);
            Ray currentRay = Camera.main.ScreenPointToRay(currentTouchPoint);
            float startDistance = 0f;
            float currentDistance = 0f;
            // Both rays must meet the plane, and if either one misses (parallel to it or pointing
            // away), this frame produces no move.
            if (m_raycastPlane.Raycast(startRay, out startDistance) && m_raycastPlane.Raycast(currentRay, out currentDistance))
            {
                // The camera moves opposite to the drag so the map follows the finger.
                Vector3 moveVector = startRay.GetPoint(startDistance) - currentRay.GetPoint(currentDistance);
                // Worked example: the finger drags from world x 100 to 130, moveVector x is -30,
                // the look-at point moves 30 units left, and the map appears to follow the finger.
                moveVector.z = 0;
                m_cameraController.Move(moveVector);
            }

            // This runs even when no move was made, but not on two-finger frames, which return
            // earlier.
            FollowTargetUIRoot.OpenOrClosePanel(false);
        }

        //滑动结束
        void OnSwipeEnd(Gesture gesture)
        {
            // Runs once the swipe ends and undoes the hiding done on every swipe frame.
            FollowTargetUIRoot.OpenOrClosePanel(true);
        }
    }
}
