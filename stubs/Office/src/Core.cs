// Stands in for office.dll (Microsoft.Office.Core): the command bars an Outlook window carries, their
// buttons and pop-ups, the Mso enums and the ribbon-extensibility interfaces, with the members the
// add-ins call. InMemoryOutlook.CommandBarsImpl and its controls implement them.
using System.Collections;
using stdole;

namespace Microsoft.Office.Core
{
    /// <summary>Kinds of command bar control (the values of office.dll).</summary>
    public enum MsoControlType
    {
        msoControlCustom = 0,
        msoControlButton = 1,
        msoControlPopup = 10
    }

    /// <summary>How a button shows its icon and caption.</summary>
    public enum MsoButtonStyle
    {
        msoButtonAutomatic = 0,
        msoButtonIcon = 1,
        msoButtonCaption = 2,
        msoButtonIconAndCaption = 3
    }

    /// <summary>Pressed (down) or not (up).</summary>
    public enum MsoButtonState
    {
        msoButtonUp = 0,
        msoButtonDown = -1,
        msoButtonMixed = 2
    }

    public enum MsoCommandBarButtonHyperlinkType
    {
        msoCommandBarButtonHyperlinkNone = 0,
        msoCommandBarButtonHyperlinkOpen = 1,
        msoCommandBarButtonHyperlinkInsertPicture = 2
    }

    public enum MsoControlOLEUsage
    {
        msoControlOLEUsageNeither = 0,
        msoControlOLEUsageServer = 1,
        msoControlOLEUsageClient = 2,
        msoControlOLEUsageBoth = 3
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    /// <summary>The command bars of one window (toolbars and the menu bar).</summary>
    public interface CommandBars : IEnumerable
    {
        int Count { get; }
        /// <summary>By 1-based position or by name.</summary>
        CommandBar this[object Index] { get; }
        CommandBar ActiveMenuBar { get; }
        CommandBar Add(object Name, object Position, object MenuBar, object Temporary);
    }

    public interface CommandBar
    {
        string Name { get; set; }
        bool Visible { get; set; }
        CommandBarControls Controls { get; }
    }

    public interface CommandBarControls : IEnumerable
    {
        int Count { get; }
        CommandBarControl this[object Index] { get; }
        /// <summary>Adds a control of Type before the 1-based position Before (Missing: at the end).</summary>
        CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary);
    }

    public interface CommandBarControl
    {
        string Caption { get; set; }
        bool Visible { get; set; }
        bool BeginGroup { get; set; }
        bool Enabled { get; set; }
        string TooltipText { get; set; }
        string Tag { get; set; }
        CommandBar Parent { get; }
        void Delete(object Temporary = null);
        /// <summary>Moves the control to Bar, before the 1-based position Before (Missing: at the end).</summary>
        CommandBarControl Move(object Bar, object Before);
    }

    public interface CommandBarPopup : CommandBarControl
    {
        /// <summary>The menu the pop-up opens.</summary>
        CommandBar CommandBar { get; }
        CommandBarControls Controls { get; }
    }

    /// <summary>
    /// A command bar button; RadioBarButton forwards every member to the button it wraps, so all of
    /// them are declared.
    /// </summary>
    public interface CommandBarButton : CommandBarControl
    {
        event _CommandBarButtonEvents_ClickEventHandler Click;

        object Application { get; }
        bool BuiltIn { get; }
        bool BuiltInFace { get; set; }
        object Control { get; }
        CommandBarControl Copy(object Bar, object Before);
        void CopyFace();
        int Creator { get; }
        string DescriptionText { get; set; }
        void Execute();
        int FaceId { get; set; }
        int Height { get; set; }
        int HelpContextId { get; set; }
        string HelpFile { get; set; }
        MsoCommandBarButtonHyperlinkType HyperlinkType { get; set; }
        int Id { get; }
        int Index { get; }
        int InstanceId { get; }
        bool IsPriorityDropped { get; }
        int Left { get; }
        IPictureDisp Mask { get; set; }
        MsoControlOLEUsage OLEUsage { get; set; }
        string OnAction { get; set; }
        string Parameter { get; set; }
        void PasteFace();
        IPictureDisp Picture { get; set; }
        int Priority { get; set; }
        void Reserved1();
        void Reserved2();
        void Reserved3();
        void Reserved4();
        void Reserved5();
        void Reserved6();
        void Reserved7();
        void Reset();
        void SetFocus();
        string ShortcutText { get; set; }
        MsoButtonState State { get; set; }
        MsoButtonStyle Style { get; set; }
        int Top { get; }
        MsoControlType Type { get; }
        int Width { get; set; }

        int accChildCount { get; }
        void accDoDefaultAction(object varChild);
        object accFocus { get; }
        object accHitTest(int xLeft, int yTop);
        void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild);
        object accNavigate(int navDir, object varStart);
        object accParent { get; }
        void accSelect(int flagsSelect, object varChild);
        object accSelection { get; }
        object get_accChild(object varChild);
        string get_accDefaultAction(object varChild);
        string get_accDescription(object varChild);
        string get_accHelp(object varChild);
        int get_accHelpTopic(out string pszHelpFile, object varChild);
        string get_accKeyboardShortcut(object varChild);
        string get_accName(object varChild);
        object get_accRole(object varChild);
        object get_accState(object varChild);
        string get_accValue(object varChild);
        void set_accName(object varChild, string pszName);
        void set_accValue(object varChild, string pszValue);
    }

    /// <summary>The XML ribbon: Office asks for the markup by ribbon id.</summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>The loaded XML ribbon, handed to the onLoad callback.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>The add-ins Outlook has loaded.</summary>
    public interface COMAddIns : System.Collections.IEnumerable
    {
        int Count { get; }
        /// <summary>By ProgId or 1-based position.</summary>
        COMAddIn Item(ref object Index);
    }

    public interface COMAddIn
    {
        string ProgId { get; }
        bool Connect { get; set; }
        /// <summary>What the add-in offers other add-ins (its automation service).</summary>
        object Object { get; set; }
    }
}
