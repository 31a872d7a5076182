/*
 * Marks a drop target with the formation slot index read on release.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIEmbattleDragDropContainer : UIDragDropContainer {
        public int m_index;
    }
}
