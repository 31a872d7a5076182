/*
 * Renders one chat line and turns clicks on it into actions. One of four Fill methods records the
 * channel, the message, an optional attached report and the sender's guild position, sets
 * mMsgType, and then calls FillChatData to write the labels, the channel icon and the rank and VIP
 * badges. An avatar click, or a content click on a plain message, opens the sender's role info. A
 * content click first looks for a coordinate link and moves the world map there; failing that, it
 * opens the attached battle report, practice playback or army war replay chosen by mMsgType.
 * System-channel lines have both click areas disabled.
 */
using UnityEngine;
using System;
using Common;
using Data;
using Config;
using Network;
using Scene;
using packet;

namespace UILogic
{
  public class UIChatItem : UIItemBase
  {
    /// <summary>
    /// Selects what a content-area click opens; it is set by whichever Fill method ran last and
    /// read by ClickChatArea and OnFinishedItemColor.
    /// </summary>
    public enum EMsgType
    {
      Common = 1,
      Report,
      Practice,

      //光荣战役战报
      ArmyWar,
    }

    public UISprite         mItemSprite;
    public UISprite         mTypeSprite;            // 哪个频道类型        
    public UISprite         mRankSprite;
    public UISprite         mRoleAreaSprite;
    public UILabel          mNameLabel;
    public UISprite         mVIPSprite;
    public UILabel          mVIPLabel;
    public UILabel          mContentLabel;          // 聊天内容
    public UISprite         mContentAreaSprite;
    public UILabel          mTimeLabel;
    public TweenColor       mItemTweenColor;

    private ChatData        mCurChatData;           // 存储聊天信息
    /// <summary>
    /// Only the report field matching mMsgType is read on click; fields left from an earlier fill
    /// are not cleared but are then ignored.
    /// </summary>
    private Data.PBReport   mBReport;               // 战报数据
    private PracticePlaybackData mPracticeData;     // 练兵战报
    private SCBattleReport  mArmyWarReport;         // 光荣战役战报

    private EChatType mChatType = EChatType.World;
    /// <summary>
    /// True after an avatar click, false after a content click; the dispatch opens a report only
    /// when this is false.
    /// </summary>
    private bool mClickAreaIsRole = true;           // 点击头像/内容区域
    private EMsgType mMsgType = EMsgType.Common;

    /// <summary>
    /// Coordinates parsed from a link in the content label, kept in fields so GotoTargetPosEx can
    /// read them after a deferred scene change.
    /// </summary>
    private int mTargetX = 1;                       // 目标位置x
    private int mTargetY = 1;                       // 目标位置y

    /// <summary>
    /// The default -1 stands for no guild position given; only the guild channels read it to choose
    /// the type icon.
    /// </summary>
    private int mGuildPos = -1;                     // 联盟官衔

    public ChatData CurChatData
    {
      get { return mCurChatData; }
    }

    public override void CheckWidgets()
    {
    }

    public override void Init()
    {
  
    }

    public override void BindingEvent()
    {
      // Avatar and content areas get separate handlers so each can record which area was clicked
      // before the shared dispatch.
      UIEventListenerEx.Get(mRoleAreaSprite.gameObject).onClick    = OnClickRoleArea;
      UIEventListenerEx.Get(mContentAreaSprite.gameObject).onClick = OnClickContentArea;
    }

    public override void Reset()
    {

    }

    private void OnClickRoleArea(GameObject go)
    {
      mClickAreaIsRole = true;
      ClickChatArea();
    }

    private void OnClickContentArea(GameObject go)
    {
      mClickAreaIsRole = false;
      if (mContentLabel != null)
      {
        // NGUI's GetUrlAtPosition gives the url of a [url=...] link under the last touch, or an
        // empty result when no link was hit.
        string findID = mContentLabel.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (!string.IsNullOrEmpty(findID))
        {
          // A link is read as "x|y", e.g. "120|45" sets mTargetX to 120 and mTargetY to 45; parts
          // after the second are ignored.
          string[] arr = findID.Split(new char[] { '|' });
          // If either part is not an integer, the click is handled like any other content click.
          if (arr.Length >= 2 && int.TryParse(arr[0], out mTargetX) && int.TryParse(arr[1], out mTargetY))
          {
            GotoTargetPos();
            return;
          }
        }
      }

      // No coordinate link was hit, so the click goes to the normal message dispatch.
      ClickChatArea();
    }

    public void GotoTargetPos()
    {
      // When Global.CanGotoWorld returns false the jump does nothing.
      if (Global.CanGotoWorld())
      {
        if (SceneManager.Instance.CurrSceneType != SceneType.World)
        {
          // Outside the world scene the jump is deferred by passing GotoTargetPosEx as the
          // callback of the scene-change popup.
          PopupManager.Instance.ChangeScenePopup.ShowChange(SceneType.World, GotoTargetPosEx, true);
        }
        else
        {
          GotoTargetPosEx();
        }
      }
    }

    private void GotoTargetPosEx()
    {
      // Switches to the main UI, centres the map area on the target, then positions the world map
      // at the same cell with the values cast to uint.
      UIManager.Instance.ShowUI(UIType.Main);
      MapAreaManager.Instance.ViewCoord(mTargetX, mTargetY);
      Logic.WorldMap.Instance.Positioning((uint)mTargetX, (uint)mTargetY);
    }

    private void OnFinishedItemColor()
    {
      // Re-enables both click areas before running the same dispatch as ClickChatArea.
      SetButtonAreaEnabled(true);

      if (mMsgType == EMsgType.Report && !mClickAreaIsRole)
      {
        UIManager.Instance.BattleReportUI.ShowReport(ECloseReportGoto.Chat, mBReport);
      }
      else if (mMsgType == EMsgType.Practice && !mClickAreaIsRole)
      {
        RolePracticeData.Instance.PlaybackPractice(EPlayType.ChatPracticePlayback, mPracticeData);
      }
      // 光荣战役战报
      else if (mMsgType == EMsgType.ArmyWar && !mClickAreaIsRole)
      {
        if (mArmyWarReport != null)
        {
          BattleReportData.Instance.AssignBattleReport(mArmyWarReport);
          UIManager.Instance.FightUI.FillData(EPlayType.ChatArmyWarPlayback);

          uint sceneID = BattleReportData.Instance.SceneID;
          FightSceneInfo fInfo = ConfigManager.Instance.FightSceneConfig.GetInfo(sceneID);

          PopupManager.Instance.ChangeScenePopup.ShowChange((SceneType)(int)fInfo.SceneType, true);
        }
      }
      else
      {
          PopupManager.Instance.RoleInfoPopup.ShowRoleInfo(mCurChatData.Base);
      }
    }

    // 点击消息
    private void ClickChatArea()
    {
      // Report branches need a content-area click; avatar clicks and plain messages fall through
      // to the role-info popup.
      if (mMsgType == EMsgType.Report && !mClickAreaIsRole)
      {
        UIManager.Instance.BattleReportUI.ShowReport(ECloseReportGoto.Chat, mBReport);
      }
      else if (mMsgType == EMsgType.Practice && !mClickAreaIsRole)
      {
        RolePracticeData.Instance.PlaybackPractice(EPlayType.ChatPracticePlayback, mPracticeData);
      }
      // 光荣战役战报
      else if (mMsgType == EMsgType.ArmyWar && !mClickAreaIsRole)
      {
        // A null army war report makes the click do nothing.
        if (mArmyWarReport != null)
        {
          // The report must be assigned before SceneID is read, because the scene to change to
          // comes from BattleReportData; the config's scene type is converted to SceneType through
          // int.
          BattleReportData.Instance.AssignBattleReport(mArmyWarReport);
          UIManager.Instance.FightUI.FillData(EPlayType.ChatArmyWarPlayback);

          uint sceneID = BattleReportData.Instance.SceneID;
          FightSceneInfo fInfo = ConfigManager.Instance.FightSceneConfig.GetInfo(sceneID);

          PopupManager.Instance.ChangeScenePopup.ShowChange((SceneType)(int)fInfo.SceneType, true);
        }
      }
      else
      {
        PopupManager.Instance.RoleInfoPopup.ShowRoleInfo(mCurChatData.Base);
      }
    }

    // 填充聊天数据
    private void FillChatData()
    {
      mTimeLabel.text = mCurChatData.Base.Time;

      // 获取配置文件信息
      SingleInfo sInfo = ConfigManager.Instance.SingleConfig.GetInfo();

      // 是否系统频道
      bool isSys = (mChatType == EChatType.Sys);

      // Rank and VIP badges and both click areas are off for the system channel; for other
      // channels the VIP badge can still be hidden below.
      mRankSprite.gameObject.SetActive(!isSys);
      mVIPSprite.gameObject.SetActive(!isSys);
      SetButtonAreaEnabled(!isSys);

      RankInfo rInfo;
      // Rank 0, or a rank with no config entry, leaves the rank sprite name as it was.
      if (mCurChatData.Base.Rank != 0)
      {
        rInfo = ConfigManager.Instance.RankConfig.GetInfo(mCurChatData.Base.Rank);
        if (rInfo != null)
        {
          mRankSprite.spriteName = rInfo.Icon;
        }
      }

      if (!isSys)
      {
        // A VIP level of zero or less hides the badge even outside the system channel.
        if (mCurChatData.Base.VIP <= 0)
        {
          mVIPSprite.gameObject.SetActive(false);
        }
        else
        {
          mVIPLabel.text = mCurChatData.Base.VIP.ToString();
        }
      }

      ColorInfo colorInfo = ConfigManager.Instance.ColorConfig.GetInfo();
      IconInfo iconInfo   = ConfigManager.Instance.IconConfig.GetInfo();
      switch (mChatType)
      {
        case EChatType.World:
        case EChatType.WorldReport:
        case EChatType.WorldArmyWar:
          // World-type lines show the plain name with a ": " separator before the content and no
          // colour tag.
          mNameLabel.text    = mCurChatData.Base.Name;             
          mContentLabel.text = ": " + mCurChatData.Content;
          mTypeSprite.spriteName = iconInfo.WorldChat;
          break;

        case EChatType.Priv:
          // 私聊是自己说的话
          if (mCurChatData.Base.ID == RoleBaseData.Instance.ID)
          {
            // Colour prefixes from ColorConfig are closed with NGUI's [-] tag so the colour ends
            // with each label.
            mNameLabel.text    = colorInfo.PrivateMsg + sInfo.meStr + "[-]";
            mContentLabel.text = colorInfo.PrivateMsg + string.Format(sInfo.SaidToWho, mCurChatData.Base.Name, mCurChatData.Content) + "[-]";
          }
          else
          {
            mNameLabel.text    = colorInfo.PrivateMsg + mCurChatData.Base.Name + "[-]";
            mContentLabel.text = colorInfo.PrivateMsg + string.Format(sInfo.SaidToMe, mCurChatData.Content)   + "[-]";
          }
          mTypeSprite.spriteName = iconInfo.PrivateChat;
          break;

        case EChatType.Sys:
          mNameLabel.text    = colorInfo.SysMsg + sInfo.sysMsg + "[-]";
          mContentLabel.text = colorInfo.SysMsg + mCurChatData.Content + "[-]";
          mTypeSprite.spriteName = iconInfo.SysMsg;
          break;

        case EChatType.ArmyGroup:
        case EChatType.ArmyGroupReport:
        case EChatType.ArmyGroupArmyWar:
          mNameLabel.text    = colorInfo.ArmyGroupMsg + mCurChatData.Base.Name + "[-]";
          mContentLabel.text = colorInfo.ArmyGroupMsg + ": " + mCurChatData.Content + "[-]";
          // Positions 3 and 2 get their own icons; 0, the default -1 and any other value use the
          // member icon.
          if (mGuildPos == 3)
          {
            mTypeSprite.spriteName = iconInfo.GuildDoyen;
          }
          else if (mGuildPos == 2)
          {
            mTypeSprite.spriteName = iconInfo.GuildViceDoyen;
          }
          else if (mGuildPos == 0)
          {
            mTypeSprite.spriteName = iconInfo.GuildMember;
          }
          else
          {
            mTypeSprite.spriteName = iconInfo.GuildMember;
          }

          break;
      }
    }

    // 设置聊天信息
    public void FillChatInfo(EChatType chatType, ChatData data, int guildPos = -1)
    {
      // Each Fill method sets its fields before FillChatData, which reads mChatType, mCurChatData
      // and mGuildPos.
      mMsgType  = EMsgType.Common;
      mChatType = chatType;
      mCurChatData = data;
      mGuildPos = guildPos;

      FillChatData();
    }

    // 设置战报
    public void FillReportInfo(EChatType chatType, ChatData data, Data.PBReport report, int guildPos = -1)
    {
      mMsgType     = EMsgType.Report;
      mChatType    = chatType;
      mCurChatData = data;
      mBReport     = report;
      mGuildPos    = guildPos;

      FillChatData();
    }

    // 练兵战报
    public void FillPracticeInfo(EChatType chatType, ChatData data, PracticePlaybackData practiceData, int guildPos = -1)
    {
      mMsgType = EMsgType.Practice;
      mChatType    = chatType;
      mCurChatData = data;
      mPracticeData = practiceData;
      mGuildPos = guildPos;

      FillChatData();
    }

    // 光荣战役战报
    public void FillArmyWarInfo(EChatType chatType, ChatData data, SCBattleReport scBReport, int guildPos = -1)
    {
      mMsgType        = EMsgType.ArmyWar;
      mChatType       = chatType;
      mCurChatData    = data;
      mArmyWarReport  = scBReport;
      mGuildPos       = guildPos;

      FillChatData();
    }

    /// <summary>
    /// Toggles the sprites' enabled flag on both click areas; system lines turn them off in
    /// FillChatData.
    /// </summary>
    private void SetButtonAreaEnabled(bool canClick)
    {
      mRoleAreaSprite.enabled      = canClick;
      mContentAreaSprite.enabled   = canClick;
    }
  }
}
