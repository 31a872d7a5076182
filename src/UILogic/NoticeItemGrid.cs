using UnityEngine;


namespace UILogic
{
    /// <summary>
    /// A grid list made of UINoticeItem items.
    /// </summary>
    public class NoticeItemGrid : GridList<UINoticeItem>
    {
    }
}
