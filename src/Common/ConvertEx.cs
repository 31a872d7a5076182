using System.Text;

namespace Common
{
    public static class ConvertEx
    {
        public static string UTF8ToStr(this byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
#if NETFX_CORE
            return Encoding.GetEncoding("utf-8").GetString(bytes, 0, bytes.Length);
#else
            return Encoding.UTF8.GetString(bytes);
#endif
        }

        public static string UTF8ToStr(byte[] bytes, int index, int count)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            return Encoding.UTF8.GetString(bytes, index, count);
        }

        public static byte[] StrToUTF8(string str)
        {
#if NETFX_CORE
            return Encoding.GetEncoding("utf-8").GetBytes(str);
#else
            return Encoding.UTF8.GetBytes(str);
#endif
        }
    };
};
