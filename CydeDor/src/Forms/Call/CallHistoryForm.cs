/*
 * Shows call history in a window that opens maximized, with one viewer control docked to fill it.
 * Both Init overloads hand search criteria to the viewer: one passes them as given, and the other
 * builds them from an organization number and a contact number. Both overloads do nothing once the
 * form is disposed. Because KeyPreview is on, the form gets key releases before its child controls
 * and forwards them to the viewer.
 */
#region

using System;
using System.Windows.Forms;
using CydeDor.Forms.Call.CallUC;
using HelperLibrary;
using CydeDor.Properties;

#endregion

namespace CydeDor.Forms.Call
{
    public class CallHistoryForm : Form
    {
        #region Class Variables

        private System.ComponentModel.IContainer components;
        private CallHistoryViewerUC callHistoryViewerUC;

        #endregion

        #region Constructor

        public CallHistoryForm()
        {
            InitializeComponent();

        }

        #endregion

        private void CallHistoryForm_Load(object sender, EventArgs e)
        {
            Icon = ResourcesEx.CallHistory;
        }

        #region Class Methods

        /// <summary>
        /// Any exception from the viewer's key handling goes to trace output rather than escaping
        /// the event handler.
        /// </summary>
        private void CallHistoryForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                callHistoryViewerUC.CallHistoryViewerUC_KeyUp(sender, e);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }

        }

        public void Init(CallHistoryViewerUC.CallHistorySearchCriteria criteria, bool loadData)
        {
            // Returns early so that a call made after the window closes never reaches the disposed
            // viewer.
            if (IsDisposed) return;

            this.callHistoryViewerUC.Init(criteria, loadData);

        }

        public void Init(int orgSys, int contactSys, bool loadData)
        {
            if (IsDisposed) return;

            // Only the organization and contact are set here, so every other criteria field keeps
            // its default.
            var _callHistorySearchCriteria = new CallHistoryViewerUC.CallHistorySearchCriteria
            {
                OrganizationSys = orgSys,
                HistoryContactSys = contactSys
            };

            Init(_callHistorySearchCriteria, loadData);
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Nothing in this class assigns components, so it stays null and only the base
            // disposal runs, which also disposes the hosted viewer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.callHistoryViewerUC = new CydeDor.Forms.Call.CallUC.CallHistoryViewerUC();
            this.SuspendLayout();
            // 
            // callHistoryViewerUC
            // 
            this.callHistoryViewerUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callHistoryViewerUC.HistoryContactSys = null;
            this.callHistoryViewerUC.Location = new System.Drawing.Point(0, 0);
            this.callHistoryViewerUC.Name = "callHistoryViewerUC";
            this.callHistoryViewerUC.Size = new System.Drawing.Size(1114, 540);
            this.callHistoryViewerUC.TabIndex = 1;
            // 
            // CallHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 540);
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.callHistoryViewerUC);
            this.KeyPreview = true;
            this.Name = "CallHistoryForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Call History Viewer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.CallHistoryForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CallHistoryForm_KeyUp);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
