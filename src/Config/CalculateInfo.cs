namespace Config
{
    public class CalculateInfo
    {
        /// <summary>
        /// Example: with DisBaseTime 100, DisRateTime 60 and an amount of 500, the time is 60 /
        /// (500 / 100) = 12 seconds.
        /// </summary>
        public uint DisBaseTime;        //量的基数 公式：DisRateTime / (量/DisBaseTime)*
        public uint DisRateTime;        //时间 （单位：秒）
    }
}
