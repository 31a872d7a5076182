/*
 * Pairs an error code id with its tip text.
 */
namespace Config
{
    public class ErrorCodeInfo
    {
        public uint id;
        public string tips;
    }
}
