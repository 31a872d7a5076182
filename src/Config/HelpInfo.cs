namespace Config
{
    //知识帮助
    public class HelpInfo
    {
        /// <summary>
        /// Help entry with a numeric type beside its text fields.
        /// </summary>
        public uint index;              // 序号
        public string title;            // 名称
        public uint type;               // 类型
        public string desc;             // 描述
    }
}
