/*
 * Holds the widget references for the world-map tap tip: four direction buttons, a circle and
 * position label, a player info group and a resource info group. The class has only fields and no
 * behavior of its own.
 */
using UnityEngine;

public class UIWorldClickTip : MonoBehaviour
{		
	///左
	public UIButton m_LeftButton;
	///上
	public UIButton m_TopButton;
	///右
	public UIButton m_RightButton;
	///下
	public UIButton m_BottomButton;
	public GameObject m_Circle;
	public UILabel m_PosLabel;

	/// <summary>
	/// Player details group: head, rank, name, level, id, legion, fighting value, a mail button and
	/// a tappable position.
	/// </summary>
	public GameObject m_UserInfo;
	public UISprite m_UserHead;
	public UISprite m_UserMilitaryRank;
	public UILabel m_UserName;
	public UILabel m_UserLevel;
	public UILabel m_RoleID;
	public UILabel m_LegionName;
	public UILabel m_Fighting;
	public UIButton m_MailButton;
	public UILabel m_UserPos;
	public UIButton m_UserPosButton;

	/// <summary>
	/// Resource details group: name, level, speed and a tappable position.
	/// </summary>
	public GameObject m_ResourceInfo;
	public UILabel m_ResourceName;
	public UILabel m_ResourceLevel;
	public UILabel m_Speed;
	public UILabel m_ResPos;
	public UIButton m_ResPosButton;
}
