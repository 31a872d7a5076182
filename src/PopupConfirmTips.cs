/*
 * Shows a confirmation popup with a title, description, background and icon, and runs a stored
 * callback when the player confirms. The gold-speed variant also starts a one-second countdown.
 * Each tick rewrites the description with the gold cost for the time left, and the popup hides
 * itself when the countdown ends. Confirm (when a callback is set), cancel, close and countdown
 * end all kill that timer before hiding.
 */
using Common;
using Config;
using Network;
using UnityEngine;

public class PopupConfirmTips : UILogic.PopupBase
{
	public delegate void OnCallBack();

    public override void BindingEvent()
    {
	    UIEventListenerEx.Get(mConfirmBtn.gameObject).onClick = OnClickConfirmHandler;
	    // Cancel and close share one handler, so both dismiss the popup without running the
	    // callback.
	    UIEventListenerEx.Get(mCancelBtn.gameObject).onClick  = OnClickCancelHandler;
        UIEventListenerEx.Get(mCloseBtn.gameObject).onClick = OnClickCancelHandler;
	}
	

    /// <summary>
    /// Opens the popup first and then fills its widgets; the new callback replaces any earlier one.
    /// </summary>
    public void FillTipsData(string strTitle,string strDes,string bgStr,string iconStr, OnCallBack callBack)
    {
		Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.ConfirmTips);
		mTitleLabel.text = strTitle;
		mDesLabel.text = strDes;
		mBgSprite.spriteName = bgStr;
		mIconSprite.spriteName = iconStr;
        mOnCallBack = callBack;
    }

    public void FillGoldSpeedTipsData(string strTitle, string strDes, string bgStr, string iconStr, OnCallBack callBack, long time)
    {
        Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.ConfirmTips);
        mTitleLabel.text = strTitle;
        mDesLabel.text = strDes;
        mBgSprite.spriteName = bgStr;
        mIconSprite.spriteName = iconStr;
        mOnCallBack = callBack;
        m_currentTime = time;
        // Ticks once per second; CallBackTime kills this timer when the countdown reaches zero, and
        // reopening before then restarts the same timer, as TimerManager keys it by handler.
        Singleton<TimerManager>.Instance.CreateTimer(this.CallBackTime, 0f, 1.0f);
    }

    /// <summary>
    /// Subtracts the elapsed seconds and clamps at zero. With 3 seconds left and a tick of 5, the
    /// time becomes -2 and then 0, the text is refreshed once with the cost for 0 seconds, and the
    /// timer is killed and the popup hidden. The first tick overwrites the strDes text set on open.
    /// </summary>
    void CallBackTime(int deltaSeconds)
    {
        m_currentTime -= deltaSeconds;
        if (m_currentTime < 0)
        {
            m_currentTime = 0;
        }
        UpdateTipsInfo();
        if (m_currentTime <= 0)
        {
            Singleton<TimerManager>.Instance.KillTimer(this.CallBackTime);
            Hide();
        }
    }

    void UpdateTipsInfo()
    {
        // The cost is recomputed from the remaining time on every tick. If the player's gold
        // covers it, the text shows the cost alone; otherwise it shows the cost and the gold
        // owned.
        uint reqGold = UILogic.Global.CalculateQuickenReqGold(m_currentTime);
        if (reqGold <= Singleton<Data.RoleBaseData>.Instance.Gold)
        {
            mDesLabel.text = string.Format(GetSingleInfo().GoldSpeedTipsStr, reqGold); 
        }
        else
        {
            mDesLabel.text = string.Format(GetSingleInfo().GoldSpeedUnEnoughTipsStr, reqGold.ToString(), Singleton<Data.RoleBaseData>.Instance.Gold.ToString());
        }
    }

    public void OnClickConfirmHandler(GameObject go)
    {
        // With no callback set, confirm does nothing: the popup stays open and any timer keeps
        // running.
        if (null != mOnCallBack)
        {
            mOnCallBack();
            Singleton<TimerManager>.Instance.KillTimer(this.CallBackTime);
            Hide();
        }
    }

    public void OnClickCancelHandler(GameObject go)
    {
        Singleton<TimerManager>.Instance.KillTimer(this.CallBackTime);
        Hide();
    }

    /// <summary>
    /// The config lookup runs once and is cached in m_SingleInfo.
    /// </summary>
    Config.SingleInfo GetSingleInfo()
    {
        if (null == m_SingleInfo)
        {
            m_SingleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
        }
        return m_SingleInfo;
    }

    public OnCallBack mOnCallBack;
    public UILabel mTitleLabel;
    public UILabel mDesLabel;
    public UILogic.UIButtonEx mConfirmBtn;
    public UILogic.UIButtonEx mCancelBtn;
    public UILogic.UIButtonEx mCloseBtn;
	public UISprite mBgSprite;
	public UISprite mIconSprite;
    private long m_currentTime;
    private Config.SingleInfo m_SingleInfo;
}
