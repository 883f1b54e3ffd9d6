/*
 * A contact picker for placing or transferring calls. It fills a combo box and a tree from the
 * same contact table, so that a row's index in the table, the combo list and the top-level tree
 * nodes all match. Choosing a phone number under a contact in the tree dials it. After
 * ShowTransfer, it instead transfers the current call to that number. In transfer mode, pressing
 * Return with a typed number in the combo box transfers the call to that number directly.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using GlobalTAPICommon;
using HelperLibrary;

namespace CydeDor.Forms.Call.CallUC
{
    public class ContactUC : UserControl
    {
        /// <summary>
        /// Backs both controls; TreeNodeSelected and AutoComplete use row indexes from its first
        /// table.
        /// </summary>
        private DataSet dsContactList;

        /// <summary>
        /// True while setContacts binds the combo box, so that SelectedIndexChanged does not select
        /// tree nodes that do not exist yet.
        /// </summary>
        private bool loading;
        /// <summary>
        /// The node under the mouse at MouseDown; MouseUp acts on it, and it is null if the press
        /// was on empty space.
        /// </summary>
        private TreeNode mySelectedNode;

        /// <summary>
        /// Set by ShowTransfer; the transfer paths and Log do nothing with the call when it is
        /// null.
        /// </summary>
        private CallStateChangedEventArgsClass CurrentState;

        // Summary:
        //     Whether the control is in transfer mode.
        public bool TransferMode;
        private IContainer components;
        internal TreeView tvContacts;
        internal ComboBox cboContacts;

        public ContactUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds both controls from the first table of contactList, which must have the columns
        /// OrderedFirstLastName, ContactSys, Phone, Ext, Cell and HomePhone.
        /// </summary>
        public void setContacts(DataSet contactList)
        {
            try
            {
                dsContactList = contactList;
                loading = true;

                cboContacts.DisplayMember = "OrderedFirstLastName";
                cboContacts.ValueMember = "ContactSys";
                // Assigning DataSource can raise SelectedIndexChanged, which the loading flag
                // ignores.
                cboContacts.DataSource = dsContactList.Tables[0];

                tvContacts.Nodes.Clear();
                tvContacts.BeginUpdate();
                // One top-level node per row, in row order, so that tree node i stands for row i
                // and combo item i.
                foreach (DataRow dataRow in dsContactList.Tables[0].Rows)
                {
                    var node = new TreeNode(dataRow["OrderedFirstLastName"].ToString());

                    // Child nodes are added only for non-null, non-blank numbers. Their "Phone:",
                    // "Ext:", "Cell:" and "Home:" prefixes are what TreeNodeSelected matches on.
                    if (!(dataRow["Phone"] is DBNull) &&
                        dataRow["Phone"].ToString().Trim() != "")
                        node.Nodes.Add("Phone: " + dataRow["Phone"]);
                    if (!(dataRow["Ext"] is DBNull) && dataRow["Ext"].ToString().Trim() != "")
                        node.Nodes.Add("Ext: " + dataRow["Ext"]);
                    if (!(dataRow["Cell"] is DBNull) && dataRow["Cell"].ToString().Trim() != "")
                        node.Nodes.Add("Cell: " + dataRow["Cell"]);
                    if (!(dataRow["HomePhone"] is DBNull) &&
                        dataRow["HomePhone"].ToString().Trim() != "")
                        node.Nodes.Add("Home: " + dataRow["HomePhone"]);

                    tvContacts.Nodes.Add(node);
                }
                loading = false;
                // Set after loading is cleared, so the handler selects and expands the first
                // contact's tree node.
                if (cboContacts.Items.Count > 0) cboContacts.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
            finally
            {
                tvContacts.EndUpdate();
            }
        }

        private void cboContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (!loading)
                {
                    // Relies on the combo index and the tree node index naming the same row.
                    tvContacts.SelectedNode = tvContacts.Nodes[cboContacts.SelectedIndex];
                    tvContacts.SelectedNode.Expand();
                }
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Switches to transfer mode for the given call, so that later selections transfer it
        /// instead of dialing.
        /// </summary>
        public void ShowTransfer(CallStateChangedEventArgsClass currentState)
        {
            try
            {
                this.CurrentState = currentState;
                this.TransferMode = true;
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
        }

        private void tvContacts_AfterSelect(object sender, TreeViewEventArgs e) { }

        /// <summary>
        /// Returns at once when TAPI logging is off or there is no current call.
        /// </summary>
        private void Log(string s)
        {
            try
            {
                if (!EIOBoardData.DASettings.TAPILogEnabled)
                    return;
                if (CurrentState == null)
                    return;
                string.Format(
                    @"[CallerID: {0}, CallerName: {1}, CalledID: {2}, CalledName: {3}, CallOrigin: {4}, CallReason: {5}, CallState: {6}]",
                    CurrentState.CallerId.ToString(),
                    CurrentState.CallerName.ToString(),
                    CurrentState.CalledId.ToString(),
                    CurrentState.CalledName.ToString(),
                    CurrentState.CallOrigin.ToString(),
                    CurrentState.CallReason.ToString(),
                    CurrentState.CallState.ToString());
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// In transfer mode, Return with numeric text transfers the call; otherwise focus moves to
        /// the tree so a contact's number can be picked.
        /// </summary>
        private void cboContacts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return && TransferMode)
                {
                    if (CurrentState != null)
                    {
                        double x;
                        // '*' and '#' are removed only for the numeric check. The transfer uses
                        // the full text, so "*72#1234" is checked as "721234" but sent as
                        // "*72#1234".
                        string s = cboContacts.Text.Replace("*", "");
                        s = s.Replace("#", "");
                        if (Double.TryParse(s, out x))
                        {
                            s = cboContacts.Text;
                            // If the called ID is this station's extension, the caller's ID is
                            // passed; otherwise the called ID is passed.
                            string s1 = CurrentState.CalledId == EIOBoardData.TapiExt ? CurrentState.CallerId : CurrentState.CalledId;
                            TAPIController.Transfer(s1, s);
                            Log("TAPI Transfering call");
                            Visible = false;
                            // Handled, so that the Return is not passed on to the dialer shown
                            // now, whose Return would drop the call (Mono passes an unhandled
                            // key of a combo box on).
                            e.Handled = true;
                        }
                        else
                            tvContacts.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // When the call's features report that blind transfer is not possible, the
                    // error is wrapped in a clearer message. If showing either message fails, both
                    // exceptions go to the trace output.
                    if (TransferMode && CurrentState != null && CurrentState.CallFeatures != null &&
                        !CurrentState.CallFeatures.CanBlindTransfer)
                        AdvMessageBoxExt.Show(
                            new PException("Transfer is not supported by Tapi driver.", ex));
                    else
                        AdvMessageBoxExt.Show(ex);
                }
                catch (Exception ex1)
                {
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex));
                    Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex1));
                }
            }
        }

        /// <summary>
        ///     Auto displays the "ComboBox" values that match the users input.
        ///     Note: Handle the Keypress event for the ComboBox and call this function
        /// </summary>
        /// <param name="cb">The ComboBox to search</param>
        /// <param name="e">The KeyPressEventArgs passed from the calling Keypress handler</param>
        public void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            // Builds the text the box would hold after this key, then looks for the first item
            // that starts with it. Typing "h" after "Jo" gives "Joh". If "John Smith" is found, it
            // is selected, and "n Smith" is left highlighted so the next key replaces it.
            string str = "";
            // Key code 8 is Backspace.
            if (e.KeyChar == 8)
            {
                // Backspacing at the start clears a selected text. It then puts back the name of
                // the selected contact, fully selected, and stops without searching.
                if (cb.SelectionStart <= 1)
                {
                    if (cb.SelectedText.Length > 0)
                        cb.Text = "";

                    if (dsContactList != null)
                    {
                        if (dsContactList.Tables.Count > 0)
                        {
                            if (cb.SelectedIndex >= 0)
                            {
                                cb.Text = (string)dsContactList.Tables[0].Rows[cb.SelectedIndex]["OrderedFirstLastName"];
                                cb.SelectAll();
                            }
                        }
                    }
                    return;
                }
                // With no highlight, the last character is dropped. With the completed tail "n
                // Smith" highlighted from SelectionStart 3, the text becomes "Jo".
                if (cb.SelectionLength == 0)
                    str = cb.Text.Substring(0, cb.Text.Length - 1);
                else
                    str = cb.Text.Substring(0, cb.SelectionStart - 1);
            }
            else
            {
                // The typed character replaces any highlighted tail.
                if (cb.SelectionLength == 0)
                    str = cb.Text + e.KeyChar;
                else
                    str = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
            }

            int intIdx = -1;
            intIdx = cb.FindString(str);
            if (intIdx != -1)
            {
                cb.SelectedText = "";
                cb.SelectedIndex = intIdx;
                cb.SelectionStart = str.Length;
                cb.SelectionLength = cb.Text.Length;
                e.Handled = true;
            }
            else
            {
                // When no contact matches, only digits, '#', '*' and Backspace reach the box, so a
                // number can still be typed for a transfer; other characters are suppressed.
                if (e.KeyChar == '#' || e.KeyChar == '*' || char.IsDigit(e.KeyChar) || e.KeyChar == 8)
                    e.Handled = false;
                else
                    e.Handled = true;
            }
        }

        private void cboContacts_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                AutoComplete(cboContacts, e);
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Acts on a number node, which is level 1. The number is read from the parent row's
        /// column, not from the node text.
        /// </summary>
        private void TreeNodeSelected(TreeNode node)
        {
            // Contact name nodes are level 0 and do nothing.
            if (node.Level <= 0) return;
            string ext = "";
            if (node.Text.StartsWith("Phone:"))
                ext = (string)dsContactList.Tables[0].Rows[node.Parent.Index]["Phone"];
            else if (node.Text.StartsWith("Ext:"))
                ext = (string)dsContactList.Tables[0].Rows[node.Parent.Index]["Ext"];
            else if (node.Text.StartsWith("Cell:"))
                ext = (string)dsContactList.Tables[0].Rows[node.Parent.Index]["Cell"];
            else if (node.Text.StartsWith("Home:"))
                ext = (string)dsContactList.Tables[0].Rows[node.Parent.Index]["HomePhone"];

            // Nodes with an unknown prefix leave ext empty and are ignored.
            if (ext == "") return;

            if (!TransferMode)
            {
                // If the dialer form reports the number as found, no new call is dialed and the
                // control stays visible.
                if (EIOBoardData.DialerForm != null && EIOBoardData.DialerForm.Found(ext))
                    return;
                TAPIController.Dial(ext);
                Log("TAPI Dialing");
            }
            else if (CurrentState != null)
            {
                // Chooses the ID passed to the transfer in the same way as the combo box's Return
                // path.
                string s = CurrentState.CalledId == EIOBoardData.TapiExt ? CurrentState.CallerId : CurrentState.CalledId;
                TAPIController.Transfer(s, ext);
                Log("TAPI Transfering call");
            }
            // The control is hidden after a dial or transfer, and also in transfer mode when there
            // is no current call.
            Visible = false;
        }

        private void tvContacts_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the node under the cursor, so that the release acts on the node that was
            // pressed.
            mySelectedNode = tvContacts.GetNodeAt(e.X, e.Y);
        }

        private void tvContacts_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (mySelectedNode != null)
                    TreeNodeSelected(mySelectedNode);
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
        }

        private void tvContacts_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return on the tree acts on the selected node, the keyboard counterpart of a
                // mouse click.
                if (e.KeyCode == Keys.Return && tvContacts.SelectedNode != null)
                    TreeNodeSelected(tvContacts.SelectedNode);
            }
            catch (Exception ex)
            {
                CydeDor.AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvContacts = new System.Windows.Forms.TreeView();
            this.cboContacts = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // tvContacts
            // 
            this.tvContacts.Location = new System.Drawing.Point(3, 30);
            this.tvContacts.Name = "tvContacts";
            this.tvContacts.Size = new System.Drawing.Size(208, 211);
            this.tvContacts.TabIndex = 24;
            this.tvContacts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvContacts_MouseUp);
            this.tvContacts.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvContacts_AfterSelect);
            this.tvContacts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvContacts_MouseDown);
            this.tvContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvContacts_KeyDown);
            // 
            // cboContacts
            // 
            this.cboContacts.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboContacts.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cboContacts.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboContacts.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.cboContacts.FormattingEnabled = true;
            this.cboContacts.IntegralHeight = false;
            this.cboContacts.Location = new System.Drawing.Point(3, 3);
            this.cboContacts.Name = "cboContacts";
            this.cboContacts.Size = new System.Drawing.Size(208, 21);
            this.cboContacts.TabIndex = 23;
            this.cboContacts.Text = "Loading...";
            this.cboContacts.SelectedIndexChanged += new System.EventHandler(this.cboContacts_SelectedIndexChanged);
            this.cboContacts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboContacts_KeyPress);
            this.cboContacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboContacts_KeyDown);
            // 
            // ContactUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvContacts);
            this.Controls.Add(this.cboContacts);
            this.Name = "ContactUC";
            this.Size = new System.Drawing.Size(214, 247);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
