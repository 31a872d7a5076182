/*
 * Keeps the role's skills as ID and level pairs in one list that callers fill through
 * GetSkillDataList. SetLvl updates a level by ID and logs an error when no skill has that ID.
 * SkillNotReachHighestLvl compares every level against the role level.
 */
using System.Collections.Generic;
using Plugin;
using UILogic;

namespace Data
{
    public class SkillData
    {
        private uint m_id;
        private uint m_level;

        public uint ID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public uint Level
        {
            get
            {
                return m_level;
            }
            set
            {
                m_level = value;
            }
        }
    }

    public class RoleSkillsData : Common.Singleton<RoleSkillsData>
    {
        private List<SkillData> m_skillDataList = new List<SkillData>();

        public List<SkillData> GetSkillDataList()
        {
            return m_skillDataList;
        }

        public void SetLvl(uint id, uint lvl)
        {
            // Only the first skill with a matching ID is updated.
            foreach(SkillData data in m_skillDataList)
            {
                if(id == data.ID)
                {
                    data.Level = lvl;
                    return;
                }
            }
            Common.Output.Error(string.Format("RoleSkillsData.Setlvl(), id={0} not exist m_skillDataList", id));
        }

        public void ClearSkillsData()
        {
            m_skillDataList.Clear();
        }

        public bool SkillNotReachHighestLvl()
        {
            // True as soon as one skill is below the role level, for example skill level 4 with
            // role level 5. An empty list gives false.
            foreach (SkillData data in m_skillDataList)
            {
                if (data.Level < Common.Singleton<RoleBaseData>.Instance.Level)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
