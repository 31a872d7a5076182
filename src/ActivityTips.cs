/*
 * Shows an activity title bubble: it sets the label text and fits the backing sprite around it,
 * hides the bubble on close, and opens the notice panel's activity tab on request.
 */
using Common;
using Data;
using UILogic;
using UnityEngine;

public class ActivityTips : MonoBehaviour
{
    public UILabel label;
    public UISprite sprite;

    public void Init()
    {
    }

    public void OnOpenNoticePanel()
    {
        Singleton<UIManager>.Instance.ActivityNoticeUI.ShowTab(EActivityNoticeTab.Activity);
    }

    /// <summary>
    /// 显示活动标题
    /// </summary>
    public void ShowTitle(string str)
    {
        gameObject.SetActive(true);
        label.text = str;
        int width,height;
        // Pads the sprite 25 px wider and 30 px taller than the printed text, e.g. 100x20 text
        // gives 125x50.
        width = (int)label.printedSize.x + 25;
        height = (int)label.printedSize.y + 30;
        sprite.SetDimensions(width, height);
    }

    /// <summary>
    /// 关闭活动标题
    /// </summary>
    public void CloseActivityTips()
    {
        gameObject.SetActive(false);
    }
}
