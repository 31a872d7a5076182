/*
 * Holds one UI logic prefab path string.
 */
using Common;
using UnityEngine;
using Config;

namespace Config
{
    public class UILogicPrefabInfo
    {
        public string PrefabPath;
    }
}
