/*
 * Adapts the inherited log viewer form to this application through EIOBoardData. On load it
 * applies toolbar icons and button visibility. It adds e-mailing, saving and deleting of logs, and
 * turns schema load and link-open failures into trace output or messages. E-mail and zip saves
 * both build their archive through GenerateCompressedLogFile; plain-text saves add settings and
 * system information when the shown log is the application's own. Keyboard shortcuts open the
 * traffic form, toggle log filtering and open help.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO;
using System.Diagnostics;

using HelperLibrary;

namespace CydeDor
{
    public class LogViewerFormEx : LogViewerForm
    {
        private System.ComponentModel.IContainer components = null;

        public LogViewerFormEx()
        {
            InitializeComponent();

            IncludeSQLSchema = false;
        }

        protected override void LogViewerForm_Load(object sender, EventArgs e)
        {
            base.LogViewerForm_Load(sender, e);
            // The base load always runs; icons and visibility are applied only at run time and
            // once settings exist, so the designer and early startup skip them.
            if (DesignMode || EIOBoardData.DASettings == null)
            { 
                return;
            }
            Icon = Properties.ResourcesEx.Log;
            toolStripButtonClose.Image = Properties.ResourcesEx.CloseAlt16;
            toolStripButtonSaveAs.Image = Properties.ResourcesEx.FloppyDisk16;
            toolStripButtonRefresh.Image = Properties.ResourcesEx.Refresh16;
            toolStripButtonFilterLog.Image = Properties.ResourcesEx.RefreshAlt16;
            toolStripButtonSendEmail.Image = Properties.ResourcesEx.Email16;
            toolStripButtonOpen.Image = Properties.ResourcesEx.Folder16;
            toolStripButtonDelete.Image = Properties.ResourcesEx.DocDel16;
            toolStripButtonFind.Image = Properties.ResourcesEx.Search16;
            toolStripButtonPrint.Image = Properties.ResourcesEx.Printer16;

            // Delete and e-mail are shown, open and filter are hidden; the filter button is later
            // toggled with Ctrl+Shift+L.
            toolStripButtonDelete.Visible = true;
            toolStripButtonSendEmail.Visible = true;
            toolStripButtonOpen.Visible = false;
            toolStripButtonFilterLog.Visible = false;
        }

        /// <summary>
        /// Any exception from the base schema load is written to the trace and swallowed, so the
        /// form still opens.
        /// </summary>
        public override void LoadSchema()
        {
            try
            {
                base.LoadSchema();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        protected override void HandleControls()
        {
            base.HandleControls();
        }

        protected override void toolStripButtonSendEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // The zip is built before sending; a failure here reaches the outer catch and is
                // shown as is.
                string strZipFilename = EIOBoardData.GenerateCompressedLogFile();
                try
                {
                    EIOBoardData.Actions.SendEmail("helpdesk@vendor.example",
                        "Log: Workplace Help Desk Notification", EIOBoardData.DABoard.GenerateEmailBody("Log file is attached"), strZipFilename);
                    AdvMessageBoxExt.Show("Report is e-mailed successfully");
                }
                catch (Exception exEmail)
                {
                    // If sending fails but the zip exists, its folder goes to the clipboard and
                    // its path is shown, so the user can still pass it on; otherwise the raw
                    // exception is shown.
                    FileInfo fiLogFile = new FileInfo(strZipFilename);
                    if (fiLogFile.Exists)
                    {
                        Clipboard.SetText(fiLogFile.DirectoryName);
                        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(exEmail));
                        AdvMessageBoxExt.Show(string.Format("Failed to send Email. {0}Generated Log file path: {1}", Environment.NewLine, strZipFilename));
                    }
                    else
                    {
                        AdvMessageBoxExt.Show(exEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        protected override void tbLog_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                base.tbLog_LinkClicked(sender, e);
            }
            catch (Exception ex)
            {
                // When the base cannot open a link, the link text is copied to the clipboard and
                // reported; an empty link has nothing to copy, so the exception is shown instead.
                if(!string.IsNullOrEmpty(e.LinkText))
                {
                    Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
                    Clipboard.SetText(e.LinkText);
                    AdvMessageBoxExt.Show(string.Format("Failed to open '{0}'. It is copied to Clipboard.", e.LinkText));
                }
                else
                {
                    AdvMessageBoxExt.Show(ex);
                }
            }
        }

        protected override void toolStripButtonSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ".zip";
            saveFileDialog.Filter = "Log Files (*.log)|*.log|Compressed Zip Files (*.zip)|*.zip";
            // FilterIndex is 1-based, so 2 preselects the zip filter; the default name is
            // DefaultLogFilename without any extension.
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.FileName = Path.GetFileNameWithoutExtension(DefaultLogFilename);

            if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName != string.Empty)
            {
                if (saveFileDialog.FilterIndex == 2)
                {
                    // The first argument is true only for the application's own log, not for an
                    // opened external file.
                    EIOBoardData.GenerateCompressedLogFile(!IsExternalLogfile(), LogText, saveFileDialog.FileName);
                    
                }
                else
                {
                    TextWriter tw = null;
                    try
                    {
                        FileInfo fi = new FileInfo(saveFileDialog.FileName);
                        // An existing file is deleted first, and the StreamWriter then creates it
                        // anew.
                        if (fi.Exists)
                        {
                            fi.Delete();
                        }
                        tw = new StreamWriter(saveFileDialog.FileName);
                        tw.WriteLine(LogText.ToString());
                        // Settings and system info are appended only for the application's own
                        // log.
                        if (!IsExternalLogfile())
                        {
                            tw.WriteLine("[Settings]: " + EIOBoardData.GetMainInfo());
                            tw.WriteLine("[SystemInfo]: " + EIOBoardData.ReportError.Body);
                        }
                    }
                    finally
                    {
                        // The writer is closed even if a write throws; the exception still reaches
                        // the caller.
                        if (tw != null)
                        {
                            tw.Close();
                        }
                    }
                }
            }
        }

        protected override void LogViewerForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                base.LogViewerForm_KeyUp(sender, e);
                // Keys the base already handled are left alone.
                if (e.Handled)
                {
                    return;
                }

                if (e.KeyCode == Keys.T && e.Control == true && e.Shift == true)
                {
                    EIOBoardData.OpenTrafficForm();
                }
                else if (e.KeyCode == Keys.L && e.Control == true && e.Shift == true)
                {
                    // Ctrl+Shift+L flips the filter button: showing it starts filtering, and
                    // hiding it reloads the unfiltered text.
                    toolStripButtonFilterLog.Visible = !toolStripButtonFilterLog.Visible;
                    if (toolStripButtonFilterLog.Visible == true)
                    {
                        RunBwFilterLog();
                    }
                    else
                    {
                        RefreshText();
                    }
                }
                else if (e.KeyCode == Keys.F1)
                {
                    EIOBoardData.OpenHelp("View_Log.htm");
                }
                else
                {
                    // Other keys return without setting Handled, leaving them to later handlers.
                    return;
                }
                e.Handled = true;
            }
            catch (Exception ex)
            {
                // Shortcut errors are only traced, never shown.
                Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
            }
        }

        protected override void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                base.toolStripButtonDelete_Click(sender, e);

                // The listener is detached while its log files are deleted, and its previous state
                // is restored in finally, even if deletion throws.
                bool bak = EIOBoardData.TraceListener.IsAttachedToTraceListeners;
                EIOBoardData.TraceListener.IsAttachedToTraceListeners = false;
                try
                {
                    EIOBoardData.TraceListener.DeleteLogFiles();
                }
                finally
                {
                    EIOBoardData.TraceListener.IsAttachedToTraceListeners = bak;
                }

                // Refreshes afterwards so the view matches the remaining files.
                toolStripButtonRefresh_Click(sender, e);
            }
            catch(Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        protected override string DefaultLogFilename
        {
            get
            {
                // Base name offered by Save As; it has no extension, so
                // GetFileNameWithoutExtension leaves it as is.
                return "EBSession";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(753, 394);
            this.Location = new Point(0, 0);
            this.Name = "LogViewerFormEx";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
