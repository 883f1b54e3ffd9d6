/*
 * Wraps an Office command-bar button so it can show an on/off state in one of two ways, chosen by
 * the newVersion flag. One way is a picture built by DAStatus.GenerateImage from the current
 * colour and checked state. The other is a text marker kept at the front of the caption: "√ " when
 * checked, four spaces when not. The RColor and IsChecked setters trigger the refresh, and Caption
 * hides the marker on read and re-adds it on write, so callers work with bare text. Clicks on the
 * inner button are re-raised through the wrapper's own Click event, and most other members forward
 * straight to the wrapped button.
 */
using System;
using System.Drawing;
using System.Reflection;
using CydeDor;
using Microsoft.Office.Core;
using stdole;
using CydeDor.DataAccess;
using HelperLibrary;


namespace EIOBoard_Outlook_Addin
{
    /// <summary>
    /// Class defines a CommandBarButton that displays a checked state,
    /// either as a generated status image or as a checkmark in front of the caption.
    /// </summary>
    /// 
    public partial class RadioBarButton : CommandBarButton
    {
        /// <summary>
        /// The wrapped Office control; every display change and forwarded member acts on it rather
        /// than on the wrapper.
        /// </summary>
        private Microsoft.Office.Core.CommandBarButton button;
        /// <summary>
        /// Colour passed with the checked state to DAStatus.GenerateImage; in caption-only mode it
        /// has no visible effect, since CheckCommandBarButton ignores it.
        /// </summary>
        private Color rColor;
        /// <summary>
        /// Backing value for IsChecked; the Caption setter reads it directly to pick the marker it
        /// prepends.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Selects the display mode: true shows a generated icon beside the plain caption, false
        /// shows the caption marker with the style forced to caption only. Caption also reads it to
        /// decide whether to strip markers.
        /// </summary>
        private bool newVersion;


        public Color RColor
        {
            get { return rColor; }
            set
            {
                // Assigning the same colour does nothing, so no image is rebuilt and the button is
                // not touched.
                if (rColor != value)
                {
                    rColor = value;
                    if (newVersion)
                    {
                        // The image depends on both colour and checked state, so a change to
                        // either property regenerates it with the other's current value.
                        Image vImg = DAStatus.GenerateImage(this.RColor, this.IsChecked);
                        button.Picture = PictureDisp.GetPicture(vImg);
                        // Picture and mask come from the same image; the style is then set so the
                        // icon shows next to the caption.
                        button.Mask = PictureDisp.GetMask(vImg);
                        button.Style = MsoButtonStyle.msoButtonIconAndCaption;


                    }
                    else
                    {
                        // In caption-only mode a colour change has no visible effect of its own;
                        // the call just re-applies the marker for the current checked state.
                        this.CheckCommandBarButton(button, this.IsChecked);
                    }
                }
            }
        }
        

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Only a real change of state updates the button; setting true twice leaves
                // caption and image as they are.
                if (isChecked != value)
                {
                    isChecked = value;
                    if (newVersion)
                    {
                        Image vImg = DAStatus.GenerateImage(this.RColor, this.IsChecked);
                        button.Picture = PictureDisp.GetPicture(vImg);
                        button.Mask = PictureDisp.GetMask(vImg);
                        button.Style = MsoButtonStyle.msoButtonIconAndCaption;

                    }
                    else
                    {
                        // Example in caption mode: with caption "Out", checking gives "√ Out" and
                        // unchecking gives "    Out".
                        this.CheckCommandBarButton(button, this.IsChecked);
                    }
                }
            }
        }





        #region MODELED AFTER Office.CommandBarButton

       
        /// <summary>
        /// Both setters skip values equal to the field's current value, so an argument that already
        /// matches causes no refresh from that setter.
        /// </summary>
        public RadioBarButton(Microsoft.Office.Core.CommandBarButton button, Color rColor, bool isChecked)
            : this(button)
        {
            // The values are set through RColor and IsChecked so the setters' image and caption
            // updates run here, and the button shows this state from the start.
            this.RColor = rColor;
            // Set after RColor, so when both values differ the display is rebuilt twice, and the
            // second pass uses the final colour and state.
            this.IsChecked = isChecked;
        }

        /// <summary>
        /// Raised from button_Click with the wrapper as sender, so handlers can cast the sender
        /// back to RadioBarButton.
        /// </summary>
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        private void button_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault)
        {
            // With no subscribers the click is ignored; CancelDefault is passed by reference so a
            // handler can cancel the Office default action.
            if (Click != null)
                Click((CommandBarButton)this, ref CancelDefault);
        }


        #endregion



        /// <summary>
        /// Puts the checked marker into the caption for caption-only mode. The two markers are
        /// swapped rather than stacked: the opposite prefix is removed before the new one is added,
        /// and each add is skipped if the prefix is already there, so repeated calls leave the
        /// caption unchanged.
        /// </summary>
        protected void CheckCommandBarButton(Microsoft.Office.Core.CommandBarButton btn, bool value)
        {
        try
        {
            // A null button is ignored without any message.
            if (btn == null) return;

            // Forces caption-only style so no picture appears next to the text marker; the style
            // is written only when it differs.
            if (btn.Style != MsoButtonStyle.msoButtonCaption)
                btn.Style = MsoButtonStyle.msoButtonCaption;


            if (value == true)
            {
                // Example: "    Out" loses its four spaces to become "Out", then gets the check
                // prefix, giving "√ Out".
                if (btn.Caption.StartsWith("    "))
                    btn.Caption = btn.Caption.Substring("    ".Length);
                if (!btn.Caption.StartsWith("√ "))
                    btn.Caption = "√ " + btn.Caption;
            }
            else
            {
                // Example: "√ Out" becomes "Out" here, then "    Out" below.
                if (btn.Caption.StartsWith("√ "))
                    btn.Caption = btn.Caption.Substring("√ ".Length);
                if (!btn.Caption.StartsWith("    "))
                    btn.Caption = "    " + btn.Caption;
            }
        }
        catch (Exception ex)
        {
            // Errors from the COM calls are shown through AdvMessageBoxExt.Show instead of
            // propagating, so the state setters do not throw from this path.
            AdvMessageBoxExt.Show(ex, "EIOBoard Error");
        }
    }


        #region FORWARDER CALLS
        /// <summary>
        /// From here on, most members pass straight through to the wrapped button with no extra
        /// logic.
        /// </summary>
        public object Application
        {
            get { return this.button.Application; }
        }

        public bool BeginGroup
        {
            get { return this.button.BeginGroup; }
            set { this.button.BeginGroup = value; }
        }

        public object InstanceIdPtr
        {
            get
            {
                 // Looked up by reflection on the wrapped object's runtime type; if that type has
                 // no public property with this name, the result is null instead of an exception.
                 PropertyInfo pi = button.GetType().GetProperty("InstanceIdPtr");
                 if (pi != null)
                    return pi.GetValue(button, null);
                

                 return null;

            }
        }


        public bool BuiltIn
        {
            get { return this.button.BuiltIn; }
        }

        public bool BuiltInFace
        {
            get { return this.button.BuiltInFace; }
            set { this.button.BuiltInFace = value; }
        }

        public string Caption
        {
            get {
                // Returns null instead of throwing when there is no wrapped button.
                if (button == null) return null;

                if (this.newVersion)
                    return this.button.Caption;
                else
                    return this.button.Caption.Replace("√ ","").Replace("    ","");
            }
            set
            {
                try
                {
                    if (button == null) return;

                    if (newVersion)
                        this.button.Caption = value;
                    else
                        this.button.Caption = (isChecked ? "√ " : "    ") + value;
                }
                catch (Exception ex)
                {
                    // Write errors are reported through AdvMessageBoxExt.Show and not rethrown.
                    AdvMessageBoxExt.Show(ex, "EIOBoard Error");
                }
            }
        }

        public object Control { get { return this.button.Control; } }
        public CommandBarControl Copy(object Bar, object Before)
        {
            return null;
        }
        public void CopyFace()
        {
            this.button.CopyFace();
        }

        public int Creator { get { return this.button.Creator; } }
        /// <summary>
        /// Removes the wrapped control from its bar; Temporary is handed to Office unchanged.
        /// </summary>
        public void Delete(object Temporary)
        {
            this.button.Delete(Temporary);
        }

        public string DescriptionText
        {
            get { return this.button.DescriptionText; }
            set { this.button.DescriptionText = value; }
        }

        public bool Enabled
        {
            get { return this.button.Enabled; }
            set { this.button.Enabled = value; }
        }

        public void Execute()
        {
            this.button.Execute();
        }

        public int FaceId
        {
            get { return this.button.FaceId; }
            set { this.button.FaceId = value; }
        }

        public int Height
        {
            get { return this.button.Height; }
            set { this.button.Height = value; }
        }

        public int HelpContextId
        {
            get { return this.button.HelpContextId; }
            set { this.button.HelpContextId = value; }
        }

        public string HelpFile
        {
            get { return this.button.HelpFile; }
            set { this.button.HelpFile = value; }
        }

        public MsoCommandBarButtonHyperlinkType HyperlinkType
        {
            get { return this.button.HyperlinkType; }
            set { this.button.HyperlinkType = value; }
        }

        public int Id { get { return this.button.Id; } }


        public int Index { get { return this.button.Index; } }


        public int InstanceId { get { return this.button.InstanceId; } }

        public bool IsPriorityDropped { get { return this.button.IsPriorityDropped; } }

        public int Left { get { return this.button.Left; } }


        /// <summary>
        /// In icon mode the colour and state setters write Mask and Picture themselves, so values
        /// set here are replaced on the next change of either property.
        /// </summary>
        public IPictureDisp Mask { get { return this.button.Mask; } set { this.button.Mask = value; } }


        public CommandBarControl Move(object Bar, object Before)
        {
            return this.button.Move(Bar, Before);
        }

        public MsoControlOLEUsage OLEUsage { get { return this.button.OLEUsage; } set { this.button.OLEUsage = value; } }

        public string OnAction { get { return this.button.OnAction; } set { this.button.OnAction = value; } }

        public string Parameter { get { return this.button.Parameter; } set { this.button.Parameter = value; } }


        public CommandBar Parent { get { return this.button.Parent; } }


        public void PasteFace() { this.button.PasteFace(); }


        public IPictureDisp Picture { get { return this.button.Picture; } set { this.button.Picture = value; } }

        public int Priority { get { return this.button.Priority; } set { this.button.Priority = value; } }

        public void Reserved1() { this.button.Reserved1(); }

        public void Reserved2() { this.button.Reserved2(); }

        public void Reserved3() { this.button.Reserved3(); }

        public void Reserved4() { this.button.Reserved4(); }

        public void Reserved5() { this.button.Reserved5(); }

        public void Reserved6() { this.button.Reserved6(); }

        public void Reserved7() { this.button.Reserved7(); }

        public void Reset() { this.button.Reset(); }

        public void SetFocus() { this.button.SetFocus(); }

        public string ShortcutText { get { return this.button.ShortcutText; } set { this.button.ShortcutText = value; } }

        public MsoButtonState State { get { return this.button.State; } set { this.button.State = value; } }

        /// <summary>
        /// A Style set here can be overridden, because each state change forces icon-and-caption or
        /// caption-only style.
        /// </summary>
        public MsoButtonStyle Style { get { return this.button.Style; } set { this.button.Style = value; } }

        public string Tag { get { return this.button.Tag; } set { this.button.Tag = value; } }

        public string TooltipText { get { return this.button.TooltipText; } set { this.button.TooltipText = value; } }

        public int Top { get { return this.button.Top; } }

        public MsoControlType Type { get { return this.button.Type; } }


        public bool Visible { get { return this.button.Visible; } set { this.button.Visible = value; } }

        public int Width { get { return this.button.Width; } set { this.button.Width = value; } }



        /// <summary>
        /// The acc members forward the accessibility interface of the wrapped control, so
        /// accessibility clients see the inner button's data, including its caption with any
        /// marker.
        /// </summary>
        public int accChildCount { get { return this.button.accChildCount; } }

        public void accDoDefaultAction(object varChild)
        {
            this.button.accDoDefaultAction(varChild);
        }

        public object accFocus { get { return this.button.accFocus; } }


        public object accHitTest(int xLeft, int yTop)
        {
            return this.button.accHitTest(xLeft, yTop);
        }

        public void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild)
        {
            this.button.accLocation(out pxLeft, out pyTop, out pcxWidth, out pcyHeight, varChild);
        }

        public object accNavigate(int navDir, object varStart)
        {
            return this.button.accNavigate(navDir, varStart);
        }

        public object accParent { get { return this.button.accParent; } }


        public void accSelect(int flagsSelect, object varChild)
        {
            this.button.accSelect(flagsSelect, varChild);
        }

        public object accSelection { get { return this.button.accSelection; } }


        public object get_accChild(object varChild)
        {
            return button.get_accChild(varChild);
        }

        public string get_accDefaultAction(object varChild)
        {
            return button.get_accDefaultAction(varChild);
        }

        public string get_accDescription(object varChild)
        {
            return button.get_accDescription(varChild);
        }

        public string get_accHelp(object varChild)
        {
            return button.get_accHelp(varChild);
        }

        /// <summary>
        /// The wrapped control returns the help file name through the out parameter along with the
        /// topic id.
        /// </summary>
        public int get_accHelpTopic(out string pszHelpFile, object varChild)
        {
            return button.get_accHelpTopic(out pszHelpFile, varChild);
        }

        public string get_accKeyboardShortcut(object varChild)
        {
            return button.get_accKeyboardShortcut(varChild);
        }

        public string get_accName(object varChild)
        {
            return button.get_accName(varChild);
        }

        public object get_accRole(object varChild)
        {
            return button.get_accRole(varChild);
        }

        public object get_accState(object varChild)
        {
            return button.get_accState(varChild);
        }

        public string get_accValue(object varChild)
        {
            return button.get_accValue(varChild);
        }

        /// <summary>
        /// The accessibility name and value setters act on the wrapped control directly and bypass
        /// the wrapper's Caption marker handling.
        /// </summary>
        public void set_accName(object varChild, string pszName)
        {
            button.set_accName(varChild, pszName);
        }

        public void set_accValue(object varChild, string pszValue)
        {
            button.set_accValue(varChild, pszValue);
        }
        #endregion

    }
}
