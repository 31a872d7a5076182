/*
 * Notice tip whose ShowTitle fits the background sprite to the printed label plus padding (e.g.
 * 100x20 text gives 125x50), and whose handler opens the activity notice Notice tab.
 */
using UnityEngine;

public class PopupNoticeInfo : MonoBehaviour
{
    public UISprite bgSprite;
    public UILabel infoLabel;
    public void Init()
    {
    }

    public void OnOpenNoticePanel()
    {
        Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.ShowTab(UILogic.EActivityNoticeTab.Notice);
    }

    public void ShowTitle(string str)
    {
        infoLabel.text = str;
        int w, h;
        w = (int)infoLabel.printedSize.x + 25;
        h = (int)infoLabel.printedSize.y + 30;
        bgSprite.SetDimensions(w, h);
    }

    public void CloseNoticeTips()
    {
        this.gameObject.SetActive(false);
    }
}
