/*
 * Enumerations for background music, voice cues, text-or-emoji segments and the
 * building-environment science type.
 */
namespace Common
{
    public enum EBKMusicType
    {
        LoginBKMusic = 0,
        MainBKMusic,
        ResourceBKMusic,
        WorldBKMusic,
        FightStartBKMusic,
        FightBKMusic,
    }

    public enum EVoiceType
    {
        BuildComplete = 0,
        MissionComplete,
    }

    public enum EmojiTextType
    {
        Text = 0,
        Emoji,
    }

    /// <summary>
    /// ScienceUpReqInfo.ScienceType of the building environment sciences.
    /// </summary>
    public enum EScienceEffectTypeDef
    {
        BuildEnv = 1,
    }
}
