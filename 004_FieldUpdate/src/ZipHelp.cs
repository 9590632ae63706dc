/*
 * Compresses one file into a zip archive and extracts a password-protected zip archive into a
 * folder, both using SharpZipLib streams and a copy buffer. Zip wraps the output file stream in a
 * ZipOutputStream holding one entry named after the source file. UnZip walks the ZipInputStream
 * entries, recreating folders and copying each file's bytes, and turns any exception into a false
 * result.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace FieldUpdate
{
    class ZipHelp
    {
        /// <summary>对文件进行压缩</summary>
        /// <param name="SrcFile">待压文件</param>
        /// <param name="DstFile">目标压缩文件</param>
        /// <param name="BufferSize">压缩数据存放的缓冲区大小</param>
        public static void Zip(string SrcFile, string DstFile, int BufferSize)
        { 
            FileStream fileStreamIn = new FileStream(SrcFile, FileMode.Open, FileAccess.Read);

            FileStream fileStreamOut = new FileStream(DstFile, FileMode.Create, FileAccess.Write);

            ZipOutputStream zipOutStream = new ZipOutputStream(fileStreamOut);

            byte[] buffer = new Byte[BufferSize];

            // The entry takes only the file name, so the archive holds one file at its root with
            // no folder path.
            ZipEntry entry = new ZipEntry(Path.GetFileName(SrcFile));

            zipOutStream.PutNextEntry(entry);

            int size;

            // Read returns 0 at end of file, and that final zero-length Write adds nothing, so the
            // do-while copies exactly the source bytes.
            do
            {
                size = fileStreamIn.Read(buffer, 0, buffer.Length);

                zipOutStream.Write(buffer, 0, size);
            } while (size > 0);

            // The zip stream is closed first so it finishes the entry and writes the archive's
            // trailing directory through fileStreamOut before that stream is closed.
            zipOutStream.Close();

            fileStreamOut.Close();

            fileStreamIn.Close();
        }

        /// <summary>对压缩文件进行解压缩</summary>
        /// <param name="SrcFile">待解压的文件</param>
        /// <param name="DstFile">目标解压文件夹</param>
        /// <param name="BufferSize">压缩数据存放的缓冲区大小</param>
        public static bool UnZip(string SrcFile, string DstFile, int BufferSize)
        {
            BufferSize = 114432;
            try
            {
                FileStream fileStreamIn = new FileStream(SrcFile, FileMode.Open, FileAccess.Read);
                ZipInputStream zipInStream = new ZipInputStream(fileStreamIn);
                // Encrypted entries are read with the password set here on the input stream.
                zipInStream.Password = "ZIP_PASSWORD_PLACEHOLDER";
                ZipEntry entry;

                int size;

                byte[] buffer = new Byte[BufferSize];

                // The trailing backslash makes the base path end in a separator, so a sibling
                // folder whose name only starts with the destination name fails the prefix test
                // below.
                string baseFullPath = Path.GetFullPath(DstFile + @"\");

                while ((entry = zipInStream.GetNextEntry()) != null)
                {
                    // An entry whose name resolves to a path outside the destination folder, for
                    // example through '..' parts, is skipped; the comparison ignores case.
                    string targetPath = Path.GetFullPath(DstFile + @"\" + entry.Name);
                    if (!targetPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(targetPath);
                        continue;
                    }

                    // Parent folders are created first because an archive may list a file without
                    // a separate directory entry for its folder.
                    Directory.CreateDirectory(Path.GetDirectoryName(targetPath));

                    FileStream fileStreamOut = new FileStream(targetPath, FileMode.Create, FileAccess.Write);

                    // Read on the zip stream returns 0 at the end of the current entry, not the
                    // end of the archive, so each run of this loop copies one file.
                    while ((size = zipInStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileStreamOut.Write(buffer, 0, size);
                    }

                    fileStreamOut.Close();
                }

                zipInStream.Close();

                fileStreamIn.Close();
            }
            catch
            {
                // Any failure, such as a missing source file or a corrupt archive, returns false,
                // and files already written stay in place.
                return false;
            }
            return true;
        }
    }
}
