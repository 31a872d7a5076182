/*
 * Stores spy reports, one per target map coordinate, and each counts down from c_surplusTime until
 * the countdown removes it. AddSpyReportData turns an SCSpyReport packet into a SpyReportData with
 * its defending troops, and GetSpyReportData finds a report by coordinates. BeginCountdown and
 * StopCountdown start and stop the timer whose Countdown callback ages the reports.
 */
using System.Collections.Generic;
using packet;
using Common;
using Config;
using UILogic;

namespace Data
{
    public class SpyReportData
    {
        public string Name { get; set; }
        public ulong Power { get; set; }
        public uint CoordX { get; set; }
        public uint CoordY { get; set; }
        public long SurplusTime { get; set; }
        public ulong Fight { get; set; }
        private List<TroopData> m_troopDataList = new List<TroopData>();

        public List<TroopData> GetTroopDataList()
        {
            return m_troopDataList;
        }
    }

    public class RoleSpyReportData : Singleton<RoleSpyReportData>
    {
        /// <summary>
        /// Lifetime given to each new report, reduced by the deltaSeconds passed to Countdown.
        /// </summary>
        private const long c_surplusTime = 180;

        List<SpyReportData> m_spyReportDataList = new List<SpyReportData>();

        public void AddSpyReportData(SCSpyReport scSpyReport)
        {
            uint coordX = scSpyReport.Info.X;
            uint coordY = scSpyReport.Info.Y;

            // Any older report for the same coordinates is dropped first, so a coordinate pair has
            // at most one report and GetSpyReportData returns the newest.
            RemoveSpyReportData(coordX, coordY);

            SpyReportData data = new SpyReportData();
            data.Name = ConvertEx.UTF8ToStr(scSpyReport.Info.TargerName);
            // Power is not taken from the packet and stays 0, while Fight carries the packet's
            // value.
            data.Power = 0;
            data.CoordX = coordX;
            data.CoordY = coordY;
            data.Fight = scSpyReport.Info.Fight;
            data.SurplusTime = c_surplusTime;

            List<TroopData> troopDataList = data.GetTroopDataList();
            foreach (SCSpyReport.DefenseTroop dt in scSpyReport.Defense)
            {
                TroopData tmpData = new TroopData();
                tmpData.ID = dt.Id;
                tmpData.Count = dt.Count;
                tmpData.Pos = dt.Pos;
                troopDataList.Add(tmpData);
            }

            m_spyReportDataList.Add(data);
        }

        public SpyReportData GetSpyReportData(uint coordX, uint coordY)
        {
            foreach(SpyReportData data in m_spyReportDataList)
            {
                if(data.CoordX == coordX && data.CoordY == coordY)
                {
                    return data;
                }
            }
            return null;
        }

        private void RemoveSpyReportData(uint coordX, uint coordY)
        {
            foreach (SpyReportData data in m_spyReportDataList)
            {
                if (data.CoordX == coordX && data.CoordY == coordY)
                {
                    m_spyReportDataList.Remove(data);
                    return;
                }
            }
        }

        public void ClearData()
        {
            m_spyReportDataList.Clear();
        }

        public void BeginCountdown()
        {
            Common.Singleton<TimerManager>.Instance.CreateTimer(new TimerManager.TimerCallback(Countdown), 0, 1);
        }

        public void StopCountdown()
        {
            Common.Singleton<TimerManager>.Instance.KillTimer(new TimerManager.TimerCallback(Countdown));
        }

        private void Countdown(int deltaSeconds)
        {
            // Each report's time falls by deltaSeconds and is clamped at 0. The first report found
            // at 0 is removed and the method returns at once, because the foreach must not
            // continue over the changed list. At most one report is removed per tick.
            foreach(SpyReportData data in m_spyReportDataList)
            {
                data.SurplusTime -= deltaSeconds;
                if(data.SurplusTime < 0)
                {
                    data.SurplusTime = 0;
                }
                if (data.SurplusTime <= 0)
                {
                    m_spyReportDataList.Remove(data);
                    return;
                }
            }
        }
    }
}
