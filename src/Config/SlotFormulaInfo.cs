/*
 * Holds slot text, plus a scroll time as an int and a pitch time as a double.
 */
using LitJson;

namespace Config
{
    public class SlotFormulaInfo
    {
        public string Desc;             //战备转盘文本
        public int SlotScrollTime;
        public double SlotBeginScrollPitchTime;     //开始滚动转盘 间距的时间
    }
}
