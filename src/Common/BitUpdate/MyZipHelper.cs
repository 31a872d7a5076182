/*
 * Extracts every entry of a zip archive into a target folder, with the given password set on the
 * stream. Entries are read in sequence from one ZipInputStream, so each entry's data is copied
 * straight after GetNextEntry positions the stream on it. Each entry path is joined to the folder
 * and resolved, and the entry is skipped unless both its folder and its file resolve beneath the
 * folder's full path. A folder is created for every accepted entry. A file is written only when it
 * is absent or when overWrite is true.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Common.BitUpdate
{
    public class MyZipHelper
    {
        public static void UnZip(String zipedFile, String strDirectory, String password, bool overWrite)
        {
            // The trailing backslash lets entry folders and names be appended by plain
            // concatenation. It also makes the base path end in a separator, so the prefix test
            // compares whole folder names: "C:\out\" does not prefix "C:\outside\".
            if (strDirectory.EndsWith("\\") == false)
            {
                strDirectory += "\\";
            }

            String baseFullPath = Path.GetFullPath(strDirectory);

            using (var s = new ZipInputStream(File.OpenRead(zipedFile)))
            {
                s.Password = password;
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = string.Empty;
                    string pathToZip = string.Empty;
                    pathToZip = theEntry.Name;

                    if (pathToZip != String.Empty)
                    {
                        // The appended backslash lets the file name follow directly, so entry
                        // "sub/a.txt" is written to the target plus "sub\" plus "a.txt".
                        directoryName = Path.GetDirectoryName(pathToZip) + "\\";
                    }

                    String fileName = Path.GetFileName(pathToZip);

                    if (!IsUnderDirectory(baseFullPath, strDirectory + directoryName)
                        || !IsUnderDirectory(baseFullPath, strDirectory + directoryName + fileName))
                    {
                        continue;
                    }

                    Directory.CreateDirectory(strDirectory + directoryName);

                    if (fileName != String.Empty)
                    {
                        // When an existing file is kept, the entry's bytes are left unread, and
                        // the next GetNextEntry moves past them.
                        if ((File.Exists(strDirectory + directoryName + fileName) && overWrite != false)
                          || (File.Exists(strDirectory + directoryName + fileName) == false))
                        {
                            using (var streamWriter = File.Create(strDirectory + directoryName + fileName))
                            {
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns only the current entry's decompressed bytes, so
                                    // a result of zero marks the end of that entry.
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                                streamWriter.Close();
                            }
                        }
                    }
                }
                s.Close();
            }
        }

        /// <summary>
        /// GetFullPath resolves ".." segments before the ordinal prefix test, so an entry such as
        /// "../x" lands outside the base and fails the test.
        /// </summary>
        private static bool IsUnderDirectory(String baseFullPath, String path)
        {
            return Path.GetFullPath(path).StartsWith(baseFullPath, StringComparison.Ordinal);
        }
    };
};
