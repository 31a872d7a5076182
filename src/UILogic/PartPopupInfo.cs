/*
 * Holds the data for a part's info popup and turns per-level bonus coefficients into display
 * lines. PartPopupInfo carries the part's identity, levels, names and icons, plus a PartAddInfo.
 * That PartAddInfo's strength and reform levels and per-level coefficients feed three formatters:
 * one for current totals, and two that pair the total with the next strength or reform step. Each
 * formatter reads its format strings from the single config and writes into one list owned by the
 * PartAddInfo. Assign copies one popup's values into another, including the nested coefficients,
 * without sharing the nested object.
 */
using System.Collections.Generic;
using Data;
using Config;

namespace UILogic
{
    public class PartAddInfo
    {
        /// <summary>
        /// Strength and reform levels; each multiplies its own set of coefficients below when a
        /// total is computed.
        /// </summary>
        private uint mSLvl;
        private uint mRLvl;
        /// <summary>
        /// Bonus added per strength level; the formulas use (strength level + 1) steps of it.
        /// </summary>
        private float mSHP;
        private float mSAttack;
        private float mSProtection;
        private float mSBreakUp;
        /// <summary>
        /// Bonus added per reform level; unlike strength, it is multiplied by the reform level
        /// itself, so reform level 0 adds nothing.
        /// </summary>
        private float mRHP;
        private float mRAttack;
        private float mRProtection;
        private float mRBreakUp;
        /// <summary>
        /// One list is reused by all three formatters: each call clears it and returns the same
        /// instance, so a list kept from an earlier call changes on the next call.
        /// </summary>
        private List<string> mAddInfoList = new List<string>();

        public uint StrengthLvl
        {
            get { return mSLvl; }
            set { mSLvl = value; }
        }

        public uint ReformLvl
        {
            get { return mRLvl; }
            set { mRLvl = value; }
        }

        public float SHP
        {
            get { return mSHP; }
            set { mSHP = value; }
        }

        public float SAttack
        {
            get { return mSAttack; }
            set { mSAttack = value; }
        }

        public float SProtection
        {
            get { return mSProtection; }
            set { mSProtection = value; }
        }

        public float SBreakUp
        {
            get { return mSBreakUp; }
            set { mSBreakUp = value; }
        }

        public float RHP
        {
            get { return mRHP; }
            set { mRHP = value; }
        }

        public float RAttack
        {
            get { return mRAttack; }
            set { mRAttack = value; }
        }

        public float RProtection
        {
            get { return mRProtection; }
            set { mRProtection = value; }
        }

        public float RBreakUp
        {
            get { return mRBreakUp; }
            set { mRBreakUp = value; }
        }

        /// <summary>
        /// Builds one line per stat whose strength coefficient is positive; a stat with only a
        /// reform coefficient is skipped. Total = S × (SLvl + 1) + R × RLvl. For example, SHP 0.02,
        /// SLvl 3, RHP 0.05, RLvl 2 gives (0.08 + 0.10) × 100 = 18.
        /// </summary>
        public List<string> GetAddInfoList()
        {
            mAddInfoList.Clear();

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            if (mSHP > 0f)
            {
                // HP and attack coefficients are fractions, so they are scaled by 100 for display.
                mAddInfoList.Add(string.Format(info.hpAddInfo, (mSHP * (mSLvl + 1) + mRHP * mRLvl) * 100));
            }

            if (mSAttack > 0f)
            {
                mAddInfoList.Add(string.Format(info.attackAddInfo, (mSAttack * (mSLvl + 1) + mRAttack * mRLvl) * 100));
            }

            // Protection and break-up are shown unscaled; for example, SProtection 5, SLvl 3,
            // RProtection 2, RLvl 2 gives 5 × 4 + 2 × 2 = 24.
            if (mSProtection > 0f)
            {
                mAddInfoList.Add(string.Format(info.protectionAddInfo, mSProtection * (mSLvl + 1) + mRProtection * mRLvl));
            }

            if (mSBreakUp > 0f)
            {
                mAddInfoList.Add(string.Format(info.breakUpAddInfo, mSBreakUp * (mSLvl + 1) + mRBreakUp * mRLvl));
            }

            return mAddInfoList;
        }

        /// <summary>
        /// Pairs each current total with the gain from one more strength level, which is the plain
        /// S coefficient (×100 for HP and attack). The entries use the same positive-S gating as
        /// GetAddInfoList.
        /// </summary>
        public List<string> GetSAddInfoList()
        {
            mAddInfoList.Clear();

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            if (mSHP > 0f)
            {
                string total = ((mSHP * (mSLvl + 1) + mRHP * mRLvl) * 100).ToString();
                string next = (mSHP * 100).ToString();
                mAddInfoList.Add(string.Format(info.upHPAddInfo, total, next));
            }

            if (mSAttack > 0f)
            {
                string total = ((mSAttack * (mSLvl + 1) + mRAttack * mRLvl) * 100).ToString();
                string next = (mSAttack * 100).ToString();
                mAddInfoList.Add(string.Format(info.upAttackAddInfo, total, next));
            }

            if (mSProtection > 0f)
            {
                string total = (mSProtection * (mSLvl + 1) + mRProtection * mRLvl).ToString();
                mAddInfoList.Add(string.Format(info.upProtectionAddInfo, total, mSProtection));
            }

            if (mSBreakUp > 0f)
            {
                string total = (mSBreakUp * (mSLvl + 1) + mRBreakUp * mRLvl).ToString();
                mAddInfoList.Add(string.Format(info.upBreakUpAddInfo, total, mSBreakUp));
            }

            return mAddInfoList;
        }

        /// <summary>
        /// Same totals as GetSAddInfoList, but the second value is the reform coefficient, the gain
        /// from one more reform level. The entries are still gated on the strength coefficients.
        /// </summary>
        public List<string> GetRAddInfoList()
        {
            mAddInfoList.Clear();

            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();

            if (mSHP > 0f)
            {
                string total = ((mSHP * (mSLvl + 1) + mRHP * mRLvl) * 100).ToString();
                string next = (mRHP * 100).ToString();
                mAddInfoList.Add(string.Format(info.upHPAddInfo, total, next));
            }

            if (mSAttack > 0f)
            {
                string total = ((mSAttack * (mSLvl + 1) + mRAttack * mRLvl) * 100).ToString();
                string next = (mRAttack * 100).ToString();
                mAddInfoList.Add(string.Format(info.upAttackAddInfo, total, next));
            }

            if (mSProtection > 0f)
            {
                string total = (mSProtection * (mSLvl + 1) + mRProtection * mRLvl).ToString();
                mAddInfoList.Add(string.Format(info.upProtectionAddInfo, total, mRProtection));
            }

            if (mSBreakUp > 0f)
            {
                string total = (mSBreakUp * (mSLvl + 1) + mRBreakUp * mRLvl).ToString();
                mAddInfoList.Add(string.Format(info.upBreakUpAddInfo, total, mRBreakUp));
            }

            return mAddInfoList;
        }
    }

    /// <summary>
    /// Popup payload for one part. The strength and reform levels here are stored separately from
    /// those in PartAdd; Assign copies both.
    /// </summary>
    public class PartPopupInfo
    {
        private uint mItemID;
        private uint mUID;
        private uint mStrengthLvl;
        private uint mReformLvl;
        private string mTitle;
        private string mName;
        private string mIcon;
        private string mIconGround;
        private string mForInfo;
        private PartAddInfo mPartAdd = new PartAddInfo();

        public uint ItemID
        {
            get { return mItemID; }
            set { mItemID = value; }
        }

        public uint UID
        {
            get { return mUID; }
            set { mUID = value; }
        }

        public uint StrengthLvl
        {
            get { return mStrengthLvl; }
            set { mStrengthLvl = value; }
        }

        public uint ReformLvl
        {
            get { return mReformLvl; }
            set { mReformLvl = value; }
        }

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Icon
        {
            get { return mIcon; }
            set { mIcon = value; }
        }

        public string IconGround
        {
            get { return mIconGround; }
            set { mIconGround = value; }
        }

        /// <summary>
        /// Joins the config prefix with the number; for example, a prefix of "Lv" and level 7 give
        /// "Lv7".
        /// </summary>
        public string StrengthLvlInfo
        {
            get
            {
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                return info.strengthLvlStr + mStrengthLvl;
            }
        }

        public string ReformLvlInfo
        {
            get
            {
                SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
                return info.reformLvlStr + mReformLvl;
            }
        }

        public string ForInfo
        {
            get { return mForInfo; }
            set { mForInfo = value; }
        }

        public PartAddInfo PartAdd
        {
            get { return mPartAdd; }
            set { mPartAdd = value; }
        }

        /// <summary>
        /// Copies r into l field by field. PartAdd's values are written into l's existing
        /// PartAddInfo instead of assigning r's instance, so the two popups stay independent. This
        /// relies on l.mPartAdd being non-null, and the cached line list is not copied.
        /// </summary>
        public static void Assign(PartPopupInfo l, PartPopupInfo r)
        {
            l.mItemID = r.mItemID;
            l.mUID = r.mUID;
            l.mStrengthLvl = r.StrengthLvl;
            l.mReformLvl = r.mReformLvl;
            l.mTitle = r.mTitle;
            l.mName = r.mName;
            l.mIcon = r.mIcon;
            l.mIconGround = r.mIconGround;
            l.mForInfo = r.mForInfo;
            l.mPartAdd.StrengthLvl = r.mPartAdd.StrengthLvl;
            l.mPartAdd.ReformLvl = r.mPartAdd.ReformLvl;
            l.mPartAdd.SHP = r.mPartAdd.SHP;
            l.mPartAdd.SAttack = r.mPartAdd.SAttack;
            l.mPartAdd.SProtection = r.mPartAdd.SProtection;
            l.mPartAdd.SBreakUp = r.mPartAdd.SBreakUp;
            l.mPartAdd.RHP = r.mPartAdd.RHP;
            l.mPartAdd.RAttack = r.mPartAdd.RAttack;
            l.mPartAdd.RProtection = r.mPartAdd.RProtection;
            l.mPartAdd.RBreakUp = r.mPartAdd.RBreakUp;
        }
    }
}
