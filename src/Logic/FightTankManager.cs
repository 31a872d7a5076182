/*
 * Creates and looks up every tank in the fight, keyed by the index that FightFormation computes
 * from camp and position. Init builds attacker tanks as camp 0 and defender tanks as camp 1 from
 * the battle report, then attaches the boss part models to the boss body. Other code reaches a
 * tank by camp and position through GetTank or HaveTank. The bulk methods apply visibility or the
 * ready animation to every registered tank.
 */
using System.Collections.Generic;
using Config;
using Data;
using Common;
using UnityEngine;

namespace Logic
{
    /// <summary>
    /// FightTankManager
    /// 管理所有的战区中的坦克对象
    /// </summary>
    public class FightTankManager : Singleton<FightTankManager>
    {
        /// <summary>
        /// One entry per formation slot. CreateTank refuses a second tank for a slot that is
        /// already taken.
        /// </summary>
        private Dictionary<uint, FightTank> m_fightTankDict = new Dictionary<uint, FightTank>();

        #region Public Method

        public void Init()
        {
            InitFightTroops();
            CombineBossModel();
        }

        /// <summary>
        /// Logs an error and returns null when the slot has no tank. HaveTank checks the same slot
        /// without logging.
        /// </summary>
        public FightTank GetTank(uint campType, uint posIndex)
        {
            uint index = Singleton<FightFormation>.Instance.GetIndex(campType, posIndex);
            if (m_fightTankDict.ContainsKey(index))
            {
                return m_fightTankDict[index];
            }
            Output.Error("FightTankManager.GetTank() campType = " + campType + " posIndex = " + posIndex + " tank does not exist!");
            return null;
        }

        public bool HaveTank(uint campType, uint posIndex)
        {
            uint index = Singleton<FightFormation>.Instance.GetIndex(campType, posIndex);
            if(m_fightTankDict.ContainsKey(index))
            {
                return true;
            }
            return false;
        }

        private FightTank CreateTank(uint campType, BattleTroopData troopData)
        {
            uint index = Singleton<FightFormation>.Instance.GetIndex(campType, troopData.PosIndex);
            // A duplicate slot is logged and skipped, so the first tank created for that slot
            // stays.
            if (m_fightTankDict.ContainsKey(index))
            {
                Output.Error("FightTankManager.CreateTank() m_attackerTankDict key " + troopData.PosIndex + " already exists!");
                return null;
            }

            PrefabInfo prefabInfo = Singleton<ConfigManager>.Instance.PrefabConfig.GetInfo();
            GameObject main = ResourcesManager.LoadPrefab(prefabInfo.fightTankPrefab);
            FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(campType, troopData.PosIndex);

            // The tank is parented to its formation node at zero local offset, so moving the node
            // moves the tank.
            GameObject gameObject = GameObject.Instantiate(main) as GameObject;
            Transform transform = gameObject.transform;
            transform.parent = formationNode.GetTransform();
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;

            FightTank fightTank = gameObject.GetComponentInChildren<FightTank>();
            // Create runs before the tank is registered, so the tank is fully set up once it
            // appears in the dictionary.
            fightTank.Create((CampType)campType, troopData);
            m_fightTankDict.Add(index, fightTank);

            return fightTank;
        }

        private void InitFightTroops()
        {
            // Only the dictionary is cleared here.
            m_fightTankDict.Clear();

            BattleCampData attackData = Singleton<BattleReportData>.Instance.AttackerData;
            List<BattleTroopData> attackTroopDataList = attackData.GetBattleTroopDataList();
            foreach (BattleTroopData troopData in attackTroopDataList)
            {
                CreateTank(0, troopData);
            }

            BattleCampData defenseData = Common.Singleton<BattleReportData>.Instance.DefenserData;
            List<BattleTroopData> defenseTroopDataList = defenseData.GetBattleTroopDataList();
            foreach (BattleTroopData troopData in defenseTroopDataList)
            {
                CreateTank(1, troopData);
            }
        }

        public void SetUIVisible(bool visible)
        {
            foreach (FightTank tank in m_fightTankDict.Values)
            {
                tank.m_ui.SetVisible(visible);
            }
        }

        public void SetTrackTrailVisible(bool visible)
        {
            foreach (FightTank tank in m_fightTankDict.Values)
            {
                tank.m_trackTrail.SetVisible(visible);
            }
        }

        /// <summary>
        /// Only rocket artillery tanks are sent the ready call.
        /// </summary>
        public void ReadyAttack()
        {
            foreach (FightTank tank in m_fightTankDict.Values)
            {
                if(tank.TankType == TankType.RocketArtillery)
                {
                    tank.m_animation.ReadyAttack();
                }
            }
        }

        /// <summary>
        /// Needs a BossBody and at least one BossPart; otherwise nothing moves. If several bodies
        /// exist, the last one enumerated receives the parts. Each part leaves its formation node
        /// and is placed at the body's origin with an identity local transform.
        /// </summary>
        public void CombineBossModel()
        {
            FightTank bossMainTank = null;
            List<FightTank> bossPartList = new List<FightTank>();
            foreach(FightTank tank in m_fightTankDict.Values)
            {
                Logic.TankModelType tankModelType = tank.TankModelType;
                if(tankModelType == Logic.TankModelType.BossBody)
                {
                    bossMainTank = tank;
                }
                if(tankModelType == Logic.TankModelType.BossPart)
                {
                    bossPartList.Add(tank);
                }
            }
            if(bossMainTank != null && bossPartList.Count != 0)
            {
                foreach(FightTank partTank in bossPartList)
                {
                    Transform transform = partTank.gameObject.transform;
                    transform.parent = bossMainTank.gameObject.transform;
                    transform.localPosition = Vector3.zero;
                    transform.localRotation = Quaternion.identity;
                    transform.localScale = Vector3.one;
                }
            }
        }


        #endregion
    }
}
