/*
 * Tests the size-limited, multi-piece text log writer, giving each test its own temporary folder
 * that Dispose deletes afterwards. Listeners are made with a small maximum size and piece count so
 * that a few dozen lines force new pieces. The tests then check which piece files exist and what
 * GetTextLog returns.
 */
using System;
using System.IO;
using HelperLibrary;
using Xunit;

// The test classes run one after another: run in parallel, Mono's test host crashed now and then.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HelperLibrary.Tests
{
    public class TextLogWriterTraceListenerTests : IDisposable
    {
        /// <summary>
        /// A new GUID in every test class instance keeps each test's files apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "hl-log-" + Guid.NewGuid().ToString("N"));

        private TextLogWriterTraceListener NewListener(long maxSize, long pieces)
        {
            // The folder exists before any write, so Directory.GetFiles works even when nothing
            // has been logged.
            Directory.CreateDirectory(folder);
            var listener = new TextLogWriterTraceListener(Path.Combine(folder, "EBSession.log"), "Tests");
            listener.MaxFileSize = maxSize;
            listener.PiecesCount = pieces;
            return listener;
        }

        private static string Line(int n)
        {
            return n.ToString("D4") + new string('x', 95);
        }

        [Fact]
        public void AtTheSizeLimit_ANewPieceBeginsAndTheOldestIsDropped()
        {
            using (var listener = NewListener(1024, 3))
            {
                // Forty lines need at least four 1024-byte pieces, more than the three kept, so
                // the earliest lines are dropped.
                for (int i = 0; i < 40; i++)
                {
                    listener.WriteLine(Line(i));
                }

                Assert.True(File.Exists(Path.Combine(folder, "EBSession.log")));
                Assert.True(File.Exists(Path.Combine(folder, "EBSession.1.log")));
                Assert.True(File.Exists(Path.Combine(folder, "EBSession.2.log")));
                // Only three pieces exist: the current file and the numbered .1 and .2 files.
                Assert.False(File.Exists(Path.Combine(folder, "EBSession.3.log")));
                foreach (string file in Directory.GetFiles(folder))
                {
                    Assert.True(new FileInfo(file).Length <= 1024, file);
                }

                string log = listener.GetTextLog().ToString();
                Assert.Contains(Line(39), log);
                Assert.DoesNotContain(Line(0), log);
                Assert.True(log.IndexOf(Line(30)) < log.IndexOf(Line(39)), "oldest piece first");
            }
        }

        [Fact]
        public void DisabledWritesNothingAndDeleteLogFilesRemovesEveryPiece()
        {
            using (var listener = NewListener(1024, 2))
            {
                listener.Enabled = false;
                listener.WriteLine("hidden");
                // While the listener is disabled, not even the log file is created.
                Assert.Empty(Directory.GetFiles(folder));

                listener.Enabled = true;
                for (int i = 0; i < 15; i++)
                {
                    listener.WriteLine(Line(i));
                }
                // Fifteen lines at about ten per piece fill more than one piece, and the limit of
                // two leaves exactly two files.
                Assert.Equal(2, Directory.GetFiles(folder).Length);

                listener.DeleteLogFiles();
                Assert.Empty(Directory.GetFiles(folder));

                // After DeleteLogFiles, the next line starts the log again.
                listener.WriteLine("after");
                Assert.Contains("after", listener.GetTextLog().ToString());
            }
        }

        [Fact]
        public void AttachedListenerReceivesTraceOutput()
        {
            using (var listener = NewListener(4096, 2))
            {
                // While attached, Trace.WriteLine reaches the listener; once detached, it no
                // longer does.
                listener.IsAttachedToTraceListeners = true;
                System.Diagnostics.Trace.WriteLine("[Test]: through Trace");
                listener.IsAttachedToTraceListeners = false;
                System.Diagnostics.Trace.WriteLine("[Test]: not logged");

                string log = listener.GetTextLog().ToString();
                Assert.Contains("[Test]: through Trace", log);
                Assert.DoesNotContain("not logged", log);
            }
        }

        public void Dispose()
        {
            // The folder is created only in NewListener, so it may not exist.
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
