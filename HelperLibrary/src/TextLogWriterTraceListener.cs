using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace HelperLibrary
{
    /// <summary>
    /// Writes the trace to a session log file kept in pieces: when the current file (FileName)
    /// would grow past MaxFileSize it becomes piece 1 ("EBSession.1.log"), the earlier pieces move up
    /// by one, and a new file is begun; no more than PiecesCount files are kept, the oldest dropped.
    /// </summary>
    public class TextLogWriterTraceListener : TextWriterTraceListener
    {
        private readonly object sync = new object();
        private readonly string processName;
        private StreamWriter stream;
        private long maxFileSize = GlobalLibrary.Global.DefaultMaxLogFileSize;
        private long piecesCount = GlobalLibrary.Global.DefaultLogPiecesCount;
        private bool isAttached;

        /// <param name="fileName">The current log file; backslashes are read as folder separators.</param>
        /// <param name="processName">The name of the process writing, put at the head of each file.</param>
        public TextLogWriterTraceListener(string fileName, string processName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            FileName = Path.DirectorySeparatorChar == '\\' ? fileName : fileName.Replace('\\', Path.DirectorySeparatorChar);
            this.processName = processName;
            Name = processName;
            Enabled = true;
        }

        /// <summary>The current log file.</summary>
        public string FileName { get; private set; }

        /// <summary>Bytes a piece may hold (at least 1024).</summary>
        public long MaxFileSize
        {
            get { return maxFileSize; }
            set { maxFileSize = Math.Max(1024, value); }
        }

        /// <summary>Files kept, the current one included (at least 1).</summary>
        public long PiecesCount
        {
            get { return piecesCount; }
            set { piecesCount = Math.Max(1, value); }
        }

        /// <summary>While false nothing is written.</summary>
        public bool Enabled { get; set; }

        /// <summary>Whether the listener is in Trace.Listeners (receives Trace output).</summary>
        public bool IsAttachedToTraceListeners
        {
            get { return isAttached; }
            set
            {
                lock (Trace.Listeners)
                {
                    if (value && !Trace.Listeners.Contains(this))
                    {
                        Trace.Listeners.Add(this);
                    }
                    else if (!value && Trace.Listeners.Contains(this))
                    {
                        Trace.Listeners.Remove(this);
                    }
                    isAttached = value;
                }
            }
        }

        /// <summary>The file of piece n: 0 is FileName, 1 the previous one ("name.1.log"), and so on.</summary>
        public string GetPieceFileName(int piece)
        {
            if (piece == 0)
            {
                return FileName;
            }
            string folder = Path.GetDirectoryName(FileName) ?? string.Empty;
            return Path.Combine(folder, Path.GetFileNameWithoutExtension(FileName) + "." + piece + Path.GetExtension(FileName));
        }

        public override void Write(string message)
        {
            Append(message);
        }

        public override void WriteLine(string message)
        {
            Append(message + Environment.NewLine);
        }

        private void Append(string message)
        {
            if (!Enabled || message == null)
            {
                return;
            }
            lock (sync)
            {
                int size = Encoding.UTF8.GetByteCount(message);
                if (stream != null && stream.BaseStream.Length > 0 && stream.BaseStream.Length + size > MaxFileSize)
                {
                    Roll();
                }
                if (stream == null)
                {
                    Open();
                }
                stream.Write(message);
                stream.Flush();
            }
        }

        private void Open()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(FileName));
            Directory.CreateDirectory(folder);
            FileStream file = new FileStream(FileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
            stream = new StreamWriter(file, new UTF8Encoding(false));
            if (file.Length == 0)
            {
                stream.WriteLine(string.Format("************** {0} log, piece begun {1:yyyy-MM-dd HH:mm:ss} **************", processName, DateTime.Now));
            }
            else if (file.Length > MaxFileSize)
            {
                // A file left too big by an earlier run (or a smaller limit) is rolled at once.
                Roll();
                Open();
            }
        }

        /// <summary>Closes the current file and moves every piece up by one, dropping the oldest.</summary>
        private void Roll()
        {
            CloseStream();
            int last = (int)PiecesCount - 1;
            if (File.Exists(GetPieceFileName(last)) && last > 0)
            {
                File.Delete(GetPieceFileName(last));
            }
            if (last == 0)
            {
                File.Delete(FileName);
                return;
            }
            for (int piece = last - 1; piece >= 0; piece--)
            {
                string from = GetPieceFileName(piece);
                if (File.Exists(from))
                {
                    File.Move(from, GetPieceFileName(piece + 1));
                }
            }
        }

        private void CloseStream()
        {
            if (stream != null)
            {
                stream.Dispose();
                stream = null;
            }
        }

        /// <summary>The whole log, oldest piece first.</summary>
        public StringBuilder GetTextLog()
        {
            StringBuilder text = new StringBuilder();
            lock (sync)
            {
                stream?.Flush();
                foreach (string file in GetExistingPieces(true))
                {
                    using (FileStream input = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    using (StreamReader reader = new StreamReader(input, Encoding.UTF8))
                    {
                        text.Append(reader.ReadToEnd());
                    }
                }
            }
            return text;
        }

        /// <summary>Deletes every piece of the log; writing goes on in a new file.</summary>
        public void DeleteLogFiles()
        {
            lock (sync)
            {
                CloseStream();
                foreach (string file in GetExistingPieces(false))
                {
                    File.Delete(file);
                }
            }
        }

        private List<string> GetExistingPieces(bool oldestFirst)
        {
            List<string> files = new List<string>();
            for (int piece = 0; piece < PiecesCount; piece++)
            {
                string file = GetPieceFileName(piece);
                if (File.Exists(file))
                {
                    files.Add(file);
                }
            }
            if (oldestFirst)
            {
                files.Reverse();
            }
            return files;
        }

        public override void Flush()
        {
            lock (sync)
            {
                stream?.Flush();
            }
        }

        public override void Close()
        {
            lock (sync)
            {
                CloseStream();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsAttachedToTraceListeners = false;
                Close();
            }
            base.Dispose(disposing);
        }
    }
}
