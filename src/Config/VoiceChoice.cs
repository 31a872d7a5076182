/*
 * Describes one selectable voice: a string ID, a speaker name and two voice paths.
 */
using LitJson;
using Common;

namespace Config
{
    public class VoiceChoice
    {
        public string ID;               //语音标签
        public string Name;             //语音说话者名称（如：图_战车）
        public string VoicePath;
        public string FightVoicePath;   //战车战斗语音路径
    }
}
