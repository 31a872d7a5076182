/*
 * Holds a single voice name string per record.
 */
using LitJson;

namespace Config
{
    public class FightVoiceInfo
    {
        public string voiceName;               //语音名字名称
    }
}
