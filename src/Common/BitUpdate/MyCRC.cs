using System;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;

namespace Common.BitUpdate
{
    /// <summary>
    /// CRC码计算: the CRC-32 (IEEE 802.3, as zip and zlib compute it) of a file's bytes, which
    /// filelist.txt and the version file carry as 8 lowercase hex digits ({0:x8}).
    /// </summary>
    public class MyCRC
    {
        /// <summary>
        /// 计算文件的CRC码; 0 when the file is missing or can't be read.
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns>CRC-32</returns>
        static public uint Sum(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return 0;
            }

            try
            {
                byte[] bytes = File.ReadAllBytes(path);
                Crc32 crc = new Crc32();
                crc.Update(bytes);
                return (uint)crc.Value;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
