//----------------------------------------------
// 此类需要统一游戏所有UI，完成多分辨率自适应（常见的iphone3GS,ipad1).
//----------------------------------------------
using System;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// Computes, once per instance, how NGUI roots, background sprites and full-screen sprites are
    /// resized when the screen differs from the 1280x768 design resolution. Awake registers the
    /// first instance as the static Instance and runs Init. Init must compute the scale factors and
    /// ratios first, then the root manual height, then the real screen size, and finally the
    /// background and full-screen sizes, because each step reads the earlier results. The public
    /// Adaptive methods call Awake if it has not yet run, return early when the screen aspect
    /// matches the design aspect, and otherwise apply the cached sizes.
    /// </summary>
    public class Adjust : MonoBehaviour
    {
        /// <summary>
        /// 设计分辨率。
        /// 游戏ui在设计时df对应的分辨率，使用者定义。
        /// </summary>
        private const int cDesignWidth = 1280;
        private const int cDesignHeight = 768;

        /// <summary>
        /// 用于适配UI偏移量（像素）。
        /// 向外扩展的单位为像素。
        /// </summary>
        private const int cOffsetPixel = 8;

        /// <summary>
        /// UICamera挂的UIREOOT脚本。
        /// Inspector面板要拖入。
        /// </summary>
        public UIRoot Root;
        /// <summary>
        /// 全屏贴图。
        /// </summary>
        public UISprite FullScreenSprite;

        /// <summary>
        /// 方便调用单例。
        /// </summary>
        private static Adjust mInstance;
		public static Adjust Instance
		{
			get
			{
                return mInstance;
			}
		}

        /// <summary>
        /// 真实的屏幕Width与Height。
        /// </summary>
        private int mRealScreenWidth, mRealScreenHeight;

        /// <summary>
        /// 用于判断使用者设置的Devide分辨率是否与真实的屏幕分辨率相同。
        /// </summary>
        private float mScreenSizeIsUnchanged;

        /// <summary>
        /// 缩放用的变量。
        /// </summary>
        private float mWidthScale, mHeightScale;

        /// <summary>
        /// 标记是否是最低标准的分辨率。
        /// </summary>
        private bool mIsMinScreen;

        /// <summary>
        /// 真实的屏幕比值(Screen.Width以及Height的比值)，设计分辨率的比值。
        /// </summary>
        private float mRealScreenWHRatio, mDesignWHRatio;

        /// <summary>
        /// 适配UI高度。
        /// </summary>
        private int mRootManualHeight;

        /// <summary>
        /// 适配背景贴图宽高 which UIRoot根节点下的孩子节点,比如ui的背景贴图，popuup的背景贴图。
        /// </summary>
        private int mAdaptiveBGWidth, mAdaptiveBGHeight;

        /// <summary>
        /// 适配全屏贴图宽高。
        /// 全屏贴图不再Root节点下，而是UICamera节点下，因为要固定相对于相机的位置与全屏。
        /// </summary>
        private int mAdaptiveFullScreenWidth, mAdaptiveFullScreenHeight;

        private bool mOutputRootManualHeight = true, mOutputBackgroundSize = true, mOutputFullScreenSize = true;

        /// <summary>
        /// Lets the public Adaptive methods trigger Awake themselves when called before Unity wakes
        /// this component, and prevents a second initialisation.
        /// </summary>
        private bool mAlreadyAwake = false;

        public int DesignWidth
        {
            get
            {
                return cDesignWidth;
            }
        }

        public int DesignHeight
        {
            get
            {
                return cDesignHeight;
            }
        }

		void Awake()
		{
            if(mAlreadyAwake == true)
            {
                return;
            }
            mAlreadyAwake = true;
			// Only the first instance becomes Instance; later ones still compute their own values
			// but cannot be reached through the property.
			if(mInstance == null)
			{
				mInstance = this;
			}
			Init();
		}

		/// <summary>
        /// 初始化。  
		/// </summary>
        private void Init()
		{
            InitVar();

            CalculateRootManualHeight();

            CalculateScreenSize();

            CalculateAdaptiveBGSize();

            CalculateAdaptiveFullScreenSize();
		}
		
		/// <summary>
        /// Inits the variant.  
		/// </summary>
        void InitVar()
		{
            // Example: a 1024x768 screen gives a width scale of 0.8, a height scale of 1.0, a
            // minimum-screen flag (width below 1280), a real ratio of 1.333 and a design ratio of
            // 1.667.
            mWidthScale = Convert.ToSingle(Screen.width) / cDesignWidth;
            mHeightScale = Convert.ToSingle(Screen.height) / cDesignHeight;
            mIsMinScreen = (Screen.height < cDesignHeight) || (Screen.width < cDesignWidth);
            mRealScreenWHRatio = Screen.width / Convert.ToSingle(Screen.height);
            mDesignWHRatio = Convert.ToSingle(cDesignWidth) / cDesignHeight;
		}		

        /// <summary>
        /// Screens the width by screen height.  
        /// </summary>
        private void CalculateRootManualHeight()
        {
            // Falls back to a UIRoot on this object when none was assigned in the inspector.
            if(Root == null)
            {
                Root = gameObject.GetComponent<UIRoot>();
            }           

            if(mIsMinScreen)
            {
                if(mRealScreenWHRatio < mDesignWHRatio)
                {
                    // A screen narrower than the design keeps the design width and scales the
                    // height by aspect; 1024x768 gives 768*1280/1024 = 960.
                    Root.manualHeight = Convert.ToInt32(Screen.height * (Convert.ToSingle(cDesignWidth) / Screen.width));
                }
                // else 默认Manual Height等于设计高度不会出现意外，屏3GS(4:3)能100%满足我们的需求。
            }
            else
            {
                // On large screens the same rule applies with rounding, e.g. 2048x1536 gives 960,
                // while screens as wide as the design aspect or wider use 768.
                if(mRealScreenWHRatio < mDesignWHRatio)
                {
                    Root.manualHeight = Mathf.RoundToInt(Convert.ToSingle(cDesignWidth) / Screen.width * Screen.height);
                }
                else
                {
                    Root.manualHeight = cDesignHeight;
                }
            }

            // Cached for AdaptiveUI and for the background and full-screen size calculations that
            // follow.
            mRootManualHeight = Root.manualHeight;

            if(mOutputRootManualHeight)
            {
                mOutputRootManualHeight = false;
            }
        }

        /// <summary>
        /// 计算实际的屏幕大小。
        /// 
        /// Android与IOS下，Screen.height代表包含状态栏，NavigateBar，
        /// 而不是我们真正能显示的屏幕大小。
        /// </summary>
        private void CalculateScreenSize()
        {
            float scale = 1f;
            // When the root's activeHeight is below the pixel height, pixel sizes are scaled into
            // root units; e.g. an activeHeight of 960 on a 2048x1536 screen gives a scale of 0.625
            // and a real size of 1280x960.
            if(Root.activeHeight < Screen.height)
            {
                scale = Convert.ToSingle(Root.activeHeight) / Screen.height;
            }

            mRealScreenWidth = Mathf.CeilToInt(Screen.width * scale);
            mRealScreenHeight = Mathf.CeilToInt(Screen.height * scale); 

            // Holds the absolute difference between the real and design aspect ratios; the
            // Adaptive methods skip all work when it is below 0.0001, as on a 1920x1152 screen.
            mScreenSizeIsUnchanged = Mathf.Abs(mRealScreenWHRatio - mDesignWHRatio);
        }
			
        /// <summary>
        /// 计算适配UI. UIRoot下的所有元素(除了全屏贴图)，UIRpot孩子节点都要显式的进行宽高适配。
        /// </summary>
        private void CalculateAdaptiveBGSize()
        {
            if(mIsMinScreen)
            {
                if(mRealScreenWHRatio < mDesignWHRatio)
                {                
                    //宽不变，调节高度。
                    if(mRootManualHeight > cDesignHeight)
                    {
                        //缩放宽高
                        float scale = Convert.ToSingle(mRootManualHeight)/ cDesignHeight;
                        // Example: with a manual height of 960, the scale is 1.25 and the
                        // background becomes 1600x960.
                        mAdaptiveBGWidth = Convert.ToInt32(cDesignWidth * scale);
                        mAdaptiveBGHeight = Convert.ToInt32(cDesignHeight * scale);
                    }
                    // else Root的Manualheight不会小于设计高度，此为特例，不会存在。
                }
                else
                {
                    //都缩小
                    float cutdownScale = cDesignWidth * mHeightScale/mRealScreenWidth;
                    // The design size is divided by cutdownScale = 1280*heightScale/realWidth;
                    // e.g. a 1136x640 screen with realWidth 1136 gives about 0.939 and a
                    // background of about 1363x818.
                    mAdaptiveBGWidth = Convert.ToInt32(Convert.ToSingle(cDesignWidth) / cutdownScale);
                    mAdaptiveBGHeight = Convert.ToInt32(Convert.ToSingle(cDesignHeight) / cutdownScale);
                }
            }
            else
            {
                // The design size is scaled by the height ratio, or by the width ratio when that
                // is larger, so both axes are covered; e.g. 2560x1440 gives ratios 1.875 and 2.0,
                // hence 2560x1536.
                mAdaptiveBGWidth = Mathf.RoundToInt(cDesignWidth * mHeightScale);
                mAdaptiveBGHeight = Mathf.RoundToInt(cDesignHeight * mHeightScale);

                //主要针对于5:4 5:3
                if(mHeightScale < mWidthScale)
                {
                    mAdaptiveBGWidth = Mathf.RoundToInt(cDesignWidth * mWidthScale);
                    mAdaptiveBGHeight = Mathf.RoundToInt(cDesignHeight * mWidthScale);
                }
            }

            if(mOutputBackgroundSize)
            {
                mOutputBackgroundSize = false;
            }
        }

        /// <summary>
        /// 计算适配贴图大小。
        /// </summary>
        private void CalculateAdaptiveFullScreenSize()
        {
            if(mIsMinScreen)
            {
                if(mRealScreenWHRatio < mDesignWHRatio)
                {                
                    //宽不变，调节高度。
                    mAdaptiveFullScreenWidth = cDesignWidth + cOffsetPixel;
                    // Every full-screen size adds cOffsetPixel on each axis.
                    mAdaptiveFullScreenHeight = mRootManualHeight + cOffsetPixel;
                }
                else
                {
                    //都缩小
                    mAdaptiveFullScreenWidth = Convert.ToInt32(Convert.ToSingle(cDesignWidth) / (cDesignWidth * mHeightScale/mRealScreenWidth)) + cOffsetPixel;
                    // The width reuses the background cutdown formula; the height comes from the
                    // sprite's current height, found by child name when none was assigned.
                    if(FullScreenSprite == null)
                    {
                        Transform tsf = transform.FindChild("FullScreenSprite");
                        FullScreenSprite = tsf.GetComponent<UISprite>();
                    }
                    mAdaptiveFullScreenHeight = FullScreenSprite.height + cOffsetPixel;
                }
            }
            else
            {
                //加cOffsetPixel主要用于IPhone3GS，4S等宽高比是3:2，此时Width和Height会发生四舍五入导致数值偏下一个像素。
                mAdaptiveFullScreenWidth = mRealScreenWidth + cOffsetPixel;
                mAdaptiveFullScreenHeight = mRealScreenHeight + cOffsetPixel;
            }

            if(mOutputFullScreenSize)
            {
                mOutputFullScreenSize = false;
            }
        }

        /// <summary>
        /// 适配界面。
        /// </summary>
        public void AdaptiveUI(UIRoot root)
        {
            // Lets callers use Instance before Unity has called Awake.
            if(mAlreadyAwake == false)
            {
                Awake();
            }

            if(mScreenSizeIsUnchanged < 0.0001f)
            {
                //分辨率相等不用适配
                return;
            }       

            // Applies the height computed for this component's own root to the given root.
            root.manualHeight = mRootManualHeight;
        }

        /// <summary>
        /// 适配背景贴图。
        /// </summary>
        /// <param name="backgroundSprite">Background sprite.</param>
        public void AdaptiveBackground(UISprite backgroundSprite)
        {
            if(mAlreadyAwake == false)
            {
                Awake();
            }

            if(mScreenSizeIsUnchanged < 0.0001f)
            {
                //分辨率相等不用适配
                return;
            }

            backgroundSprite.SetDimensions(mAdaptiveBGWidth, mAdaptiveBGHeight);
        }

        /// <summary>
        /// 适配全屏背景。
        /// </summary>
        public void AdaptiveFullScreenSprite(UIWidget fullScreenSprite)
        {
            if(mAlreadyAwake == false)
            {
                Awake();
            }

            if(mScreenSizeIsUnchanged < 0.0001f)
            {
                //分辨率相等不用适配
                return;
            }

            fullScreenSprite.SetDimensions(mAdaptiveFullScreenWidth, mAdaptiveFullScreenHeight);

            // Resizes a box collider, if present, to match, so input covers the whole resized
            // sprite.
            BoxCollider boxCollider = fullScreenSprite.gameObject.GetComponent<BoxCollider>();
            if(boxCollider != null)
            {
                boxCollider.size = new Vector3(mAdaptiveFullScreenWidth, mAdaptiveFullScreenHeight, 0);
            }
        }
    }
}
