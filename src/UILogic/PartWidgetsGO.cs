/*
 * Holds the widgets and data for one part slot. Callers fill in the auto-properties after Init has
 * reset them.
 */
using UnityEngine;
using UILogic;

namespace UILogic
{
	public class PartWidgetsGO : MonoBehaviour
	{
		public UISprite EmptyGroundSprite;
		public UILabel LockLvlLabel;
		public UISprite HavePartSprite;
		public UISprite GroundSprite;
		public UISprite BoxSprite;
		public UISprite PartSprite;
		public UILabel ReformLvlLabel;
		public UILabel StrengthLvlLabel;
		public UILabel PartNameLabel;

		// --------------------------------
		// ---------------- Attribute ----------------
		// --------------------------------
		public uint ItemID
		{
			get;
			set;
		}

		public uint UID
		{
			get;
			set;
		}

		public int Pos
		{
			get;
			set;
		}

		public uint UnlockLvl
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public uint StrengthLvl
		{
			get;
			set;
		}

		public uint ReformLvl
		{
			get;
			set;
		}

		public bool IsEquip
		{
			get;
			set;
		}

		/// <summary>
		/// Ground sprite name captured by Init and exposed read-only, so callers can still read the
		/// original name after GroundSprite is changed.
		/// </summary>
		private string mSrcGroundIcon = string.Empty;
		public string SrcGroundIcon
		{
			get
			{
				return mSrcGroundIcon;
			}
		}

		// --------------------------------
		// ---------------- Methond ----------------
		// --------------------------------
		public void CheckWidgets()
		{

		}

		/// <summary>
		/// Resets every property to zero, empty or false and snapshots GroundSprite's current
		/// sprite name. GroundSprite must be assigned before this runs.
		/// </summary>
		public void Init()
		{
			ItemID = 0;
			UID = 0;
			Pos = 0;
			UnlockLvl = 0;
			Name = string.Empty;
			StrengthLvl = 0;
			ReformLvl = 0;
			IsEquip = false;
			mSrcGroundIcon = GroundSprite.spriteName;
		}
	}
}
