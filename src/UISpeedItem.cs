/*
 * Slot for one item in a selectable item list. FillUIData reads the owned count and shows the
 * icon, background, count and name, or at zero shows only the empty sprite with gray atlases. It
 * keeps the callback to run on click.
 */
using UnityEngine;
using System;
using Config;
using UILogic;
using Common;
using Data;

public class UISpeedItem : UIItemBase {

	public delegate void OnClickCallBack(ItemInfo info, UISpeedItem si);

	private UIAtlas mUIAtlas;
	private UIAtlas mBgUIAtlas;

	public OnClickCallBack m_OnClickCallBack;

	public GameObject itemObj;
	public UISprite iconSprite;
	public UISprite bgSprite;
	public UISprite selectBg;
	public UISprite noSprite;
	public UILabel numLabel;
	public UILabel nameLab;

    private ItemInfo m_info;
	private uint m_count;

	public override void CheckWidgets()
	{
	}

	public override void Init()
	{

	}

	public override void BindingEvent()
	{
		UIEventListenerEx.Get(itemObj).onClick = OnClickListener;
	}

	public override void Reset()
	{

	}

	private void OnClickListener(GameObject go)
	{
		// An item with count 0 ignores clicks, so the callback only fires for owned items and
		// receives the item info and this slot.
		if (m_count.Equals (0)) {
			return;
		}

		if (null != m_OnClickCallBack) {
			m_OnClickCallBack(m_info, this);
		}
	}

	public void FillUIData(ItemInfo info, OnClickCallBack callBack)
	{
		m_info = info;
		m_count = RoleItemData.Instance.GetCount (info.ID);

		// At zero count the gray atlases are still assigned to the sprites, even though those
		// sprites are hidden.
		if (m_count.Equals (0)) {
			mUIAtlas = AllAtlas.Instance.GetGrayAtlas (info.icon);
			mBgUIAtlas = AllAtlas.Instance.GetGrayAtlas (info.iconbg);

			iconSprite.gameObject.SetActive (false);
			noSprite.gameObject.SetActive (true);
			numLabel.gameObject.SetActive (false);
			bgSprite.gameObject.SetActive (false);
			nameLab.gameObject.SetActive (false);
		} else {
			mUIAtlas = AllAtlas.Instance.GetAtlas (info.icon);
			mBgUIAtlas = AllAtlas.Instance.GetAtlas (info.iconbg);
		
			iconSprite.gameObject.SetActive (true);
			noSprite.gameObject.SetActive (false);
			numLabel.gameObject.SetActive (true);
			bgSprite.gameObject.SetActive (true);
			nameLab.gameObject.SetActive (true);
		}

		iconSprite.atlas = mUIAtlas;
		bgSprite.atlas = mBgUIAtlas;

		iconSprite.spriteName = info.icon;
		bgSprite.spriteName = info.iconbg;
		numLabel.text = m_count.ToString ();

		// Each fill clears the selection highlight; SetSelectState turns it back on.
		selectBg.gameObject.SetActive (false);
		nameLab.text = info.Name;

		m_OnClickCallBack = callBack;
	}

	public void SetSelectState(bool b)
	{
		selectBg.gameObject.SetActive (b);
	}
}
