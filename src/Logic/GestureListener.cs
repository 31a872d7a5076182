/*
 * Turns EasyTouch gestures into camera moves and selections. OnEnable subscribes to the gesture
 * events and registers the NGUI camera so touches on UI are filtered out; OnDisable and OnDestroy
 * undo both. Taps raycast into the scene and dispatch by tag. Swipes project the previous and
 * current touch points onto the y = 0 plane and move the camera by their difference; when a swipe
 * ends, Update keeps replaying the last gesture with a shrinking delta to give inertia. Swipe and
 * inertia share m_gesture, scrollSpeed and autoScroll. Nothing moves until AttachCameraController
 * is called.
 */
using UILogic;
using UnityEngine;

namespace Logic
{
    public class GestureListener : MonoBehaviour
    {
        private CameraController m_cameraController = null;

        /// <summary>
        /// False while two fingers are down, so pinch zoom does not also drag the camera.
        /// </summary>
        private bool m_isMoveCamera = false;
        private Vector3 m_lastTouchPoint;

        /// <summary>
        /// Horizontal ground plane through the origin, built in OnEnable; screen points are
        /// projected onto it.
        /// </summary>
        private Plane m_raycastPlane;	//需要射线相交（raycast）的平面

        private float width = 1280f;

        private float height = 768f;

        private float scale = 1f;
        /// <summary>
        /// Grows while dragging and runs down during inertia, so it bounds how long the inertia
        /// lasts.
        /// </summary>
        private float scrollSpeed;

        /// <summary>
        /// The last swipe gesture; it gives the next swipe its start point and drives the inertia.
        /// </summary>
        private Gesture m_gesture;
        private bool autoScroll;
        private float autoValue;

        // Use this for initialization
        void OnEnable()
        {
            EasyTouch.On_SimpleTap += OnTap;                        //简单点击

            EasyTouch.On_Swipe += OnSwipe;                          //滑动
            EasyTouch.On_SwipeEnd += OnSwipeEnd;                    //滑动结束

            EasyTouch.On_TouchStart2Fingers += OnTouchStart2Fingers;//双指触摸开始
            EasyTouch.On_Cancel2Fingers += OnCancel2Fingers;        //双指取消
            EasyTouch.On_PinchIn += OnPinchIn;                      //捏合开始
            EasyTouch.On_PinchOut += OnPinchOut;                    //捏合开始

            m_isMoveCamera = true;
            m_raycastPlane = new Plane(new Vector3(0.0f, 1.0f, 0.0f), new Vector3(0.0f, 0.0f, 0.0f));

            FiltrateNGUI();
        }

        //设置响应范围
        private void SetMoveScale()
        {
            float widthData = (float)Screen.width;
            float heightData = (float)Screen.height;

            float widthScale = widthData / (width * 1f);
            float heightScale = heightData / (height * 1f);
            float areaScale = widthScale * heightScale;

            // Geometric mean of the two axis ratios against 1280 by 768. For example, a 2560 by
            // 1536 screen gives ratios of 2 and 2, an area of 4 and a scale of 2.
            scale = Mathf.Sqrt(areaScale);
        }


        void OnDisable()
        {
            // This runs in both OnDisable and OnDestroy. Removing a delegate that is already gone
            // does nothing, so the second pass is harmless.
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
                EasyTouch.instance.enabledNGuiMode = true;
                // The check stops the same camera from being added again each time the component
                // is re-enabled.
                if (!EasyTouch.instance.nGUICameras.Contains(guiCam))
                {
                    EasyTouch.instance.nGUICameras.Add(guiCam);
                }
                EasyTouch.instance.nGUILayers = 1 << LayerMask.NameToLayer("NGUI");
            }
        }

        //卸载手势事件
        private void UnsubscribeEvent()
        {
            EasyTouch.On_SimpleTap -= OnTap;

            EasyTouch.On_Swipe -= OnSwipe;
            EasyTouch.On_SwipeEnd -= OnSwipeEnd;

            EasyTouch.On_TouchStart2Fingers -= OnTouchStart2Fingers;
            EasyTouch.On_Cancel2Fingers -= OnCancel2Fingers;
            EasyTouch.On_PinchIn -= OnPinchIn;
            EasyTouch.On_PinchOut -= OnPinchOut;

            // These are shared EasyTouch settings, so disabling this listener also turns UI
            // filtering off for every other listener.
            EasyTouch.instance.enabledNGuiMode = false;
            EasyTouch.instance.nGUILayers = 0; //对应层的被挡事件（NGUI的UI元素）
            EasyTouch.instance.nGUICameras.Clear();

            m_isMoveCamera = false;
        }

        //框架会调用
        public void AttachCameraController(CameraController cameraController)
        {
            m_cameraController = cameraController;
        }

        //点击物体
        void OnTap(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            Vector3 touchPoint = new Vector3(gesture.position.x, gesture.position.y, 0);
            // Uses Camera.main, not the controller, to cast the tap ray; a miss does nothing.
            Ray ray = Camera.main.ScreenPointToRay(touchPoint);

            RaycastHit hitInfo = new RaycastHit();
            //点击到的tank
            if (!Physics.Raycast(ray, out hitInfo)) return;

            GameObject pickObject = hitInfo.collider.gameObject;
            if (pickObject.tag == "BaseBuilding")
            {
                // Only the base building path hides the follow-UI panel before opening its screen.
                FollowTargetUIRoot.OpenOrClosePanel(false);

                ClickBaseBuilding(pickObject);//此时等于打开了某个建筑的升级界面
            }
            else if (pickObject.tag == "ResAreaBuilding")
            {
                ClickResAreaBuilding(pickObject);
            }
            else if (pickObject.tag == "Tank")
            {
                ClickTank(pickObject);
            }
        }

        //滑动摄像机
        void OnSwipe(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            // A swipe is ignored only in two-finger mode with two or more touches.
            if (!m_isMoveCamera && Input.touchCount >= 2) return;

            // A new swipe during inertia drops the saved gesture, so it starts from its own delta
            // instead of an old position.
            if (autoScroll)
            {
                m_gesture = null;
                autoScroll = false;
            }

            // Adds frame time until it passes 0.8, so longer drags give longer inertia.
            if (scrollSpeed < 0.8f)
                scrollSpeed += Time.deltaTime;

            // The first frame of a drag takes its start as position minus delta; later frames
            // start where the previous gesture ended.
            if (m_gesture == null)
            {
                m_lastTouchPoint.x = gesture.position.x - gesture.deltaPosition.x;
                m_lastTouchPoint.y = gesture.position.y - gesture.deltaPosition.y;
            }
            else
            {
                m_lastTouchPoint.x = m_gesture.position.x;
                m_lastTouchPoint.y = m_gesture.position.y;
            }

            Ray startRay = Camera.main.ScreenPointToRay(m_lastTouchPoint);

            m_lastTouchPoint.x = gesture.position.x;
            m_lastTouchPoint.y = gesture.position.y;
            float startContinueDistance = 0f;
            bool isStartRaycast = m_raycastPlane.Raycast(startRay, out startContinueDistance);

            Ray currentRay = Camera.main.ScreenPointToRay(m_lastTouchPoint);
            float enContinueDistance = 0f;
            bool isEndRaycast = m_raycastPlane.Raycast(currentRay, out enContinueDistance);

            if (isStartRaycast)
            {
                if (isEndRaycast)
                {
                    Vector3 lastTouchPoint = startRay.GetPoint(startContinueDistance);
                    Vector3 currentTouchPoint = currentRay.GetPoint(enContinueDistance);

                    // The old ground point minus the new one moves the camera opposite the finger,
                    // so the spot under the finger stays under it. Zeroing y keeps the camera
                    // height. If either ray misses the plane, nothing moves.
                    Vector3 moveVector = lastTouchPoint - currentTouchPoint;
                    moveVector.y = 0;
                    m_cameraController.Move(moveVector);
                }
            }

            m_gesture = gesture;
            FollowTargetUIRoot.OpenOrClosePanel(false);
        }

        //滑动结束
        void OnSwipeEnd(Gesture gesture)
        {
            //开始惯性滑动
            autoScroll = true;
            // Even a very short drag gets at least 0.5 seconds of inertia.
            autoValue = 0;
            if (scrollSpeed < 0.5f)
            {
                scrollSpeed = 0.5f;
            }
        }

        void Update()
        {
            if (autoScroll)
            {
                AutoMove();
            }
        }

        void AutoMove()
        {
            if (scrollSpeed > 0)
            {
                if (m_gesture == null)
                {
                    autoScroll = false;
                    FollowTargetUIRoot.OpenOrClosePanel(true);
                    return;
                }

                autoValue += Time.deltaTime;
                // scrollSpeed falls by frame time, so it acts as the remaining inertia time;
                // starting from 0.5 at 60 fps it lasts about 30 frames.
                scrollSpeed -= Time.deltaTime;


                // Replays the last gesture: the same screen delta is projected and applied each
                // frame.
                m_lastTouchPoint.x = m_gesture.position.x - m_gesture.deltaPosition.x;
                m_lastTouchPoint.y = m_gesture.position.y - m_gesture.deltaPosition.y;

                Ray startRay = Camera.main.ScreenPointToRay(m_lastTouchPoint);

                m_lastTouchPoint.x = m_gesture.position.x;
                m_lastTouchPoint.y = m_gesture.position.y;
                float startContinueDistance = 0f;
                bool isStartRaycast = m_raycastPlane.Raycast(startRay, out startContinueDistance);

                Ray currentRay = Camera.main.ScreenPointToRay(m_lastTouchPoint);
                float enContinueDistance = 0f;
                bool isEndRaycast = m_raycastPlane.Raycast(currentRay, out enContinueDistance);

                if (isStartRaycast)
                {
                    if (isEndRaycast)
                    {
                        Vector3 lastTouchPoint = startRay.GetPoint(startContinueDistance);
                        Vector3 currentTouchPoint = currentRay.GetPoint(enContinueDistance);

                        Vector3 moveVector = lastTouchPoint - currentTouchPoint;
                        moveVector.y = 0;

                        m_cameraController.Move(moveVector);
                    }
                }

                // Shrinks the delta by a frame-time fraction, about 1.7% per frame at 60 fps. The
                // zero check below ends inertia early only if the delta becomes exactly zero;
                // otherwise scrollSpeed running out ends it.
                m_gesture.deltaPosition -= m_gesture.deltaPosition * Time.deltaTime;

                if (m_gesture.deltaPosition == Vector2.zero)
                {
                    m_gesture = null;
                    autoScroll = false;
                    FollowTargetUIRoot.OpenOrClosePanel(true);
                }
            }
            else
            {
                m_gesture = null;
                autoScroll = false;
                FollowTargetUIRoot.OpenOrClosePanel(true);
            }
        }

        //触摸开始
        void OnTouchStart2Fingers(Gesture gesture)
        {
            // Two fingers switch from twist to pinch and block camera dragging until
            // OnCancel2Fingers reverses this.
            EasyTouch.SetEnableTwist(false);
            EasyTouch.SetEnablePinch(true);
            m_isMoveCamera = false;
        }

        void OnCancel2Fingers(Gesture gesture)
        {
            EasyTouch.SetEnableTwist(true);
            EasyTouch.SetEnablePinch(false);
            m_isMoveCamera = true;
        }

        //捏合开始
        void OnPinchIn(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            // Pinch in and pinch out pass opposite signs of the same deltaPinch to Zoom.
            m_cameraController.Zoom(gesture.deltaPinch);
        }

        //捏合开始
        void OnPinchOut(Gesture gesture)
        {
            if (m_cameraController == null)
            {
                return;
            }

            m_cameraController.Zoom(-gesture.deltaPinch);
        }

        //点击基础建筑
        private void ClickBaseBuilding(GameObject clickObject)
        {
            BaseBuilding baseBuilding = clickObject.GetComponent<BaseBuilding>();
            // The clicked object is expected to carry the component that matches its tag; CanClick
            // lets it refuse the click.
            if (!baseBuilding.CanClick)
            {
                return;
            }

            baseBuilding.OnClick();
        }

        //点击资源建筑
        private void ClickResAreaBuilding(GameObject clickObject)
        {
            ResAreaBuilding resAreaBuilding = clickObject.GetComponent<ResAreaBuilding>();
            if (!resAreaBuilding.CanClick)
            {
                return;
            }

            resAreaBuilding.OnClick();
        }

        //点击坦克
        private void ClickTank(GameObject clickObject)
        {
            StaticTank staticTank = clickObject.GetComponent<StaticTank>();
            if (!staticTank.CanClick)
            {
                return;
            }

            staticTank.OnClick();
        }
    }
}
