using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using HelperLibrary;
using CydeDor.Properties;

namespace CydeDor
{
	/// <summary>
	/// Host form for eioboard user controls.
	/// </summary>
	public class PaneForm : Form
	{
		private System.Windows.Forms.UserControl uControl;

		public System.Windows.Forms.UserControl UControl {
			get {return uControl;}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region CTORS
		public PaneForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Icon = ResourcesEx.Icon;
		}

		#endregion


		/// <summary>
		/// This hides the base property, so it applies only through a PaneForm reference. The
		/// cursor is also set directly so the wait cursor shows at once.
		/// </summary>
		public bool UseWaitCursor 
		{
			get
			{
				return base.UseWaitCursor;
			}
			set
			{
				base.UseWaitCursor = value;
				if(value)
				{
					Cursor = Cursors.WaitCursor;
				}
				else
				{
					Cursor = Cursors.Default;
				}
			}
		}


		//In AccessLevelView, datagrid.Invoke() located in other threads sometimes causes System.InvalidOperationException upon closing AccessLevelView
		//Instead call PaneForm.BeginInvoke to avoid this. (TA1447)
		public new IAsyncResult BeginInvoke(Delegate method)
		{
			// Returns null when the form is disposed or base.BeginInvoke throws, so callers must
			// allow for null.
			if(IsDisposed)
			{
				return null;
			}
			else
			{
				IAsyncResult retVal = null;
				try
				{
					retVal = base.BeginInvoke(method);
				}
				catch(Exception Err)
				{
					System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(Err));
				}
				return retVal;
			}
		}


		public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			if(IsDisposed)
			{
				return null;
			}
			else
			{
				IAsyncResult retVal = null;
				try
				{
					retVal = base.BeginInvoke(method, args);
				}
				catch(Exception Err)
				{
					System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(Err));
				}
				return retVal;
			}
		}





		/////////////////////////////////////////
		// Dispose
		// clean up resources
		///////////////////////////////////////
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Shows the form with a usercontrol, also handles the VisibleChanged event.
		/// </summary>
		/// <param name="dlg"></param> If the form has been disposed this parameter gets a reference to a new one, otherwise no action is taken.
		/// <param name="UControl"></param> The usercontrol to host; a different current usercontrol is removed.
		/// <param name="Title"></param>
		/// <param name="VisibleChanged"></param> If not null this handler is added when a new form is created.
		public static void Show( ref PaneForm dlg, UserControl UControl, string Title, System.EventHandler VisibleChanged )
		{
			try
			{
				// dlg is passed by ref so the caller's field gets the new form. VisibleChanged is
				// attached only to a new form, so repeated calls never subscribe twice.
				if (dlg == null || dlg.IsDisposed) 
				{
					dlg = new PaneForm();
					if (VisibleChanged != null)
					{
						dlg.VisibleChanged += new System.EventHandler(VisibleChanged);
					}
				}
				dlg.Text = Title;
				// Remove detaches the old control without disposing it, so the caller still owns
				// it.
				if (dlg.UControl != null  &&  dlg.UControl != UControl)
				{
					dlg.Controls.Remove(dlg.UControl);
				}
				dlg.uControl = UControl;
				if (UControl != null)
				{
					// Skips the add when the same control is shown again, so it is never added
					// twice.
					if (dlg.Controls.IndexOf(UControl) < 0)
					{
						dlg.Controls.Add(UControl);
					}
					UControl.Dock = DockStyle.Fill;
				}
				dlg.Show();
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}

		private void PaneForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try
			{
				Trace.WriteLine("[PaneForm Closing]: Reason= " + e.CloseReason.ToString());
				//If the user is browsing via the web and closes the browser, the main form was 'protected' against closing, now it will close for real...
				if (e.CloseReason == CloseReason.ApplicationExitCall	||	e.CloseReason == CloseReason.WindowsShutDown
												||	e.CloseReason == CloseReason.TaskManagerClosing
												||	(e.CloseReason == CloseReason.UserClosing  &&  EIOBoardData.IsClosing) )
				{
					// App state is closed before Application.Exit so it runs while the forms still
					// exist.
					EIOBoardData.ApplicationClosing();
					Application.Exit();
				}
			}
			catch (Exception Exep)
			{
				Trace.WriteLine(AdvMessageBox.PrintExceptionRec(Exep));
			}
		}


		/// <summary>
		/// Closing is cancelled unless it comes from an application exit, Windows shutdown or
		/// task manager, so the form only hides and Show can reuse the same instance.
		/// PaneForm_FormClosing still runs afterwards and exits the app for shutdown reasons.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				FormClosingEventArgs fe = e as FormClosingEventArgs;
				if (fe != null  &&  (fe.CloseReason == CloseReason.ApplicationExitCall	||	fe.CloseReason == CloseReason.WindowsShutDown
												||	fe.CloseReason == CloseReason.TaskManagerClosing))
				{
					base.OnClosing(e);
					return;
				}
				// Hide the dlg instead of closing it
				e.Cancel = true;
				Hide();
				base.OnClosing(e);
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}


		#region WindowsFormDesigner generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PaneForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(632, 446);
			KeyPreview = true;
			MinimumSize = new System.Drawing.Size(640, 480);
			Name = "PaneForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Workplace";
			Load += new System.EventHandler(PaneForm_Load);
			FormClosed += new FormClosedEventHandler(PaneForm_FormClosed);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PaneForm_KeyUp);
			FormClosing += new FormClosingEventHandler(this.PaneForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PaneForm_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		private void PaneForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape)
				{
					// Calling OnClosing directly only hides the form. FormClosing is not raised,
					// so Escape never exits the app.
					OnClosing( new CancelEventArgs(true) );
				}
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}


		protected override void OnActivated(EventArgs e)
		{
			try
			{
				//If the dlg is visible but minimized (visibility is the only way to test...), there is a problem with pressing Alt-Tab.
				// Activated and KeyUp.ALT etc. are not sent but we still do pop on top when the alt key is released. (TA 1.27)
				if (WindowState == FormWindowState.Minimized) {WindowState = FormWindowState.Normal;}

				base.OnActivated (e);
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			try
			{
				// A hidden form that was minimized comes back in normal size when shown again.
				if (Visible  &&  WindowState == FormWindowState.Minimized) {WindowState = FormWindowState.Normal;}
				base.OnVisibleChanged (e);
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}

		private void PaneForm_Load(object sender, System.EventArgs e)
		{
		}

		private void PaneForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// KeyPreview is on, so this sees keys before the hosted control; a key the control
				// already handled is left alone.
				if (e.Handled) { return; }
				if (e.KeyCode == Keys.F1)
				{
					btnHelp_Click(sender, e);
				}
				else
				{
					return;
				}
				e.Handled = true;
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep);
			}
		}


		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				EIOBoardData.OpenHelp("EIOBoard_Navigation.htm"); // help on Navigation first page.
			}
			catch (Exception Exep)
			{
				AdvMessageBoxExt.Show(Exep, "Workplace Error");
			}
		}

		private void PaneForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				Trace.WriteLine("[PaneForm Closed]: Reason= " + e.CloseReason.ToString());
			}
			catch (Exception Exep)
			{
				Trace.WriteLine(AdvMessageBox.PrintExceptionRec(Exep));
			}
		}
	}
}
