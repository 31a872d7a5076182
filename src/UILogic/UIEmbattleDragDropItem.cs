/*
 * Handles the end of a drag of a formation tank. When the tank is dropped on or inside a
 * container, its current slot and the container's slot index go to the new embattle screen, which
 * rearranges the formation. Dropped anywhere else, NGUI's default release runs with no surface.
 * SetContainer places an item into a given container through the base release.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIEmbattleDragDropItem : UIDragDropItem {

        /// <summary>
        /// Notification of when dragging stops.
        /// </summary>

        protected override void OnDragDropRelease(GameObject surface)
        {
            UIEmbattleItem item = GetComponent<UIEmbattleItem>();
            // FindInParents also accepts a drop on any child of a container.
            UIEmbattleDragDropContainer container = (surface != null) ? NGUITools.FindInParents<UIEmbattleDragDropContainer>(surface) : null;
            if (container != null)
            {
                // The item's TroopData.Pos serves as the source slot.
                uint itemIndex = item.TroopData.Pos;
                uint containerIndex = (uint)container.m_index;
                UIManager.Instance.NewEmbattleUI.OnDragDropRelease(itemIndex, containerIndex);
            }
            else
            {
                base.OnDragDropRelease(null);
            }
        }
        public void SetContainer(UIEmbattleDragDropContainer container)
        {
            base.OnDragDropRelease(container.gameObject);
        }
    }
}
