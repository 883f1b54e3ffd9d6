using System;
using System.Windows.Forms;
using GlobalLibrary;
using static CydeDor.EIOBoardData;
using CydeDor.Properties;
using System.Diagnostics;
using Color = System.Drawing.Color;

namespace CydeDor
{
    public class AboutForm : Form
    {
        #region Controls..
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button buttonCopySystemInfo;
        private System.Windows.Forms.Button btnOk;
        #endregion Controls..

        #region Constructor..
        public AboutForm()
        {
            InitializeComponent();
            // InitializeComponent sets no icon, so the window icon comes only from this shared
            // resource.
            base.Icon = ResourcesEx.Icon;
        }
        #endregion Constructor..

        #region Methods..
        #region UseWaitCursor..
        public new bool UseWaitCursor
        {
            get
            {
                return base.UseWaitCursor;
            }
            set
            {
                // Cursor is set as well, so the form's own cursor follows the flag.
                base.UseWaitCursor = value;
                if (value)
                    Cursor = Cursors.WaitCursor;
                else
                    Cursor = Cursors.Default;
            }
        }
        #endregion UseWaitCursor..

        #region InvokeEx..
        /// <summary>
        /// Returns null instead of throwing when the form is disposed or the base call fails. The
        /// exception is only traced, so callers must check for null.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method)
        {
            if (IsDisposed)
                return null;

            IAsyncResult obj = null;

            // The base call can still throw after the IsDisposed check, for example when no window
            // handle has been created yet; the catch turns that into a trace line and a null
            // result.
            try
            {
                obj = base.BeginInvoke(method);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }

            return obj;
        }

        /// <summary>
        /// Same null-on-failure rule as the overload above, with args passed through.
        /// </summary>
        public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            if (IsDisposed)
                return null;

            IAsyncResult obj = null;

            try
            {
                obj = base.BeginInvoke(method, args);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(exception));
            }

            return obj;
        }
        #endregion InvokeEx..
        #endregion Methods..

        #region Events..
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                lblManufacturer.Text = "Sytaria, LLC";
                lblCopyright.Text = Global.Copyright;
                lblVersion.Text = DASettings.Version;
                // Gives OK the focus so Enter or Space closes the dialog.
                btnOk.Select();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // ReportError holds its values between uses, so Error is cleared first to leave
                // only MainInfo set for this copy.
                ReportError.Error = null;
                ReportError.MainInfo = DASettings.GetMainInfo();
                ReportError.CopyToClipboard();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void AboutForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // A key already marked handled by another handler is left alone.
                if (e.Handled)
                    return;

                // Only F1 is consumed; for other keys Handled is left as it was.
                if (e.KeyCode == Keys.F1)
                {
                    // btnHelp_Click takes KeyEventArgs and no button is wired to it in
                    // InitializeComponent, so F1 here is its only caller.
                    btnHelp_Click(sender, e);
                }
                else
                {
                    return;
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }

        private void btnHelp_Click(object sender, KeyEventArgs e)
        {
            try
            {
                DASettings.OpenHelp("Help.htm");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }

        }
        #endregion Events..

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts, and disposing it releases them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are created and placed, then resumed once at the
        /// end. KeyPreview is set so the form gets KeyUp before the focused control, which the F1
        /// handling depends on.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBox1 = new PictureBox();
            label2 = new Label();
            lblManufacturer = new Label();
            lblCopyright = new Label();
            label5 = new Label();
            lblVersion = new Label();
            buttonCopySystemInfo = new Button();
            btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.sytaria_workplace_logo_color_500x120px;
            pictureBox1.Location = new System.Drawing.Point(35, 7);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(260, 54);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(50, 64);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(93, 17);
            label2.TabIndex = 1;
            label2.Text = "Created By:";
            // 
            // lblManufacturer
            // 
            lblManufacturer.AutoSize = true;
            lblManufacturer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblManufacturer.Location = new System.Drawing.Point(144, 82);
            lblManufacturer.Name = "lblManufacturer";
            lblManufacturer.Size = new System.Drawing.Size(46, 17);
            lblManufacturer.TabIndex = 2;
            lblManufacturer.Text = "label3";
            // 
            // lblCopyright
            // 
            lblCopyright.AutoSize = true;
            lblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCopyright.Location = new System.Drawing.Point(144, 106);
            lblCopyright.Name = "lblCopyright";
            lblCopyright.Size = new System.Drawing.Size(46, 17);
            lblCopyright.TabIndex = 3;
            lblCopyright.Text = "label4";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(70, 130);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(68, 17);
            label5.TabIndex = 4;
            label5.Text = "Version:";
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblVersion.Location = new System.Drawing.Point(144, 147);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new System.Drawing.Size(46, 17);
            lblVersion.TabIndex = 5;
            lblVersion.Text = "label6";
            // 
            // buttonCopySystemInfo
            // 
            buttonCopySystemInfo.Anchor = AnchorStyles.Bottom;
            buttonCopySystemInfo.BackColor = Color.FromArgb(22, 154, 237);
            buttonCopySystemInfo.BackgroundImageLayout = ImageLayout.None;
            buttonCopySystemInfo.DialogResult = DialogResult.Cancel;
            buttonCopySystemInfo.FlatAppearance.BorderColor = Color.WhiteSmoke;
            buttonCopySystemInfo.FlatAppearance.BorderSize = 0;
            buttonCopySystemInfo.FlatStyle = FlatStyle.Flat;
            buttonCopySystemInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            buttonCopySystemInfo.ForeColor = Color.Gainsboro;
            buttonCopySystemInfo.Image = Resources.DocCopy16;
            buttonCopySystemInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            buttonCopySystemInfo.Location = new System.Drawing.Point(6, 187);
            buttonCopySystemInfo.Name = "buttonCopySystemInfo";
            buttonCopySystemInfo.Size = new System.Drawing.Size(168, 30);
            buttonCopySystemInfo.TabIndex = 8;
            buttonCopySystemInfo.Text = "     &Copy System Info";
            buttonCopySystemInfo.UseVisualStyleBackColor = false;
            buttonCopySystemInfo.Click += new EventHandler(button1_Click);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom;
            btnOk.BackColor = Color.FromArgb(22, 154, 237);
            btnOk.DialogResult = DialogResult.Cancel;
            btnOk.FlatAppearance.BorderColor = Color.WhiteSmoke;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnOk.ForeColor = Color.White;
            btnOk.Image = Resources.Right16;
            btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnOk.Location = new System.Drawing.Point(180, 187);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(145, 30);
            btnOk.TabIndex = 9;
            btnOk.Text = "    OK";
            btnOk.UseVisualStyleBackColor = false;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // AboutForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(330, 230);
            Controls.Add(buttonCopySystemInfo);
            Controls.Add(btnOk);
            Controls.Add(lblVersion);
            Controls.Add(label5);
            Controls.Add(lblCopyright);
            Controls.Add(lblManufacturer);
            Controls.Add(label2);
            Controls.Add(pictureBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(346, 256);
            Name = "AboutForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "About Sytaria Workplace";
            Load += new EventHandler(AboutForm_Load);
            KeyUp += new KeyEventHandler(AboutForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
