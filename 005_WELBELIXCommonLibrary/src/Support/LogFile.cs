/*
 * Appends timestamped and plain text lines to a single log file, opening it in append mode for
 * each line and closing it straight afterwards, so no handle stays open between writes. The
 * constructor creates the folder and file if they are missing, then empties the file once it has
 * grown past the given size. Every public write funnels into WriteTimeStampLine or WriteLine,
 * which lock the instance around the open-write-close sequence because the writer lives in a
 * shared field. If the file cannot be opened, the line is dropped without an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

using WELBELIX.CommonLibrary;
using System.Diagnostics;

namespace WELBELIX.CommonLibrary.Support {
    public class LogFile {
        #region Constructor

        /// <summary>
        /// The path must be created before the file, and the file before the purge, since the purge
        /// measures size by opening the file for appending.
        /// </summary>
        public LogFile(string logFilePathAndName, int maxFileSizeInBytes)
            : base() {
            // Save parameters
            m_logFilePathAndName = logFilePathAndName;

            // Ensure log file path exists
            FileLibrary.EnsurePathExists(logFilePathAndName);
            FileLibrary.EnsureFileExists_UTF8(logFilePathAndName);

            // Purge if file is too big
            PurgeLogFileIfExceedsMaxSize(maxFileSizeInBytes);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Output order is a blank line and the header, the optional module list, then the message
        /// and stack trace, each on its own timestamped line.
        /// </summary>
        public void LogUnhandledException(Exception exception, bool writeLoadedModules) {
            WriteTimeStampLine("*** UNHANDLED EXCEPTION ***", true);
            if (writeLoadedModules) {
                WriteLoadedModules();
            }
            WriteTimeStampLine(exception.Message, false);
            WriteTimeStampLine(exception.StackTrace, false);
        }

        public void WriteOperatingSystem() {
            WriteLine(Environment.OSVersion.VersionString);
        }

        public void WriteLoadedModules() {
            List<string> loadedModules = ProcessLibrary.GetLoadedModules();
            foreach (string module in loadedModules) {
                WriteLine(module);
            }
        }

        /// <summary>
        /// Produces lines such as "[FileLibrary.MakeBackup] text" after the timestamp.
        /// </summary>
        public void WriteMethodMessage(string className, string methodName, string text) {
            WriteTimeStampLine("[" + className + "." + methodName + "] " + text);
        }

        public void WriteMethodMessage(string className, string methodName, string text, bool useTimeStamp) {
            if (useTimeStamp) {
                WriteMethodMessage(className, methodName, text);
            }
            else {
                WriteLine("[" + className + "." + methodName + "] " + text);
            }
        }

        public void WriteHandledException(string className, string methodName, Exception e) {
            WriteTimeStampLine("[" + className + "." + methodName + "] " + "Exception Message: " + e.Message);
        }

        /// <summary>
        /// The two lines are written under separate locks, so a line from another thread may fall
        /// between them.
        /// </summary>
        public void WriteHandledException(string className, string methodName, Exception e, string text) {
            WriteTimeStampLine("[" + className + "." + methodName + "] " + text);
            WriteLine("  Exception Message: " + e.Message);
        }

        public void WriteHandledExceptionWithInner(string className, string methodName, Exception e, string text) {
            WriteTimeStampLine("[" + className + "." + methodName + "] " + text);
            WriteLine("  Exception Message: " + e.Message);
            if (e.InnerException != null) {
                WriteLine("  Inner Exception Message: " + e.InnerException.Message);
            }
        }

        public void WriteTimeStampLine(string text) {
            WriteTimeStampLine(text, false);
        }

        public void WriteTimeStampLine(string text, bool writeLineBefore) {
            lock (this) {
                if (OpenStreamWriter()) {
                    if (writeLineBefore) {
                        // Write blank line first
                        StreamWriter.WriteLine();
                    }
                    StreamWriter.WriteLine(FormatDateTimeNow() + " " + text);
                    CloseStreamWriter();
                }
            }
        }

        public void WriteLine(string text) {
            lock (this) {
                if (OpenStreamWriter()) {
                    StreamWriter.WriteLine(text);
                    CloseStreamWriter();
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Opening for append places the position at the end, so the position equals the file
        /// length: with a 1000-byte limit, a 1500-byte file is purged and a file of exactly 1000
        /// bytes is kept.
        /// </summary>
        private void PurgeLogFileIfExceedsMaxSize(Int64 maxSizeInBytes) {
            // This is actually a fast way to get file size
            if (OpenStreamWriter()) {
                Int64 size = StreamWriter.BaseStream.Position;
                CloseStreamWriter();

                if (size > maxSizeInBytes) {
                    try {
                        // A failed delete is ignored; the file then still exists, so the recreate
                        // below does nothing and the purge note is appended to the old content.
                        try {
                            File.Delete(LogFilePathAndName);
                        }

                        catch {
                        }
                    }

                    finally {
                        FileLibrary.EnsureFileExists_UTF8(LogFilePathAndName);
                        WriteTimeStampLine("*** Log file purged; exceeded maximum size ***");
                    }
                }
            }
        }

        /// <summary>
        /// On failure the field stays as it was, which after CloseStreamWriter is null, and callers
        /// skip the write.
        /// </summary>
        private bool OpenStreamWriter() {
            // Open the file for appending, discarding any error
            try {
                StreamWriter = File.AppendText(LogFilePathAndName);
            }

            catch {
                return false;
            }

            return true;
        }

        private void CloseStreamWriter() {
            if (StreamWriter != null) {
                StreamWriter.Close();
                // Clearing the field keeps a closed writer from being reused.
                StreamWriter = null;
            }
        }

        private string FormatDateTimeNow() {
            // Uses local time and the invariant culture so separators do not change with regional
            // settings; ff adds hundredths of a second.
            return DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss.ff", DateTimeFormatInfo.InvariantInfo);
        }

        #endregion

        #region Private Properties

        private StreamWriter StreamWriter {
            get {
                return m_streamWriter;
            }
            set {
                m_streamWriter = value;
            }
        }

        private string LogFilePathAndName {
            get {
                return m_logFilePathAndName;
            }
        }

        #endregion

        #region Private Fields

        private string m_logFilePathAndName;
        private StreamWriter m_streamWriter;

        #endregion
    }
}
