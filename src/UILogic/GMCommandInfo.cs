/*
 * Pairs a function string with its description string as a value.
 */
namespace UILogic
{
    public struct GMCommandInfo
    {
        public string Func;
        public string Des;

        public GMCommandInfo(string func, string des)
        {
            this.Func = func;
            this.Des = des;
        }
    }
}
