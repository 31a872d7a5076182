/*
 * Names one voice clip per notification in a flat record of strings, covering build, research,
 * repair, training, commander selection and battle start events.
 */
using LitJson;

namespace Config
{
    public class VoiceInfo
    {
        /// <summary>
        /// Each field is a voice clip name and is null when unset.
        /// </summary>
        public string building;                 //建筑完成建造、升级
        public string constructionComplete;     //侦察完成
        public string missionComplete;          //派遣完成
        public string newTechnologyAcquire;     //科技研发完成
        public string selectTarget;             //目标被选
        public string selectFeman;              //上阵女性指挥官
        public string selectMan;                //上阵男性指挥官
        public string training;                 //训练完成
        public string unitReady;                //补给升级完成
        public string unitRepaired;             //维修完成
        public string fightBegin;               //开战
    }
}
