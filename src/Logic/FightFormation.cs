/*
 * Builds one empty child node per fight formation config entry. Each node is placed and rotated
 * from config and stored under the key camp*100+index. GetFormationNode finds a node by camp and
 * position, logging and returning null when none exists. Init must run before any lookup;
 * BattleReportPlay uses these nodes to aim rocket effects.
 */
using System.Collections.Generic;

using UnityEngine;

using Common;
using Config;

namespace Logic
{
    /// <summary>
    /// 战斗布阵
    /// </summary>
    public class FightFormation : Singleton<FightFormation>
    {
        private Dictionary<uint, FightFormationNode> m_formationNodeDict = new Dictionary<uint, FightFormationNode>();

        public void Init()
        {
            // 初始化战斗布阵节点
            InitFightFormationNode();
        }

        /// <summary>
        /// 初始化战斗布阵节点
        /// </summary>
        private void InitFightFormationNode()
        {
            // Cleared before the build; only references are dropped here.
            m_formationNodeDict.Clear();

            List<FightFormationInfo> infoList = Singleton<ConfigManager>.Instance.FightFormationConfig.GetInfoList();
            foreach (FightFormationInfo fightFormationInfo in infoList)
            {
                GameObject formationNodeObject = new GameObject();
                formationNodeObject.name = "FightFormationNode";
                Transform formationNodeTransform = formationNodeObject.transform;
                formationNodeTransform.parent = transform;

                Vector3 position = new Vector3((float)fightFormationInfo.positionX, (float)fightFormationInfo.positionY, (float)fightFormationInfo.positionZ);
                formationNodeTransform.localPosition = position;

                Quaternion rotation = new Quaternion();
                rotation.eulerAngles = new Vector3((float)fightFormationInfo.rotationX, (float)fightFormationInfo.rotationY, (float)fightFormationInfo.rotationZ);
                formationNodeTransform.localRotation = rotation;

                formationNodeTransform.localScale = Vector3.one;

                uint index = GetIndex(fightFormationInfo.camp, fightFormationInfo.index);
                FightFormationNode formationNode = formationNodeObject.AddComponent<FightFormationNode>();
                // Dictionary.Add throws on a duplicate key, so two config entries with the same
                // camp and index would stop the build.
                m_formationNodeDict.Add(index, formationNode);
            }
        }

        /// <summary>
        /// 获取布阵节点
        /// </summary>
        /// <param name="campType"></param>
        /// <param name="posIndex"></param>
        /// <returns></returns>
        public FightFormationNode GetFormationNode(uint campType, uint posIndex)
        {
            uint index = GetIndex(campType, posIndex);
            if (m_formationNodeDict.ContainsKey(index))
            {
                return m_formationNodeDict[index];
            }
            else
            {
                Output.Error("FightFormation.GetFormationNode() campType = " + campType + " posIndex = " + posIndex + " does not exist!");
            }

            return null;
        }

        /// <summary>
        /// 获取key值
        /// </summary>
        /// <param name="campType"></param>
        /// <param name="posIndex"></param>
        /// <returns></returns>
        public uint GetIndex(uint campType, uint posIndex)
        {
            // Example: camp 2, position 3 gives 203. Keys stay distinct only while posIndex is
            // below 100.
            uint index = campType * 100 + posIndex;

            return index;
        }
    }
}
