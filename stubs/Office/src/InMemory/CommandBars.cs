// Stands in for the command bars Outlook draws in its windows (office.dll's CommandBars): bars,
// buttons and pop-ups kept in memory. A user's click on a button is Execute(), which raises Click.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;
using stdole;

namespace InMemoryOutlook
{
    /// <summary>The command bars of one window; "Menu Bar" is there from the start.</summary>
    public class CommandBarsImpl : CommandBars
    {
        private readonly List<CommandBarImpl> bars = new List<CommandBarImpl>();

        public CommandBarsImpl()
        {
            bars.Add(new CommandBarImpl("Menu Bar"));
            bars.Add(new CommandBarImpl("Standard"));
        }

        public int Count { get { return bars.Count; } }

        public CommandBar this[object Index]
        {
            get
            {
                if (Index is string)
                    return bars.Find(b => b.Name == (string)Index) ?? throw new ArgumentException("No command bar named " + Index);
                return bars[Convert.ToInt32(Index) - 1];
            }
        }

        public CommandBar ActiveMenuBar { get { return bars[0]; } }

        /// <summary>
        /// Position, MenuBar and Temporary are ignored in this stub, so the bar never docks
        /// elsewhere, never replaces the menu bar and is not dropped when the application closes,
        /// unlike Office, which uses all three.
        /// </summary>
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBarImpl bar = new CommandBarImpl(Name as string ?? "Custom " + (bars.Count + 1));
            bars.Add(bar);
            return bar;
        }

        public IEnumerator GetEnumerator()
        {
            return bars.ToArray().GetEnumerator();
        }
    }

    public class CommandBarImpl : CommandBar
    {
        public CommandBarImpl(string name)
        {
            Name = name;
            Visible = true;
            Controls = new CommandBarControlsImpl(this);
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public CommandBarControls Controls { get; private set; }
    }

    public class CommandBarControlsImpl : CommandBarControls
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();
        private readonly CommandBar owner;

        public CommandBarControlsImpl(CommandBar owner)
        {
            this.owner = owner;
        }

        public int Count { get { lock (controls) { return controls.Count; } } }

        public CommandBarControl this[object Index]
        {
            get
            {
                lock (controls)
                {
                    if (Index is string)
                        return controls.Find(c => c.Caption == (string)Index || c.Tag == (string)Index);
                    return controls[Convert.ToInt32(Index) - 1];
                }
            }
        }

        /// <summary>A button or a pop-up, before the 1-based position Before (Missing or null: at the end).</summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            // Id, Parameter and Temporary are ignored, and only buttons and pop-ups can be made;
            // Office also builds built-in controls from Id, stores Parameter on the control and
            // accepts edit boxes, drop-downs and combo boxes, where this stub throws.
            MsoControlType type = Type is MsoControlType ? (MsoControlType)Type : MsoControlType.msoControlButton;
            CommandBarControlImpl control;
            if (type == MsoControlType.msoControlPopup)
                control = new CommandBarPopupImpl(owner);
            else if (type == MsoControlType.msoControlButton)
                control = new CommandBarButtonImpl(owner);
            else
                throw new ArgumentException("Unsupported control type " + type);
            Insert(control, Before);
            return control;
        }

        /// <summary>Puts a control on this bar, before the 1-based position Before (else at the end).</summary>
        internal void Insert(CommandBarControlImpl control, object Before)
        {
            control.Removed = Remove;
            control.Parent = owner;
            lock (controls)
            {
                int position = Before is int ? (int)Before : controls.Count + 1;
                controls.Insert(Math.Max(0, Math.Min(controls.Count, position - 1)), control);
            }
        }

        private void Remove(CommandBarControl control)
        {
            lock (controls) { controls.Remove(control); }
        }

        public IEnumerator GetEnumerator()
        {
            lock (controls) { return controls.ToArray().GetEnumerator(); }
        }
    }

    public abstract class CommandBarControlImpl : CommandBarControl
    {
        internal Action<CommandBarControl> Removed;

        protected CommandBarControlImpl(CommandBar parent)
        {
            Parent = parent;
            Visible = true;
            Enabled = true;
        }

        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public bool Enabled { get; set; }
        public string TooltipText { get; set; }
        public string Tag { get; set; }
        public CommandBar Parent { get; internal set; }

        public void Delete(object Temporary = null)
        {
            if (Removed != null)
                Removed(this);
        }

        /// <summary>Takes the control off its bar and puts it on Bar, before the 1-based position Before.</summary>
        public CommandBarControl Move(object Bar, object Before)
        {
            Delete();
            ((CommandBarControlsImpl)((CommandBar)Bar).Controls).Insert(this, Before);
            return this;
        }
    }

    /// <summary>A pop-up menu: its controls sit on a bar of their own.</summary>
    public class CommandBarPopupImpl : CommandBarControlImpl, CommandBarPopup
    {
        private readonly CommandBarImpl menu = new CommandBarImpl("Popup");

        public CommandBarPopupImpl(CommandBar parent) : base(parent)
        {
        }

        public CommandBarControls Controls { get { return menu.Controls; } }
        public CommandBar CommandBar { get { return menu; } }
    }

    public class CommandBarButtonImpl : CommandBarControlImpl, CommandBarButton
    {
        private static int lastInstanceId;
        private readonly int instanceId = System.Threading.Interlocked.Increment(ref lastInstanceId);

        public CommandBarButtonImpl(CommandBar parent) : base(parent)
        {
            Style = MsoButtonStyle.msoButtonAutomatic;
        }

        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>The user clicks the button: Click is raised unless it is disabled or hidden.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            // Only this button's own handlers run; Office also raises Click for the other buttons
            // that share its Tag.
            if (Enabled && Visible && Click != null)
                Click(this, ref cancelDefault);
        }

        /// <summary>
        /// Application gives null in this stub, unlike Office, which returns the host application.
        /// </summary>
        public object Application { get { return null; } }
        public bool BuiltIn { get { return false; } }
        public bool BuiltInFace { get; set; }
        public object Control { get { return this; } }
        /// <summary>
        /// Copy makes no copy and gives null, unlike Office, which returns the new control placed
        /// on Bar.
        /// </summary>
        public CommandBarControl Copy(object Bar, object Before) { return null; }
        public void CopyFace() { }
        public int Creator { get { return 0x4F55544C; } }
        public string DescriptionText { get; set; }
        public int FaceId { get; set; }
        public int Height { get; set; }
        public int HelpContextId { get; set; }
        public string HelpFile { get; set; }
        public MsoCommandBarButtonHyperlinkType HyperlinkType { get; set; }
        public int Id { get { return 1; } }
        /// <summary>
        /// Index is always 0 here, while Office gives the control's 1-based position on its bar.
        /// </summary>
        public int Index { get { return 0; } }
        public int InstanceId { get { return instanceId; } }
        public bool IsPriorityDropped { get { return false; } }
        /// <summary>
        /// Left and Top are always 0 here, while Office gives the control's screen coordinates.
        /// </summary>
        public int Left { get { return 0; } }
        public IPictureDisp Mask { get; set; }
        public MsoControlOLEUsage OLEUsage { get; set; }
        public string OnAction { get; set; }
        public string Parameter { get; set; }
        public void PasteFace() { }
        public IPictureDisp Picture { get; set; }
        public int Priority { get; set; }
        public void Reserved1() { }
        public void Reserved2() { }
        public void Reserved3() { }
        public void Reserved4() { }
        public void Reserved5() { }
        public void Reserved6() { }
        public void Reserved7() { }
        public void Reset() { }
        public void SetFocus() { }
        public string ShortcutText { get; set; }
        public MsoButtonState State { get; set; }
        public MsoButtonStyle Style { get; set; }
        public int Top { get { return 0; } }
        public MsoControlType Type { get { return MsoControlType.msoControlButton; } }
        public int Width { get; set; }

        public int accChildCount { get { return 0; } }
        public void accDoDefaultAction(object varChild) { Execute(); }
        public object accFocus { get { return null; } }
        public object accHitTest(int xLeft, int yTop) { return null; }
        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { pxLeft = pyTop = 0; pcxWidth = Width; pcyHeight = Height; }
        public object accNavigate(int navDir, object varStart) { return null; }
        public object accParent { get { return Parent; } }
        public void accSelect(int flagsSelect, object varChild) { }
        public object accSelection { get { return null; } }
        public object get_accChild(object varChild) { return null; }
        public string get_accDefaultAction(object varChild) { return "Press"; }
        public string get_accDescription(object varChild) { return DescriptionText; }
        public string get_accHelp(object varChild) { return TooltipText; }
        public int get_accHelpTopic(out string pszHelpFile, object varChild) { pszHelpFile = HelpFile; return HelpContextId; }
        public string get_accKeyboardShortcut(object varChild) { return ShortcutText; }
        public string get_accName(object varChild) { return Caption; }
        public object get_accRole(object varChild) { return 43; }
        public object get_accState(object varChild) { return State == MsoButtonState.msoButtonDown ? 8 : 0; }
        public string get_accValue(object varChild) { return null; }
        public void set_accName(object varChild, string pszName) { Caption = pszName; }
        public void set_accValue(object varChild, string pszValue) { }
    }
}
