/*
 * Keeps a row of toggles and their content objects in step, pairing ToggleArray[i] with
 * ContentGOArray[i]; tabs are addressed by 1-based number, not array index.
 */
using UnityEngine;


namespace UILogic
{
    public class TabScript : MonoBehaviour
    {
        public UIToggleEx[] ToggleArray;
        public GameObject[] ContentGOArray;
        
        void Start()
        {
            foreach (var temp in ToggleArray)
            {
            }

            foreach (var temp in ContentGOArray)
            {
            }
        }

        // -1: 未选中一个Tab.
        // 1-ToggleArray.Count: 选中的Tab下标, 不是数组的下标
        public void SetTabSelectedState(int selectedTabIndex)
        {
            // 数组的下标
            int index = selectedTabIndex - 1;
            // Every toggle is written, so only the matching pair is on. For example, 2 turns on
            // ToggleArray[1] and shows ContentGOArray[1], while -1 or any number outside 1 to
            // Length turns all of them off. ContentGOArray must be at least as long as
            // ToggleArray.
            for (int i = 0; i < ToggleArray.Length; ++i)
            {
                UIToggleEx toggle = ToggleArray[i];
                GameObject go = ContentGOArray[i];
                if (index == i)
                {
                    toggle.value = true;
                    go.SetActive(true);
                }
                else
                {
                    toggle.value = false;
                    go.SetActive(false);
                }
            }
        }

        // 0: 未选中一个Tab.(不存在, ToggleArray中的一项都是Value都是false.)
        // 1-ToggleArray.Count: 选中的Tab下标, 不是数组的下标
        public int GetSelectedTabIndex()
        {
            // Returns the 1-based number of the first toggle whose value is true, scanning from
            // the start.
            for (int i = 0; i < ToggleArray.Length; ++i)
            {
                if (ToggleArray[i].value)
                {
                    return (i + 1);
                }
            }

            return 0;
        }
    }
}
