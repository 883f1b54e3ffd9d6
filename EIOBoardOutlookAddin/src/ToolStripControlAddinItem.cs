/*
 * Wraps an Office command-bar button, optionally paired with a popup that holds child controls,
 * behind IToolStripControl. The constructor adds the controls to a given container.
 * ControlPosition then decides how caption and visibility are split between the button and the
 * popup. Child controls added to Items are moved into the popup's command bar when inserted and
 * deleted from it when removed. Button clicks are forwarded as the Click event with this object as
 * sender, and Dispose disposes the children before releasing the COM wrappers.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using HelperLibrary;
using CydeDor;

namespace EIOBoard_Outlook_Addin
{
    public class ToolStripControlAddinItem
        : IToolStripControl, IDisposable
    {
        #region Internal Properties/Variables/Events/Delegates

        /// <summary>
        /// Single-space caption given to the popup in ToolBar position, where the button carries
        /// the real text.
        /// </summary>
        private static string EmptyCaption = " ";

        /// <summary>
        /// Specifies the control position.
        /// </summary>
        public enum ControlPosition
        {
            ///<summary>
            /// Enable displaying buttons just as button, not with popup.
            ///</summary>
            ToolBar,
            ///<summary>
            /// Main menu
            ///</summary>
            MainMenu,
            ///<summary>
            /// Displaying the buttons in more popup menu.
            ///</summary>
            MoreMenu
        }

        protected CommandBarControl control;
        protected CommandBarPopup dropDownControl;
        /// <summary>
        /// Child controls. This is created only when the constructor gets hasChildren; otherwise it
        /// stays null and Items returns null.
        /// </summary>
        protected ArrayList<IToolStripControl> items;
        ControlPosition controlPosition;
        
        object tag;

        Image image;

        #endregion

        #region Public Constructors

        public ToolStripControlAddinItem(
            bool hasChildren,
            CommandBarControls container, ControlPosition controlPosition)
        {
            object before = System.Reflection.Missing.Value;
            object beforeChild = System.Reflection.Missing.Value;

            // For ToolBar with a non-empty container, the button is inserted before the last
            // existing control and the popup right after the button. Example: with 4 controls, the
            // button goes before index 4, which shifts the old fourth control to 5, and the popup
            // goes before index 5. An empty container, MainMenu and MoreMenu leave Before as
            // Missing, so both controls are appended at the end.
            switch (controlPosition)
            {
                case ControlPosition.ToolBar:
                    before = (container.Count > 0) ? container.Count : System.Reflection.Missing.Value;
                    beforeChild = (container.Count > 0) ? (container.Count + 1) : System.Reflection.Missing.Value;
                    break;
                case ControlPosition.MainMenu: case ControlPosition.MoreMenu:
                    break;
                default:
                    break;
            }

            this.controlPosition = controlPosition;
            // The final true argument of Add creates the control as temporary. The Click handler
            // is attached to the new button.
            control = container.Add(MsoControlType.msoControlButton,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, before, true)
                as CommandBarButton;
            (control as CommandBarButton).Click += new _CommandBarButtonEvents_ClickEventHandler(btn_Click);

            if (hasChildren)
            {
                dropDownControl = container.Add(MsoControlType.msoControlPopup,
                    System.Reflection.Missing.Value, System.Reflection.Missing.Value, beforeChild, true)
                    as CommandBarPopup;

                // The list and its insert and remove handlers exist only together with the popup.
                items = new ArrayList<IToolStripControl>();

                Items.ItemInserted += new ArrayList<IToolStripControl>.ArrayListItemChanged(items_ItemInserted);
                Items.ItemRemoved += new ArrayList<IToolStripControl>.ArrayListItemChanged(items_ItemRemoved);
            }
        }

        #endregion

        #region Internal ToolStrip Events

        /// <summary>
        /// Deletes the removed child's button and, when the child is a ToolStripControlAddinItem
        /// with a popup, that popup too, so the menu matches the list. Children of other types only
        /// lose their Control.
        /// </summary>
        void items_ItemRemoved(ArrayListEventArgs<IToolStripControl> e)
        {
            if (items != null && dropDownControl != null)
            {
                CommandBarControl ctrl = e.Item.Control  as CommandBarControl;
                if (ctrl != null)
                {
                    ctrl.Delete();
                }
                ToolStripControlAddinItem child = e.Item as ToolStripControlAddinItem;
                CommandBarControl childPopup = (child != null) ? child.DropDownControl as CommandBarControl : null;
                if (childPopup != null)
                {
                    childPopup.Delete();
                }
            }
        }

        /// <summary>
        /// Moves a newly inserted child's button and popup into this popup's command bar. Missing
        /// as Before places them after the children already there.
        /// </summary>
        void items_ItemInserted(ArrayListEventArgs<IToolStripControl> e)
        {
            if (items != null)
            {
                if (dropDownControl != null)
                {
                    if (e.Item.Control is CommandBarControl) { ((CommandBarControl)e.Item.Control).Move(dropDownControl.CommandBar, System.Reflection.Missing.Value); }
                    if (e.Item.DropDownControl is CommandBarControl) { ((CommandBarControl)e.Item.DropDownControl).Move(dropDownControl.CommandBar, System.Reflection.Missing.Value); }
                }
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Specifies the control text.
        /// </summary>
        public string Text
        {
            get
            {
                return control.Caption;
            }
            set
            {
                // This setter and the others below write to a COM control only when the value
                // differs.
                if (control.Caption != value)
                {
                    control.Caption = value;
                }
                if (dropDownControl != null)
                {
                    // In ToolBar position the popup keeps the single-space caption. In menu
                    // positions it mirrors the text, because there the popup is what is shown and
                    // the button is hidden.
                    switch (controlPosition)
                    {
                        case ControlPosition.ToolBar:
                            if (dropDownControl.Caption != EmptyCaption)
                            {
                                dropDownControl.Caption = EmptyCaption;
                            }
                            break;
                        case ControlPosition.MainMenu:
                        case ControlPosition.MoreMenu:
                        default:
                            if (dropDownControl.Caption != value)
                            {
                                dropDownControl.Caption = value;
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Specifies the control tool tip.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return control.TooltipText;
            }
            set
            {
                if (control.TooltipText != value)
                {
                    control.TooltipText = value;
                }

                if (dropDownControl != null && dropDownControl.TooltipText != value)
                {
                    dropDownControl.TooltipText = value;
                }
            }
        }
        /// <summary>
        /// Allow Storing user data.
        /// </summary>
        public object Tag { get { return tag; } set { tag = value; } }

        /// <summary>
        /// Returns control object. It depends to platform.
        /// </summary>
        public object Control
        {
            get
            {
                return control;
            }
        }

        /// <summary>
        /// Returns dropdown control object. It depends to platform.
        /// </summary>
        public object DropDownControl
        {
            get
            {
                return dropDownControl;
            }
        }
        /// <summary>
        /// Returns parent control object. It depends to platform.
        /// </summary>
        public object ParentControl
        {
            get
            {
                return control.Parent;
            }
        }
        /// <summary>
        /// Specifies the visibility status of the control.
        /// </summary>
        public bool Visible
        {
            // Reads the popup when one exists, because in menu positions the button is always
            // hidden and only the popup reflects the requested state.
            get
            {
                if (dropDownControl != null)
                {
                    return dropDownControl.Visible;
                }
                else
                {
                    return control.Visible;
                }
            }
            set
            {
                // ToolBar shows or hides the button and the popup together. Menu positions with a
                // popup set only the popup and always hide the button, while a plain menu button
                // is set directly.
                switch (controlPosition)
                {
                    case ControlPosition.ToolBar:
                        if (control.Visible != value)
                        {
                            control.Visible = value;
                        }
                        if (dropDownControl != null)
                        {
                            if (dropDownControl.Visible != value)
                            {
                                dropDownControl.Visible = value;
                            }
                        }
                        break;
                    case ControlPosition.MainMenu:
                    case ControlPosition.MoreMenu:
                    default:
                        if (dropDownControl != null)
                        {
                            if (dropDownControl.Visible != value)
                            {
                                dropDownControl.Visible = value;
                            }
                            if (control.Visible)
                            {
                                control.Visible = false;
                            }
                        }
                        else
                        {
                            if (control.Visible != value)
                            {
                                control.Visible = value;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Specifies the control separator.
        /// </summary>
        public bool BeginSeparator
        {
            get
            {
                return control.BeginGroup;
            }
            set
            {
                if (control.BeginGroup != value)
                {
                    control.BeginGroup = value;
                }
            }
        }
        /// <summary>
        /// Specifies the control enabled status.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return control.Enabled;
            }
            set
            {
                if (control.Enabled != value)
                {
                    control.Enabled = value;
                }

                if (dropDownControl != null && dropDownControl.Enabled != value)
                {
                    dropDownControl.Enabled = value;
                }
            }
        }
        /// <summary>
        /// Specifies the control check status. (Supported only for none-dropdown control)
        /// </summary>
        public bool Checked
        {
            get
            {
                // Only a CommandBarButton can be checked, and the down state counts as checked.
                // Other control types always read false.
                return control is CommandBarButton && (control as CommandBarButton).State == MsoButtonState.msoButtonDown;
            }
            set
            {
                if (control is CommandBarButton)
                {
                    MsoButtonState state = value ? MsoButtonState.msoButtonDown : MsoButtonState.msoButtonUp;
                    if ((control as CommandBarButton).State != state)
                    {
                        (control as CommandBarButton).State = state;
                    }
                    (control as CommandBarButton).Caption = (control as CommandBarButton).Caption;
                }
            }
        }
        /// <summary>
        /// Sets the control image
        /// </summary>
        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                if (image != value)
                {
                    image = value;

                    // The picture is applied only when CompareOutlookVersion(10) does not return
                    // -1 and the control is a button. Otherwise the image is only stored, and the
                    // getter still returns it.
                    if (EIOBoardData.Actions.CompareOutlookVersion(10) != -1)
                    {
                        if (control is CommandBarButton)
                        {
                            (control as CommandBarButton).Picture = PictureDisp.GetPicture(image);
                            (control as CommandBarButton).Mask = PictureDisp.GetMask(image);
                            (control as CommandBarButton).Style = MsoButtonStyle.msoButtonIcon;
                        }
                    }
                }
            }
        }

        #endregion

        #region Main Functional Events

        /// <summary>
        /// Backing delegate for Click. It is raised from btn_Click with EventArgs.Empty, and
        /// CancelDefault is left unchanged.
        /// </summary>
        event EventHandler click = null;
        public event EventHandler Click { add { click += value; } remove { click -= value; } }
        private void btn_Click(CommandBarButton Ctrl, ref bool CancelDefault)
        {
            if (click != null)
            {
                click(this, EventArgs.Empty);
            }
        }

        public ArrayList<IToolStripControl> Items { get { return items; } }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Each child is cast to IDisposable, so every control in Items must implement it.
            if (items != null)
            {
                foreach (IToolStripControl staItem in items)
                {
                    ((IDisposable)staItem).Dispose();
                }
            }

            // Only the wrappers are released here, and the command-bar controls are not deleted.
            // Removing a child from Items is what deletes its controls.
            if (control != null && System.Runtime.InteropServices.Marshal.IsComObject(control))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(control);
            }

            if (dropDownControl != null && System.Runtime.InteropServices.Marshal.IsComObject(dropDownControl))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(dropDownControl);
            }
        }

        #endregion

        /// <summary>
        /// Returns the button caption, read from the COM control, so the control must still be
        /// usable when this is called.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
