/*
 * Tip texts shown when a skill upgrade, repair, science, build or command upgrade fails.
 */
using Common;

namespace Config
{
	public class FailTipsInfo
	{
		public string upgradeSkillTips;
		public string repairTips;
		public string scienceTips;
		public string buildTips;
		public string upgradeCmdTips;
	}
}
