using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// The run state of a monitor. Started and Running are the same state.
    /// </summary>
    public enum State
    {
        Stopped = 0,
        Started = 1,
        Running = Started,
    }

    /// <summary>
    /// What the user is doing: idle for IdleTime, or active again. Activity and Active are the same.
    /// </summary>
    public enum ActivityMode
    {
        Idle = 0,
        Activity = 1,
        Active = Activity,
    }

    /// <summary>
    /// The input a MouseAndKbdHook watches.
    /// </summary>
    [Flags]
    public enum CaptureModes
    {
        None = 0,
        Mouse = 1,
        Keyboard = 2,
    }

    /// <summary>
    /// Tells when the user has been idle (no mouse or keyboard input) for IdleTime milliseconds, and
    /// when input comes again. The mouse is watched by polling its position on the screen; keys and
    /// mouse buttons pressed in the program's windows are seen through an application message filter
    /// (added by Start on the thread that runs the windows). ActivityChanged and the other events come
    /// on a timer thread.
    /// </summary>
    public class MouseAndKbdHook : IDisposable, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MOUSEWHEEL = 0x020A;

        private readonly object sync = new object();
        private readonly string name;
        private readonly bool mouseOnly;
        private System.Threading.Timer timer;
        private Point lastMousePosition;
        private long lastInputTicks;
        private bool isIdle;
        private bool filterAdded;
        private bool disposed;

        public MouseAndKbdHook(string name) : this(false, name) { }

        /// <param name="mouseOnly">True to watch the mouse position only (no message filter for keys).</param>
        /// <param name="name">Name of the monitor, for the log.</param>
        public MouseAndKbdHook(bool mouseOnly, string name)
        {
            this.mouseOnly = mouseOnly;
            this.name = name;
            IdleTime = 5 * 60 * 1000;
            PollInterval = 500;
        }

        /// <summary>Raised when the user goes idle (Idle) and when input comes again (Activity).</summary>
        public event EventHandler<EventArgs<ActivityMode>> ActivityChanged;

        /// <summary>Raised after Start or Stop changed State.</summary>
        public event EventHandler StateChanged;

        /// <summary>Raised when watching the input fails.</summary>
        public event EventHandler<EventArgs<Exception>> Error;

        /// <summary>Milliseconds without input after which the user counts as idle.</summary>
        public int IdleTime { get; set; }

        /// <summary>Milliseconds between two looks at the mouse.</summary>
        public int PollInterval { get; set; }

        public string Name { get { return name; } }

        public State State { get; private set; }

        public CaptureModes CaptureModes
        {
            get { return (IsMouseHooked ? CaptureModes.Mouse : CaptureModes.None) | (IsKbdHooked ? CaptureModes.Keyboard : CaptureModes.None); }
        }

        /// <summary>True while the mouse is watched.</summary>
        public bool IsMouseHooked { get { return State == State.Started; } }

        /// <summary>True while keys pressed in the program's windows are seen.</summary>
        public bool IsKbdHooked { get { return State == State.Started && filterAdded; } }

        /// <summary>True after IdleTime without input, until input comes again.</summary>
        public bool IsIdle { get { return isIdle; } }

        public void Start()
        {
            lock (sync)
            {
                if (disposed || State == State.Started)
                {
                    return;
                }
                isIdle = false;
                lastInputTicks = DateTime.UtcNow.Ticks;
                TryGetMousePosition(out lastMousePosition);
                if (!mouseOnly && !filterAdded)
                {
                    Application.AddMessageFilter(this);
                    filterAdded = true;
                }
                timer = new System.Threading.Timer(OnTimer, null, PollInterval, PollInterval);
                State = State.Started;
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            lock (sync)
            {
                if (State == State.Stopped)
                {
                    return;
                }
                timer?.Dispose();
                timer = null;
                if (filterAdded)
                {
                    Application.RemoveMessageFilter(this);
                    filterAdded = false;
                }
                State = State.Stopped;
            }
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Counts as user input now (what the timer and the message filter call).</summary>
        public void NotifyInput()
        {
            Interlocked.Exchange(ref lastInputTicks, DateTime.UtcNow.Ticks);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                case WM_MOUSEMOVE:
                case WM_LBUTTONDOWN:
                case WM_RBUTTONDOWN:
                case WM_MBUTTONDOWN:
                case WM_MOUSEWHEEL:
                    NotifyInput();
                    break;
            }
            return false;
        }

        private bool TryGetMousePosition(out Point position)
        {
            try
            {
                position = Control.MousePosition;
                return true;
            }
            catch (Exception ex)
            {
                position = Point.Empty;
                Error?.Invoke(this, new EventArgs<Exception>(ex));
                return false;
            }
        }

        private void OnTimer(object state)
        {
            try
            {
                if (TryGetMousePosition(out Point position) && position != lastMousePosition)
                {
                    lastMousePosition = position;
                    NotifyInput();
                }
                CheckIdle(DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                Error?.Invoke(this, new EventArgs<Exception>(ex));
            }
        }

        /// <summary>Raises ActivityChanged when the user went idle or came back, as of the time given.</summary>
        protected void CheckIdle(DateTime utcNow)
        {
            ActivityMode? change = null;
            lock (sync)
            {
                if (State != State.Started)
                {
                    return;
                }
                double quietMs = (utcNow - new DateTime(Interlocked.Read(ref lastInputTicks), DateTimeKind.Utc)).TotalMilliseconds;
                if (!isIdle && quietMs >= IdleTime)
                {
                    isIdle = true;
                    change = ActivityMode.Idle;
                }
                else if (isIdle && quietMs < IdleTime)
                {
                    isIdle = false;
                    change = ActivityMode.Activity;
                }
            }
            if (change.HasValue)
            {
                ActivityChanged?.Invoke(this, new EventArgs<ActivityMode>(change.Value));
            }
        }

        public void Dispose()
        {
            Stop();
            disposed = true;
        }
    }
}
