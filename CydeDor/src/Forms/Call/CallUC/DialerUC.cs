/*
 * Implements a phone dialer control in which one contact combo box serves as both contact picker
 * and number entry field, with keypad buttons and Dial/Drop, Hold/Unhold and Transfer buttons that
 * drive TAPIController. The host passes each call-state update to SetState, and a refresh timer
 * re-applies the last one. SetState keeps that state in CurrentState and sets State, button
 * enablement and captions from it. The dial and hold handlers later read CurrentState to choose
 * which party identifier to act on. Contacts arrive through setContacts; choosing a contact
 * instead of a number opens phoneChooserUC, whose visibility hides or restores every other child
 * control. Transfer is left to a callback registered with SetupTransfer.
 */
using CydeDor;
using CydeDor.Forms;
using GlobalTAPICommon;
using HelperLibrary;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace CydeDor.Forms.Call.CallUC
{
    public partial class DialerUC : UserControl
    {
        /// <summary>
        /// Latest call state given to SetState; null means no call is known. btnDial_Click,
        /// btnHold_Click and Log read it to find the remote party and the call's features.
        /// </summary>
        private GlobalTAPICommon.CallStateChangedEventArgsClass CurrentState = null;
        /// <summary>
        /// Contact data whose first table is bound to cboContacts, so a combo index is used
        /// directly as a row index in btnDial_Click and AutoComplete.
        /// </summary>
        private DataSet dsContactList = null;
        /// <summary>
        /// Callback run by the Transfer button; it stays null until SetupTransfer is called.
        /// </summary>
        private TransferDelegate transFunc;
        /// <summary>
        /// Backing field of State; it starts as Disconnected, so the dial button first acts as
        /// Dial.
        /// </summary>
        private ConnectionState state = ConnectionState.Disconnected;

        public DialerUC()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shared click handler for the keypad buttons. Digit buttons add the text after the first
        /// three characters of their name ("btn7" gives "7"); the * and # buttons add their Tag. If
        /// the current text, with * and # removed, is not a number and is not made only of * and #,
        /// it is taken to be a contact name and is replaced rather than extended. For example,
        /// "Smith" plus btn5 gives "5", while "12" plus btn5 gives "125".
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            try
            {
                double num;
                string text = this.cboContacts.Text.Replace("*", "");
                text = text.Replace("#", "");
                Button button = (Button)sender;
                if (button.Name == "btnAst" || button.Name == "btnHash")
                {
                    if (!double.TryParse(text, out num) && !this.chkAstHash())
                    {
                        this.cboContacts.Text = (string)button.Tag;
                    }
                    else
                    {
                        this.cboContacts.Text = this.cboContacts.Text + (string)button.Tag;
                    }
                }
                else if (!double.TryParse(text, out num) && !this.chkAstHash())
                {
                    this.cboContacts.Text = button.Name.Substring(3);
                }
                else
                {
                    this.cboContacts.Text += button.Name.Substring(3);
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Returns true when the combo text holds only * and # characters; empty text also returns
        /// true because the loop never runs.
        /// </summary>
        private bool chkAstHash()
        {
            for (int i = 0; i < this.cboContacts.Text.Length; i++)
            {
                if (this.cboContacts.Text[i] != '*' && this.cboContacts.Text[i] != '#')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Toggles between dialing and dropping according to State. While disconnected it removes *
        /// and # and tests whether the rest is numeric; if so, it dials the full text including *
        /// and #. Otherwise it opens the phone chooser for the selected contact, or asks for a
        /// number when nothing is selected. While connected it drops the current call, and does
        /// nothing if no call state is known.
        /// </summary>
        private void btnDial_Click(object sender, EventArgs e)
        {
            try
            {
                double num;
                string text = this.cboContacts.Text.Replace("*", "");
                text = text.Replace("#", "");
                if (this.State == ConnectionState.Disconnected)
                {
                    if (double.TryParse(text, out num))
                    {
                        text = this.cboContacts.Text;
                    }
                    else if (this.cboContacts.SelectedIndex >= 0)
                    {
                        // Making the chooser visible fires phoneChooserUC_VisibleChanged, which
                        // hides the keypad and the other controls.
                        this.phoneChooserUC.Visible = true;
                        this.phoneChooserUC.SetData(this.dsContactList.Tables[0].Rows[this.cboContacts.SelectedIndex]);
                        return;
                    }
                    else
                    {
                        AdvMessageBoxExt.Show("Please enter a number to dial");
                        return;
                    }
                    // When the dialer form's Found check succeeds for this number, the method
                    // returns before dialing, and the status refresh below is skipped as well.
                    if (EIOBoardData.DialerForm != null && EIOBoardData.DialerForm.Found(text))
                        return;
                    TAPIController.Dial(text);
                    // State is set to Connected right after the dial request, before any SetState
                    // confirms it, so the button turns into Drop at once.
                    this.State = ConnectionState.Connected;
                    this.Log("TAPI dialing");
                }
                else if (this.CurrentState != null)
                {
                    // The call is identified by the remote party: if the called id is the local
                    // TAPI extension, the call is incoming and the caller id is used; otherwise
                    // the called id is used.
                    TAPIController.Action(this.CurrentState.CalledId == EIOBoardData.TapiExt ? this.CurrentState.CallerId : this.CurrentState.CalledId, TAPIActions.TAPIDrop);
                    this.State = ConnectionState.Disconnected;
                    this.Log("TAPI dropping call");
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
            // This runs after every path that does not return early, including after a failed dial
            // or drop. Its errors go only to the trace output, so no second message box appears.
            try
            {
                this.RefreshUpdateStatus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
            }
        }

        /// <summary>
        /// Runs the hosting Dialer form's status timer handler immediately to pick up the new call
        /// state; does nothing when the control has no parent form, the form is disposed, or the
        /// form is not a Dialer.
        /// </summary>
        private void RefreshUpdateStatus()
        {
            if (this.ParentForm == null
                || this.ParentForm.IsDisposed
                || !(this.ParentForm is Dialer))
                return;
            ((Dialer)this.ParentForm).tmrUpdateStatus_Tick(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hold, SpecialInformation and EarlyMedia count as held here, which is the same rule
        /// SetState uses for the button caption, so the button's label matches the action sent.
        /// </summary>
        private void btnHold_Click(object sender, EventArgs e)
        {
            TAPIActions action = TAPIActions.TAPIHold;
            try
            {
                if (this.CurrentState != null)
                {
                    if ((GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Hold
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.SpecialInformation
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.EarlyMedia)
                    {
                        action = TAPIActions.TAPIUnhold;
                    }
                    // Same remote-party choice as in the drop path of btnDial_Click.
                    TAPIController.Action(this.CurrentState.CalledId == EIOBoardData.TapiExt
                        ? this.CurrentState.CallerId
                        : this.CurrentState.CalledId, action);
                    if (action == TAPIActions.TAPIHold)
                        this.Log("TAPI Holding call");
                    else
                        this.Log("TAPI Unholding call");
                }
            }
            catch (Exception ex)
            {
                // When the action fails, the call's CallFeatures are checked to explain a driver
                // that lacks hold or unhold support. Other failures show the raw exception, and
                // any error during this reporting is only written to the trace output.
                try
                {
                    if (this.CurrentState != null)
                    {
                        if (this.CurrentState.CallFeatures != null)
                        {
                            if (action == TAPIActions.TAPIHold && !this.CurrentState.CallFeatures.CanHold)
                            {
                                AdvMessageBoxExt.Show(new PException("Hold is not supported by the Tapi driver.", ex));
                                return;
                            }
                            if (action == TAPIActions.TAPIUnhold && !this.CurrentState.CallFeatures.CanUnhold)
                            {
                                AdvMessageBoxExt.Show(new PException("Unhold is not supported by the Tapi driver.", ex));
                                return;
                            }
                        }
                    }
                    AdvMessageBoxExt.Show(ex);
                }
                catch (Exception ex2)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex2));
                }
            }
        }

        /// <summary>
        /// Skips work when TAPI logging is off or no call state is known; otherwise formats the
        /// current call's ids, names, origin, reason and state into one bracketed summary.
        /// </summary>
        private void Log(string s)
        {
            try
            {
                if (!EIOBoardData.DASettings.TAPILogEnabled || this.CurrentState == null)
                    return;
                string @string = string.Format("[CallerID: {0}, CallerName: {1}, CalledID: {2}, CalledName: {3}, CallOrigin: {4}, CallReason: {5}, CallState: {6}]", this.CurrentState.CallerId, this.CurrentState.CallerName, this.CurrentState.CalledId, this.CurrentState.CalledName, this.CurrentState.CallOrigin, this.CurrentState.CallReason, this.CurrentState.CallState);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Replaces the contact list and rebinds the combo. The selected ContactSys is saved first
        /// so that, while the phone chooser is open, the same contact can be found by key in the
        /// new data and shown again, even if its row position has changed.
        /// </summary>
        public void setContacts(DataSet contactList)
        {
            try
            {
                object selectedValue = this.cboContacts.SelectedValue;
                this.dsContactList = contactList;
                if (this.dsContactList != null && this.dsContactList.Tables.Count > 0 && this.phoneChooserUC.Visible)
                {
                    // Rows.Find needs a primary key, so ContactSys becomes the key of the first
                    // table; this requires ContactSys values to be unique.
                    this.dsContactList.Tables[0].PrimaryKey = new DataColumn[1]
                    {
            this.dsContactList.Tables[0].Columns["ContactSys"]
                    };
                    DataRow row = this.dsContactList.Tables[0].Rows.Find(selectedValue);
                    if (row != null)
                        this.phoneChooserUC.SetData(row);
                }
                // The combo shows OrderedFirstLastName and returns ContactSys as SelectedValue,
                // which SelectUser relies on.
                this.cboContacts.DisplayMember = "OrderedFirstLastName";
                this.cboContacts.ValueMember = "ContactSys";
                this.cboContacts.DataSource = (object)this.dsContactList.Tables[0];
                // An empty list leaves nothing selected; otherwise the first contact is selected.
                if (this.cboContacts.Items.Count <= 0)
                    return;
                this.cboContacts.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void cboContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing until SetupTransfer has supplied a callback.
        /// </summary>
        private void btnTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.transFunc == null)
                    return;
                this.transFunc();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Enter inside the combo acts like the Dial/Drop button, because DialerUC_KeyDown ignores
        /// keys while the combo has focus.
        /// </summary>
        private void cboContacts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            this.btnDial.PerformClick();
        }

        /// <summary>
        /// The setter only switches the dial button's image and tooltip between Dial and Drop; it
        /// sends nothing to TAPI.
        /// </summary>
        public ConnectionState State
        {
            get
            {
                return this.state;
            }
            set
            {
                try
                {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(DialerUC));
                    this.state = value;
                    if (this.state == ConnectionState.Disconnected)
                    {
                        this.btnDial.Image = (System.Drawing.Image)Properties.ResourcesEx.StartCall48;
                        this.toolTipDialer.SetToolTip((Control)this.btnDial, "Dial");
                    }
                    else
                    {
                        this.btnDial.Image = (System.Drawing.Image)Properties.ResourcesEx.EndCall48;
                        this.toolTipDialer.SetToolTip((Control)this.btnDial, "Drop");
                    }
                }
                catch (Exception ex)
                {
                    AdvMessageBoxExt.Show(ex);
                }
            }
        }

        /// <summary>
        /// Re-applies the last stored state so that button enablement and captions stay current
        /// between state updates.
        /// </summary>
        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            try
            {
                this.SetState(this.CurrentState);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Stores the state and updates the buttons. Connected, Conferenced, Proceeding, Ringback,
        /// Offering, Hold, SpecialInformation, EarlyMedia, Accepted and Dialing all map to
        /// Connected; any other call state maps to Disconnected.
        /// </summary>
        public void SetState(GlobalTAPICommon.CallStateChangedEventArgsClass state)
        {
            try
            {
                this.CurrentState = state;
                if (this.CurrentState != null)
                {
                    this.State = (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Connected 
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Conferenced 
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Proceeding
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Ringback
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Offering
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Hold
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.SpecialInformation
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.EarlyMedia
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Accepted
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Dialing
                        ? ConnectionState.Connected : ConnectionState.Disconnected;
                    this.btnTransfer.Enabled = this.State == ConnectionState.Connected;
                    // The dial button serves as Dial or Drop, so it is enabled by whichever driver
                    // feature matches its current role. CallFeatures must be non-null here;
                    // otherwise the exception is caught and shown.
                    this.btnDial.Enabled = this.State == ConnectionState.Disconnected ? this.CurrentState.CallFeatures.CanDial : this.CurrentState.CallFeatures.CanDrop;
                    // The held states show UN HOLD so that the next press sends TAPIUnhold, as
                    // btnHold_Click decides.
                    if ((GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.Hold
                        || (GlobalTAPICommon.Enums.CallState)this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.SpecialInformation
                        || this.CurrentState.CallState == GlobalTAPICommon.Enums.CallState.EarlyMedia)
                    {
                        this.btnHold.Text = "UN HOLD";
                        this.toolTipDialer.SetToolTip((Control)this.btnHold, "Unhold");
                        this.btnHold.Enabled = this.State == ConnectionState.Connected;
                    }
                    else
                    {
                        this.btnHold.Text = "HOLD";
                        this.toolTipDialer.SetToolTip((Control)this.btnHold, "Hold");
                        this.btnHold.Enabled = this.State == ConnectionState.Connected;
                    }
                    
                }
                else
                {
                    // With no call known, dialing is always allowed and hold and transfer are
                    // disabled.
                    this.State = ConnectionState.Disconnected;
                    this.btnHold.Text = "HOLD";
                    this.toolTipDialer.SetToolTip((Control)this.btnHold, "Hold");
                    this.btnHold.Enabled = false;
                    this.btnTransfer.Enabled = false;
                    this.btnDial.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Replaces any earlier callback; passing null turns the Transfer button into a no-op.
        /// </summary>
        public void SetupTransfer(TransferDelegate dlg)
        {
            this.transFunc = dlg;
        }

        /// <summary>
        /// Type-ahead for the combo. It builds the prefix the user would have after this key and
        /// jumps to the first item that starts with it. For example, with text "Jo", no selection
        /// and the key 'h', the prefix is "Joh"; a match is selected, the completed remainder is
        /// highlighted, and the key is marked handled so the combo does not insert it again.
        /// </summary>
        public void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            string str1 = "";
            // Character code 8 is backspace.
            if (e.KeyChar == 8)
            {
                // With the caret at or before the first character, backspace clears any selected
                // text and then restores the selected contact's full name, fully selected, without
                // searching.
                if (cb.SelectionStart <= 1)
                {
                    if (cb.SelectedText.Length != 0)
                        cb.Text = "";
                    if (this.dsContactList != null && this.dsContactList.Tables.Count != 0 && cb.SelectedIndex >= 0)
                    {
                        cb.Text = (string)this.dsContactList.Tables[0].Rows[cb.SelectedIndex]["OrderedFirstLastName"];
                        cb.SelectAll();
                    }
                    return;
                }
                // With a selection, the typed prefix is taken to end at SelectionStart and one
                // character before it is dropped: "Jo" followed by a highlighted "hn Smith" (start
                // 2) becomes "J". Without a selection, the last character is dropped.
                str1 = cb.SelectionLength != 0 ? cb.Text.Substring(0, cb.SelectionStart - 1) : cb.Text.Substring(0, cb.Text.Length - 1);
            }
            else if (cb.SelectionLength == 0)
                str1 = cb.Text + e.KeyChar.ToString();
            else
                str1 = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar.ToString();
            int index = cb.FindString(str1);
            if (index != -1)
            {
                cb.SelectedText = "";
                cb.SelectedIndex = index;
                cb.SelectionStart = str1.Length;
                cb.SelectionLength = cb.Text.Length;
                e.Handled = true;
            }
            else
            {
                // When no contact matches, only digits, *, # and backspace reach the combo, so
                // free typing is limited to dialable characters.
                if (e.KeyChar != '#' && e.KeyChar != '*' && !char.IsDigit(e.KeyChar) && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        private void cboContacts_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.AutoComplete(this.cboContacts, e);
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Selects the contact whose ContactSys equals userSys, using the value binding set up in
        /// setContacts.
        /// </summary>
        public void SelectUser(int userSys)
        {
            try
            {
                this.cboContacts.SelectedValue = (object)userSys;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Makes the phone chooser and the dialer controls mutually exclusive: showing the chooser
        /// hides every sibling, and hiding it shows them all again.
        /// </summary>
        private void phoneChooserUC_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.phoneChooserUC.Visible)
                {
                    for (int index = 0; index < this.Controls.Count; ++index)
                    {
                        if (this.Controls[index] != this.phoneChooserUC)
                            this.Controls[index].Visible = false;
                    }
                }
                else
                {
                    for (int index = 0; index < this.Controls.Count; ++index)
                    {
                        if (this.Controls[index] != this.phoneChooserUC)
                            this.Controls[index].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Hiding the chooser fires phoneChooserUC_VisibleChanged, which restores the other
        /// controls; if the chooser is already hidden, they are restored directly.
        /// </summary>
        public void Reset()
        {
            if (this.phoneChooserUC.Visible)
            {
                this.phoneChooserUC.Visible = false;
            }
            else
            {
                for (int index = 0; index < this.Controls.Count; ++index)
                {
                    if (this.Controls[index] != this.phoneChooserUC)
                        this.Controls[index].Visible = true;
                }
            }
        }

        /// <summary>
        /// Keyboard shortcuts for when the combo does not have focus, because the combo does its
        /// own editing. Unmodified top-row or numpad digits press the matching keypad button if it
        /// is visible and enabled, Enter dials or drops, and Backspace edits the text. Events
        /// already handled are skipped, and unmatched keys return without being marked handled.
        /// </summary>
        public void DialerUC_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Handled)
                    return;
                if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D0 || e.KeyCode == Keys.NumPad0) && (this.btn0.Visible && this.btn0.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn0, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) && (this.btn1.Visible && this.btn1.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn1, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) && (this.btn2.Visible && this.btn2.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn2, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D3 || e.KeyCode == Keys.NumPad3) && (this.btn3.Visible && this.btn3.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn3, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D4 || e.KeyCode == Keys.NumPad4) && (this.btn4.Visible && this.btn4.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn4, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D5 || e.KeyCode == Keys.NumPad5) && (this.btn5.Visible && this.btn5.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn5, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D6 || e.KeyCode == Keys.NumPad6) && (this.btn6.Visible && this.btn6.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn6, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D7 || e.KeyCode == Keys.NumPad7) && (this.btn7.Visible && this.btn7.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn7, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D8 || e.KeyCode == Keys.NumPad8) && (this.btn8.Visible && this.btn8.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn8, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && (e.KeyCode == Keys.D9 || e.KeyCode == Keys.NumPad9) && (this.btn9.Visible && this.btn9.Enabled) && !this.cboContacts.Focused)
                    this.btn_Click(this.btn9, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.Return && (this.btnDial.Visible && this.btnDial.Enabled) && !this.cboContacts.Focused)
                    this.btnDial_Click(this.btnDial, EventArgs.Empty);
                else if (!e.Alt && !e.Control && !e.Shift && e.KeyCode == Keys.Back && (this.btn0.Visible && this.btn0.Enabled) && !this.cboContacts.Focused && this.cboContacts.Text.Length > 0)
                {
                    // Backspace removes the selected text if there is any, otherwise the character
                    // before the caret, and when the caret is at the start it removes the last
                    // character.
                    if (this.cboContacts.SelectedText.Length > 0)
                        this.cboContacts.Text = this.cboContacts.Text.Remove(this.cboContacts.SelectionStart, this.cboContacts.SelectionLength);
                    else if (this.cboContacts.SelectionStart > 0)
                        this.cboContacts.Text = this.cboContacts.Text.Remove(this.cboContacts.SelectionStart - 1, 1);
                    else
                        this.cboContacts.Text = this.cboContacts.Text.Substring(0, this.cboContacts.Text.Length - 1);
                }
                else
                    return;
                // Reached only by a matched shortcut, so other handlers do not process the key
                // again.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // Errors are only written to the trace output, so a key press never raises a
                // message box.
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }
    }
}
