using System;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Reflection;

using WELBELIX.CommonLibrary.Support;

namespace WELBELIX.CommonLibrary
{
    /// <summary>
    /// File library
    /// </summary>
    public class FileLibrary
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public FileLibrary()
            : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Get common user path for installed applications, eg:
        /// c:\Documents and Settings\All Users\Application Data\CompanyName\ApplicationName
        /// </summary>
        public static string GetCommonUserPath(string companyName, string applicationName)
        {
            // The company and application names are joined with a backslash, so the result always
            // has two levels under the shared application data folder, for example
            // CommonApplicationData\Acme\Tool.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                companyName + @"\" + applicationName);
        }

        /// <summary>
        /// Get local user path for installed applications, eg:
        /// c:\Documents and Settings\Username\Local Settings\Application Data\CompanyName\ApplicationName
        /// </summary>
        public static string GetLocalUserPath(string companyName, string applicationName)
        {
            // This is the same layout as GetCommonUserPath, but it is rooted in the per-user local
            // application data folder.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                companyName + @"\" + applicationName);
        }

        /// <summary>
        /// Ensure a path file exists; create if needed.
        /// </summary>
        public static void EnsurePathExists(string fileName)
        {
            // A bare file name yields an empty directory name. A root path yields null.
            string path = Path.GetDirectoryName(fileName);
            if(! string.IsNullOrEmpty(path) && ! Directory.Exists(path))
            {
                // CreateDirectory also creates any missing parent folders. It does nothing if the
                // folder already exists.
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Ensure a file exists; create if needed.
        /// </summary>
        public static void EnsureFileExists_UTF8(string fileName)
        {
            if(! File.Exists(fileName))
            {
                // File.CreateText creates an empty UTF-8 file. Closing it right away releases the
                // handle so the caller can reopen the file.
                StreamWriter streamWriter = File.CreateText(fileName);
                streamWriter.Close();
            }
        }

        /// <summary>
        /// GetWindowsSystemDrive - Get the system drive: C:\
        /// </summary>
        public static string GetSystemDrive()
        {
            string systemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The first three characters of the system folder give the drive root, for example
            // C:\Windows\system32 becomes C:\.
            return systemPath.Substring(0, Math.Min(3, systemPath.Length));
        }

        /// <summary>
        /// GetWindowsDirectory - Get Windows directory: C:\WINDOWS or some variation
        /// </summary>
        public static string GetWindowsDirectory()
        {
            string systemDirectory = Environment.SystemDirectory;
            // This drops the last folder of the system directory, so C:\WINDOWS\system32 becomes
            // C:\WINDOWS.
            int position = systemDirectory.LastIndexOf("\\");
            string windowsDirectory = systemDirectory.Substring(0, Math.Max(0, position));

            return windowsDirectory;
        }

        /// <summary>
        /// Get the directory of the currently executing assembly
        /// </summary>
        public static string GetExecutionDirectory(Assembly executingAssembly)
        {
            string fullyQualifiedLocation = executingAssembly.Location;
            // This keeps everything before the last backslash of the assembly path, without a
            // trailing separator.
            return Path.GetDirectoryName(fullyQualifiedLocation);
        }


        /// <summary>
        /// OpenFolder Open a windows explorer for a specific path
        /// </summary>
        public static void OpenFolder(string pathToOpen)
        {
            Process process = new Process();
            // explorer.exe is started from the Windows folder by full path instead of being looked
            // up on the search path.
            process.StartInfo.FileName = GetWindowsDirectory() + @"\explorer.exe";
            process.StartInfo.Arguments = pathToOpen;
            process.Start();
        }

        /// <summary>
        /// Check if we have write permission for the given path
        /// </summary>
        public static bool IsAuthorizedForWrite(string path)
        {
            // The result stays false unless the read/write open succeeds. An exception from the
            // open is not caught here and reaches the caller.
            bool ok = false;
            FileStream fileStream = null;
            bool fileExists = File.Exists(path);

            // Do not write to a read-only file
            if((fileExists) && (IsReadOnly(path)))
                return ok;

            // Try opening the file with read/write access
            try
            {
                //ALWAYS Dispose the new FileStream
                fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                ok = true;
            }

            finally
            {
                // The stream is closed even if the open succeeded, so the test never holds the
                // file open.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            // OpenOrCreate may have created the file. This removes it only when it did not exist
            // before, and any failure to delete is ignored.
            try
            {
                // Delete the test file (if it did not exist prior to the test)
                if((!fileExists) && (File.Exists(path)))
                    File.Delete(path);
            }

            catch
            {
            }

            return ok;
        }

        public static bool IsReadOnly(string path)
        {
            // GetAttributes throws if the path does not exist, so callers check existence first.
            return((File.GetAttributes(path) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
        }

        /// <summary>
        /// Returns true when both files have the same length and the same SHA-1 hash. A missing
        /// file throws rather than returning false.
        /// </summary>
        public static bool BinaryCompareFiles(string fileName1, string fileName2)
        {
            FileStream fileStream_1 = null;
            FileStream fileStream_2 = null;

            try
            {
                fileStream_1 = new FileStream(fileName1, FileMode.Open, FileAccess.Read);
                fileStream_2 = new FileStream(fileName2, FileMode.Open, FileAccess.Read);

                // Unequal size is very fast check
                if(fileStream_1.Length != fileStream_2.Length)
                {
                    return false;
                }

                SHA1CryptoServiceProvider hasher_1 = new SHA1CryptoServiceProvider();
                byte[] hash_1 = hasher_1.ComputeHash(fileStream_1);

                SHA1CryptoServiceProvider hasher_2 = new SHA1CryptoServiceProvider();
                byte[] hash_2 = hasher_2.ComputeHash(fileStream_2);

                // Both arrays come from SHA-1, so they are always 20 bytes long and can be
                // compared index by index.
                for(int i = 0; i < hash_1.Length; i++)
                {
                    if(hash_1[i] != hash_2[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            finally
            {
                if(fileStream_1 != null)
                {
                    fileStream_1.Close();
                }

                if(fileStream_2 != null)
                {
                    fileStream_2.Close();
                }
            }
        }

        /// <summary>
        /// Copies fileName to a .bak file beside it, for example data.xml to data.bak. Failures are
        /// logged and never thrown.
        /// </summary>
        public static void MakeBackup(string fileName, LogFile logFile)
        {
            try
            {
                // A file that is already a .bak is skipped, so the backup is never backed up.
                if (!fileName.EndsWith(".bak"))
                {
                    string bakFileName = Path.ChangeExtension(fileName, "bak");
                    // The copy is skipped when an identical backup already exists. This avoids
                    // rewriting a backup that has not changed.
                    if ((!File.Exists(bakFileName)) ||
                        ((File.Exists(bakFileName)) && (!FileLibrary.BinaryCompareFiles(fileName, bakFileName))))
                    {
                        //Make sure we have permission to backup the file, may not if running without permission
                        //(and application data has been moved)
                        if (FileLibrary.IsAuthorizedForWrite(bakFileName))
                        {
                            logFile.WriteTimeStampLine("[FileLibrary.MakeBackup] Backing up: " + fileName);
                            File.Copy(fileName, bakFileName, true);
                        }

                        else
                        {
                            logFile.WriteTimeStampLine("[FileLibrary.MakeBackup] Not authorized for write for: " + fileName);
                        }
                    }
                }
            }

            catch (Exception e)
            {
                logFile.WriteTimeStampLine("[FileLibrary.MakeBackup] Failed to make backup for: " + fileName);
                logFile.WriteTimeStampLine("[FileLibrary.MakeBackup] Message: " + e.Message);
            }
        }

        /// <summary>
        /// Checks that the first and last four bytes of the stream both hold expectedMagicNumber.
        /// Any read error counts as a mismatch.
        /// </summary>
        public static bool CheckFileBookEnds(BinaryReader reader, int expectedMagicNumber, int returnToOffset)
        {
            try
            {
                // Read magic number from beginning of file
                reader.BaseStream.Seek(0, SeekOrigin.Begin);
                int magicNumber = reader.ReadInt32();
                if (magicNumber != expectedMagicNumber)
                {
                    return false;
                }

                // Read magic number from end of file
                reader.BaseStream.Seek(-4, SeekOrigin.End);
                magicNumber = reader.ReadInt32();
                if (magicNumber != expectedMagicNumber)
                {
                    return false;
                }
            }

            catch
            {
                return false;
            }

            finally
            {
                // The stream is always moved back to returnToOffset, whether the check passes or
                // fails, so the caller can keep reading.
                reader.BaseStream.Seek(returnToOffset, SeekOrigin.Begin);
            }

            return true;
        }

        /// <summary>
        /// Reads the whole file into one array. bytesRead may be less than the length, because a
        /// single Read call can return fewer bytes.
        /// </summary>
        public static void ReadFileBytes(string fileName, out byte[] fileData, out int bytesRead)
        {
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            fileData = new byte[stream.Length];
            // The cast limits this to files under 2 GB.
            bytesRead = stream.Read(fileData, 0, (int)stream.Length);
            stream.Close();
        }


        #endregion
    }
}
