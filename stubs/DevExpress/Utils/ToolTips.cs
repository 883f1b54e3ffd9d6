// Stand-in for the DevExpress.Utils tool tips (ToolTipController, SuperToolTip and their items
// and event args), shown through a WinForms ToolTip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Kind of tool tip a controller shows.
    /// </summary>
    public enum ToolTipType
    {
        Default,
        Standard,
        SuperTip
    }

    /// <summary>
    /// One line of a super tool tip.
    /// </summary>
    public class ToolTipItem
    {
        /// <summary>The line's text.</summary>
        public string Text { get; set; } = "";

        /// <summary>Indent of the line, in pixels.</summary>
        public int LeftIndent { get; set; }
    }

    /// <summary>
    /// The bold title line of a super tool tip.
    /// </summary>
    public class ToolTipTitleItem : ToolTipItem
    {
    }

    /// <summary>
    /// The lines of a super tool tip.
    /// </summary>
    public class ToolTipItemCollection : List<ToolTipItem>
    {
    }

    /// <summary>
    /// A tool tip made of a title and text lines.
    /// </summary>
    public class SuperToolTip
    {
        /// <summary>The lines, title first.</summary>
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The title's text, if there is a title item.</summary>
        public string Title
        {
            get { return Items.OfType<ToolTipTitleItem>().Select(i => i.Text).FirstOrDefault() ?? ""; }
        }

        /// <summary>The text of the lines that are not the title, one per line.</summary>
        public string Text
        {
            get { return string.Join(Environment.NewLine, Items.Where(i => !(i is ToolTipTitleItem)).Select(i => i.Text)); }
        }
    }

    /// <summary>
    /// What a tool tip is about (the object under the mouse) and what it says.
    /// </summary>
    public class ToolTipControlInfo
    {
        /// <summary>
        /// A tip for <paramref name="obj"/> with <paramref name="text"/> and <paramref name="title"/>.
        /// </summary>
        public ToolTipControlInfo(object obj, string text, string title)
        {
            Object = obj;
            Text = text;
            Title = title;
        }

        /// <summary>
        /// A tip for <paramref name="obj"/> with <paramref name="text"/>.
        /// </summary>
        public ToolTipControlInfo(object obj, string text)
            : this(obj, text, "")
        {
        }

        /// <summary>The object the tip is about; the tip is shown again when it changes.</summary>
        public object Object { get; set; }

        /// <summary>The tip's text.</summary>
        public string Text { get; set; }

        /// <summary>The tip's title.</summary>
        public string Title { get; set; }
    }

    /// <summary>
    /// Asks the handler what the tip at the mouse position is about.
    /// </summary>
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        /// <summary>
        /// The question for <paramref name="control"/> at <paramref name="position"/>.
        /// </summary>
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control;
            ControlMousePosition = position;
        }

        /// <summary>The control under the mouse.</summary>
        public Control SelectedControl { get; }

        /// <summary>Mouse position in the control's coordinates.</summary>
        public Point ControlMousePosition { get; }

        /// <summary>Set by the handler: the tip to show, or null for none.</summary>
        public ToolTipControlInfo Info { get; set; }
    }

    /// <summary>
    /// Lets the handler change a tip's title and text before it shows.
    /// </summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        /// <summary>The tip's title.</summary>
        public string Title { get; set; }

        /// <summary>The tip's text.</summary>
        public string ToolTip { get; set; }

        /// <summary>The control the tip belongs to.</summary>
        public Control SelectedControl { get; set; }

        /// <summary>The object the tip is about.</summary>
        public object SelectedObject { get; set; }
    }

    /// <summary>Handler of <see cref="ToolTipController.GetActiveObjectInfo"/>.</summary>
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Handler of <see cref="ToolTipController.BeforeShow"/>.</summary>
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

    /// <summary>
    /// Shows tips over the controls attached to it: on mouse moves it asks
    /// <see cref="GetActiveObjectInfo"/> what is under the mouse and shows that tip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();
        private readonly HashSet<Control> attached = new HashSet<Control>();

        /// <summary>
        /// A controller with no controls attached.
        /// </summary>
        public ToolTipController()
        {
        }

        /// <summary>
        /// A controller owned by <paramref name="container"/>.
        /// </summary>
        public ToolTipController(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>Kind of tip shown.</summary>
        public ToolTipType ToolTipType { get; set; }

        /// <summary>The object the tip shown now is about.</summary>
        public object ActiveObject { get; private set; }

        /// <summary>Raised on mouse moves over an attached control, to learn what the tip is about.</summary>
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Raised before a tip shows.</summary>
        public event ToolTipControllerBeforeShowEventHandler BeforeShow;

        /// <summary>
        /// Shows this controller's tips over <paramref name="control"/>.
        /// </summary>
        public void Attach(Control control)
        {
            if (control == null || !attached.Add(control))
                return;
            control.MouseMove += (s, e) => OnMouseMove(control, e.Location);
            control.MouseLeave += (s, e) => HideHint(control);
        }

        /// <summary>
        /// Shows the tip <paramref name="info"/> over <paramref name="control"/> at
        /// <paramref name="position"/>, after <see cref="BeforeShow"/>; a null info hides the tip.
        /// </summary>
        public void ShowHint(ToolTipControlInfo info, Control control, Point position)
        {
            if (info == null)
            {
                HideHint(control);
                return;
            }
            if (Equals(info.Object, ActiveObject) && toolTip.Active)
                return;
            ActiveObject = info.Object;
            ToolTipControllerShowEventArgs e = new ToolTipControllerShowEventArgs { Title = info.Title, ToolTip = info.Text, SelectedControl = control, SelectedObject = info.Object };
            BeforeShow?.Invoke(this, e);
            toolTip.ToolTipTitle = e.Title ?? "";
            toolTip.Show(e.ToolTip ?? "", control, position.X + 12, position.Y + 18);
        }

        private void OnMouseMove(Control control, Point position)
        {
            ToolTipControllerGetActiveObjectInfoEventArgs e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, e);
            if (e.Info == null)
                HideHint(control);
            else
                ShowHint(e.Info, control, position);
        }

        private void HideHint(Control control)
        {
            ActiveObject = null;
            toolTip.Hide(control);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
