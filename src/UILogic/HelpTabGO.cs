using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// One help sub tab: its toggle, its page and the table of help items on that page.
    /// </summary>
    public class HelpTabGO : MonoBehaviour
    {
        public UIToggleEx Toggle;
        public GameObject ContentGO;
        public UITable Table;

        private List<UIHelpItem> mHelpItemList = new List<UIHelpItem>();

        public List<UIHelpItem> HelpItemList
        {
            get
            {
                return mHelpItemList;
            }
        }

        /// <summary>
        /// A selected tab shows its page, the others hide theirs.
        /// </summary>
        public void SetSelectedState(bool selected)
        {
            Toggle.value = selected;
            ContentGO.SetActive(selected);
        }
    }
}
