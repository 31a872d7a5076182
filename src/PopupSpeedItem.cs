/*
 * Shows one entry in the speed-up list: a select background, an icon, a background and a count
 * label. Init routes clicks on the whole entry to OnClickItem.
 */
using UnityEngine;

public class PopupSpeedItem : UILogic.UIItemBase
{
    [SerializeField]
    public UISprite selectBg;

    [SerializeField]
    public UISprite iconSprite;

    [SerializeField]
    public UISprite bgSprite;

    [SerializeField]
    public UILabel numLabel;


    public override void CheckWidgets()
    {
    }

    public override void Init()
    {
        UIEventListenerEx.Get(gameObject).onClick = OnClickItem;
    }

    public void OnClickItem(GameObject go)
    {

    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public override void Reset()
    {

    }

    public void FillShowData()
    {

    }
}
