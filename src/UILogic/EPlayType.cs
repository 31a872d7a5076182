namespace UILogic
{
    public enum EPlayType
    {
        /// <summary>
        /// Starts at 1; the playback source determines how a fight is replayed.
        /// </summary>
        RealTimePlay = 1,   //实时播放战斗
        MailPlayback,   //邮件的战斗回放
        PracticePlayback,   //军事演习战报回放
        ChatPracticePlayback,   //聊天的军演回放
        BossWar,    //boss战
        ArmyWarPlayback,    //课题研究---罪潮之源--战斗回放
        ChatArmyWarPlayback //课题研究--聊天--罪潮之源--战斗回放
    }
}
