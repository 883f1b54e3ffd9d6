/*
 * Shows one contact in two read-only columns: the board's copy on the EB side and the matching
 * entry from the active sync interface on the OL side. It highlights the fields that differ and
 * pushes the ticked fields back through the sync interface. Init first loads synchronously, then
 * sets DataStatus to Preparing. That starts a thread whose Prepared step chains into Loading,
 * which queues OnLoadData on the UI thread. Each status change also queues OnDataStatusChanged to
 * update the title and cursor. The Contact field must be set before Init. btnOk_Click then copies
 * the checked fields from dbContactItem into contactItem and calls SyncContacts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using GlobalLibrary;

using HelperLibrary;

using Global = GlobalLibrary.Global;
using SyncController = CydeDor.Sync.SyncController;
using Properties    = CydeDor.Properties;
using CydeDor;
using CydeDor.DataAccess;
using CydeDor.Sync;

namespace CydeDor
{
	/// <summary>
	/// The IAsyncLoadData region holds the status property and the prepare, load and status-changed
	/// callbacks that together drive the refresh cycle.
	/// </summary>
	public class SyncContactForm : Form, IAsyncLoadData
	{
		/// <summary>
		/// Backing field for DataStatus. It starts at None, so the first Init is allowed to enter
		/// Preparing.
		/// </summary>
		private AsyncLoadDataStatus dataStatus = AsyncLoadDataStatus.None;
		/// <summary>
		/// Board contact to compare. OnLoadData reads it to build both mapped items, and
		/// btnOk_Click uses its ContactSys as the sync key.
		/// </summary>
		public UserInfo Contact;
		/// <summary>
		/// Entry returned by the sync interface for Contact. It is rebuilt on every load and is
		/// null when there is no match; btnOk_Click creates a fresh one in that case.
		/// </summary>
		private MapContactItem contactItem;
		/// <summary>
		/// Mapped copy of Contact. It is the source of every value pushed by btnOk_Click and of the
		/// EB column.
		/// </summary>
		private MapContactItem dbContactItem;
		private IContainer components;
		private Button btnCancel;
		private Button btnOk;
		private GroupBox groupBox1;
		/// <summary>
		/// Fields come in pairs: tbOL* shows the sync-side value, tbEB* the board value, and a
		/// matching cbOL* box decides whether that field is copied on update.
		/// </summary>
		private TextBox tbOLHomeFax;
		private TextBox tbEBHomeFax;
		private Label label9;
		private TextBox tbOLHomePhone;
		private TextBox tbEBHomePhone;
		private Label label10;
		private TextBox tbOLHomeZip;
		private TextBox tbEBHomeZip;
		private Label label11;
		private TextBox tbOLHomeState;
		private TextBox tbEBHomeState;
		private Label label12;
		private TextBox tbOLHomeCity;
		private TextBox tbEBHomeCity;
		private Label label13;
		private TextBox tbOLHomeAddress;
		private TextBox tbEBHomeAddress;
		private Label label14;
		private GroupBox groupBox2;
		private TextBox tbOLUserName;
		private TextBox tbEBUserName;
		private Label label15;
		private TextBox tbOLLocation;
		private TextBox tbEBLocation;
		private Label label16;
		private TextBox tbOLOrganization;
		private TextBox tbEBOrganization;
		private Label label17;
		private TextBox tbOLPager;
		private TextBox tbEBPager;
		private Label label18;
		private TextBox tbOLCell;
		private TextBox tbEBCell;
		private Label label1;
		private TextBox tbOLEmail;
		private TextBox tbEBEmail;
		private Label label2;
		private TextBox tbOLFax;
		private TextBox tbEBFax;
		private Label label3;
		private TextBox tbOLPhone;
		private TextBox tbEBPhone;
		private Label label4;
		private TextBox tbOLLastName;
		private TextBox tbEBLastName;
		private Label label5;
		private TextBox tbOLFirstName;
		private TextBox tbEBFirstName;
		private Label label6;
		private PictureBox pictureBox1;
		private Label label7;
		private Label lblSyncName;
		private TextBox tbOLHomeEmail;
		private TextBox tbEBHomeEmail;
		private Label label19;
		private CheckBox cbOLFax;
		private CheckBox cbOLPhone;
		private CheckBox cbOLLastName;
		private CheckBox cbOLFirstName;
		private CheckBox cbOLHomeEmail;
		private CheckBox cbOLHomeFax;
		private CheckBox cbOLHomePhone;
		private CheckBox cbOLHomeZip;
		private CheckBox cbOLHomeState;
		private CheckBox cbOLHomeCity;
		private CheckBox cbOLHomeAddress;
		private CheckBox cbOLOrganization;
		private CheckBox cbOLPager;
		private CheckBox cbOLCell;
		private CheckBox cbOLEmail;
		private CheckBox cbOLPosition;
		private TextBox tbOLPosition;
		private TextBox tbEBPosition;
		private Label label20;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		/// <summary>
		/// Receives "Synchronized", "Partially Synchronized" or "Not Synchronized" at the end of
		/// each OnLoadData.
		/// </summary>
		private ToolStripStatusLabel tsslSyncStatus;
		private Button btnHelp;

		/// <summary>
		/// Hides the base property so that setting it also switches the form's own Cursor right
		/// away.
		/// </summary>
		public bool UseWaitCursor
		{
			get { return base.UseWaitCursor; }

			// Both the base flag and the Cursor are set, so OnDataStatusChanged can read
			// UseWaitCursor back to pick the title suffix.
			set
			{
				base.UseWaitCursor = value;

				if (value)
					Cursor = Cursors.WaitCursor;

				else
					Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Swallow errors via Invoke if the control is gone
		/// </summary>
		public new IAsyncResult BeginInvoke(Delegate method)
		{
			// Returns null instead of throwing once the form is disposed. Callers must accept a
			// null result.
			if (IsDisposed)
				return null;

			// Stays null when base.BeginInvoke throws, for example while the window handle does
			// not exist yet. The exception is only traced.
			IAsyncResult result = null;

			try
			{
				result = base.BeginInvoke(method);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(
					AdvMessageBoxExt
						.PrintExceptionRec(ex));
			}

			return result;
		}

		/// <summary>
		/// Same behaviour as the overload above, with arguments passed on to the delegate.
		/// </summary>
		public new IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			if (IsDisposed)
				return null;

			IAsyncResult result = null;

			try
			{
				result = base.BeginInvoke(method,
					args);
			}
			catch (Exception ex)
			{
				Trace.WriteLine(
					AdvMessageBoxExt
						.PrintExceptionRec(ex));
			}

			return result;
		}


		public SyncContactForm()
		{
			// Windows Form Designer support
			InitializeComponent();
			// The icon is assigned after InitializeComponent, so it replaces whatever the designer
			// set.
			Icon = Properties.ResourcesEx.ContactInfo;
		}


		public void Init()
		{
			// OnLoadData ends by setting Loaded or LoadingFailed, so in the normal path the status
			// check below passes and a prepare cycle follows the first load.
			try
			{
				// The first load runs synchronously on the caller's thread. The Preparing step
				// below then queues a second load through the UI thread.
				OnLoadData();

				// A new prepare cycle starts only from an idle, finished or failed state. This
				// avoids starting a second prepare thread while one is still in flight.
				if (DataStatus == AsyncLoadDataStatus.None ||
					DataStatus == AsyncLoadDataStatus.Loaded ||
					DataStatus == AsyncLoadDataStatus.LoadingFailed ||
					DataStatus == AsyncLoadDataStatus.PreparingFailed)
					DataStatus = AsyncLoadDataStatus.Preparing;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}


		private bool CheckDifference(
			bool ShowHomeInfo,
			Color color)
		{
			// Set once any pair differs and never cleared, so the result is an OR over all
			// compared fields.
			bool Difference = false;

			// Plain text fields use ordinal, case-sensitive comparison, so "Smith" and "smith"
			// count as different. A TextBox returns an empty string for null text, so null on one
			// side and an empty value on the other compare equal.
			if (tbEBFirstName.Text != tbOLFirstName.Text)
			{
				// Only differing OL boxes are painted. Matching boxes keep their current
				// BackColor, so this method never clears a highlight.
				tbOLFirstName.BackColor = color;
				Difference = true;
			}

			if (tbEBLastName.Text != tbOLLastName.Text)
			{
				tbOLLastName.BackColor = color;
				Difference = true;
			}

			if (tbEBPosition.Text != tbOLPosition.Text)
			{
				tbOLPosition.BackColor = color;
				Difference = true;
			}

			// Phone-like fields are compared after UnformatPhoneNumber, so formatting-only
			// differences are not highlighted.
			if (DACustomColumns.UnformatPhoneNumber(tbEBPhone.Text) != DACustomColumns.UnformatPhoneNumber(tbOLPhone.Text))
			{
				tbOLPhone.BackColor = color;
				Difference = true;
			}

			if (DACustomColumns.UnformatPhoneNumber(tbEBFax.Text) != DACustomColumns.UnformatPhoneNumber(tbOLFax.Text))
			{
				tbOLFax.BackColor = color;
				Difference = true;
			}

			if (tbEBEmail.Text != tbOLEmail.Text)
			{
				tbOLEmail.BackColor = color;
				Difference = true;
			}

			if (DACustomColumns.UnformatPhoneNumber(tbEBCell.Text) != DACustomColumns.UnformatPhoneNumber(tbOLCell.Text))
			{
				tbOLCell.BackColor = color;
				Difference = true;
			}


			if (DACustomColumns.UnformatPhoneNumber(tbEBPager.Text) != DACustomColumns.UnformatPhoneNumber(tbOLPager.Text))
			{
				tbOLPager.BackColor = color;
				Difference = true;
			}

			if (tbEBOrganization.Text != tbOLOrganization.Text)
			{
				tbOLOrganization.BackColor = color;
				Difference = true;
			}

			// Home fields are compared only when the contact shows home info. This matches
			// OnLoadData, which fills the home boxes only in that case.
			if (ShowHomeInfo)
			{
				if (tbEBHomeAddress.Text != tbOLHomeAddress.Text)
				{
					tbOLHomeAddress.BackColor = color;
					Difference = true;
				}

				if (tbEBHomeCity.Text != tbOLHomeCity.Text)
				{
					tbOLHomeCity.BackColor = color;
					Difference = true;
				}

				if (tbEBHomeState.Text != tbOLHomeState.Text)
				{
					tbOLHomeState.BackColor = color;
					Difference = true;
				}

				if (tbEBHomeZip.Text != tbOLHomeZip.Text)
				{
					tbOLHomeZip.BackColor = color;
					Difference = true;
				}

				if (DACustomColumns.UnformatPhoneNumber(tbEBHomePhone.Text) != DACustomColumns.UnformatPhoneNumber(tbOLHomePhone.Text))
				{
					tbOLHomePhone.BackColor = color;
					Difference = true;
				}

				// For googleSync the home fax and email are left out of the comparison. OnLoadData
				// does not fill the in/out board side of those two boxes for that sync type.
				if (SyncController.ISync.SyncType != SynchronizationInterface.googleSync)
				{
					if (DACustomColumns.UnformatPhoneNumber(tbEBHomeFax.Text) != DACustomColumns.UnformatPhoneNumber(tbOLHomeFax.Text))
					{
						tbOLHomeFax.BackColor = color;
						Difference = true;
					}

					if (tbEBHomeEmail.Text != tbOLHomeEmail.Text)
					{
						tbOLHomeEmail.BackColor = color;
						Difference = true;
					}
				}
			}

			return Difference;
		}


		/// <summary>
		/// Null email, last name and first name are passed on as empty strings. ContactSys is
		/// passed as is.
		/// </summary>
		public static MapContactItem GetContact(UserInfo ContactResult)
		{
			// All three strings reach ISync.GetContact as non-null values. For example, a contact
			// with no email is looked up with an empty string.
			string EmailAddress;
			string LastName;
			string FirstName;
			int ContactID = 0;

			ContactID = ContactResult.ContactSys;


			if (ContactResult.EmailAddress == null)
				EmailAddress = string.Empty;

			else
				EmailAddress = ContactResult.EmailAddress;


			if (ContactResult.LastName == null)
				LastName = string.Empty;

			else
				LastName = ContactResult.LastName;


			if (ContactResult.FirstName == null)
				FirstName = string.Empty;

			else
				FirstName = ContactResult.FirstName;


			// The result may be null. OnLoadData treats null as "no matching entry".
			return SyncController.ISync.GetContact(ContactID, EmailAddress, LastName, FirstName);
		}


		private void btnCancel_Click(object sender, EventArgs e)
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


		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing is pushed until both the board contact and its mapped copy exist.
				if (Contact == null || dbContactItem == null)
					return;

				// Only these six boxes count towards "at least one". A selection of only position,
				// pager, organization or home fields is rejected here.
				if (!cbOLFirstName.Checked && !cbOLLastName.Checked && !cbOLPhone.Checked &&
					!cbOLFax.Checked && !cbOLEmail.Checked && !cbOLCell.Checked)
					AdvMessageBoxExt.Show("You must select at least one item.", "Workplace Error");

				else
				{
					// The status message is set before the item is built, so it shows even if
					// building fails and the catch below runs.
					EIOBoardData.ManagerThread.StatusMessage = "Sync Contact ...";

					// When the address book has no matching entry, a new item is built. It then
					// holds only the ticked fields.
					if (contactItem == null)
					{
						// A new item starts with a fresh UserInfo. Fields whose boxes are unticked
						// keep that object's defaults instead of sync-side values.
						contactItem = new MapContactItem();
						contactItem.User = new UserInfo();
					}

					// The sync key is tied to the board's ContactSys. OnLoadData reports
					// "Synchronized" only when these two match.
					contactItem.User.ContactSys = contactItem.SyncKey = Contact.ContactSys;

					// Personal Tab

					if (cbOLFirstName.Checked)
						contactItem.User.FirstName = dbContactItem.User.FirstName;

					if (cbOLLastName.Checked)
						contactItem.User.LastName = dbContactItem.User.LastName;

					if (cbOLPhone.Checked)
						contactItem.User.Phone = dbContactItem.User.Phone;

					if (cbOLFax.Checked)
						contactItem.User.Fax = dbContactItem.User.Fax;

					if (cbOLPosition.Checked)
						contactItem.User.Position = dbContactItem.User.Position;

					if (cbOLEmail.Checked)
						contactItem.User.EmailAddress = dbContactItem.User.EmailAddress;

					if (cbOLCell.Checked)
						contactItem.User.Cell = dbContactItem.User.Cell;

					// Home Tab

					if (dbContactItem.User.ShowHomeInfo)
					{
						if (cbOLHomeAddress.Checked)
							contactItem.User.HomeAddress = dbContactItem.User.HomeAddress;

						if (cbOLHomeCity.Checked)
							contactItem.User.HomeCity = dbContactItem.User.HomeCity;

						if (cbOLHomeState.Checked)
							contactItem.User.HomeState = dbContactItem.User.HomeState;

						if (cbOLHomeZip.Checked)
							contactItem.User.HomeZip = dbContactItem.User.HomeZip;

						if (cbOLHomePhone.Checked)
							contactItem.User.HomePhone = dbContactItem.User.HomePhone;

						if (cbOLHomeFax.Checked)
							contactItem.User.HomeFax = dbContactItem.User.HomeFax;

						if (cbOLHomeEmail.Checked)
							contactItem.User.HomeEMail = dbContactItem.User.HomeEMail;
					}

					// This flag is copied whether or not any home box is ticked.
					contactItem.User.ShowHomeInfo = dbContactItem.User.ShowHomeInfo;


					// Organization Tab

					if (cbOLPager.Checked)
						contactItem.User.Pager = dbContactItem.User.Pager;

					// The same organization fallback used for the displayed value, so what is
					// pushed matches what was shown.
					if (cbOLOrganization.Checked)
						contactItem.User.OrganizationName =
							dbContactItem.User.OrganizationName ?? EIOBoardData.DABoard.CurrentUser.OrgName;

					// Synchronize

					contactItem.Sync = true;

					// One item is passed as a one-element array. contactItem.Sync is set just
					// above so this item is included.
					SyncController.ISync.SyncContacts(new[] { contactItem });

					// The dialog closes only after SyncContacts returns. On an exception the catch
					// below runs and the form stays open.
					AdvMessageBoxExt.Show("Synchronization Finished.",
						"Workplace Info", AdvMessageBoxIcon.Info);

					Close();
				}
			}
			catch (Exception ex)
			{
				// Any failure in this handler, including inside SyncContacts, is shown as an
				// invalid-argument error for the contact.
				AdvMessageBoxExt.Show(new Exception("The contact '" +
					dbContactItem.User.GetFullName() + "' has invalid arguments.", ex), "Workplace Error");
			}
		}


		/// <summary>
		/// A checkbox that becomes disabled is also unticked. That way a field that cannot be
		/// compared is never pushed.
		/// </summary>
		private void cb_EnabledChanged(object sender, EventArgs e)
		{
			try
			{
				// The handler is wired to most cbOL* boxes in InitializeComponent, and the type
				// test keeps it harmless for any other sender.
				if (sender is CheckBox)
				{
					CheckBox cb = sender as CheckBox;

					// Re-enabling a box does not tick it again.
					if (!cb.Enabled)
						cb.Checked = false;
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		#region IAsyncLoadData Members

		public AsyncLoadDataStatus DataStatus
		{
			get
			{
				return dataStatus;
			}

			set
			{
				// Each case decides how far the state machine advances within this single
				// assignment.
				switch (value)
				{
					case AsyncLoadDataStatus.Preparing:
						// The field is stored before the thread starts, so Init's check sees
						// Preparing right away.
						dataStatus = value;
						// Runs OnPrepareData off the UI thread. STA apartment is set before Start,
						// because it cannot be changed once the thread runs.
						Thread PrepareThread =
							new Thread(OnPrepareData);
						PrepareThread.Name =
							"Prepare SyncContactForm";
						PrepareThread.SetApartmentState(ApartmentState.STA);
						PrepareThread.Start();
						break;

					case AsyncLoadDataStatus.Prepared:
						// Trace of one cycle: Preparing starts the thread. OnPrepareData sets
						// Prepared, which calls this setter again with Loading. Loading passes its
						// check and queues OnLoadData on the UI thread. Back here the outer call
						// finishes and queues its own status update. That OnLoadData later sets
						// Loaded.
						dataStatus = value;
						// Prepared never stays set. It moves straight on to Loading, so Preparing
						// always leads to one load.
						DataStatus =
							AsyncLoadDataStatus.Loading;
						break;

					case AsyncLoadDataStatus.Loading:
						// Loading is only allowed right after Prepared. Setting it from any other
						// state throws, and dataStatus stays unchanged.
						if (dataStatus != AsyncLoadDataStatus.Prepared)
							throw new PException(
								"The data must prepared first.");

						// From here on Loading is recorded even if all the queue attempts below
						// fail.
						dataStatus = value;

						// Retry loop, because of Exception:
						// Exception from HRESULT: 0x8001010A (RPC_E_SERVERCALL_RETRYLATER) 

						int RetryCount = 10;

						while (true)
						{
							bool Retry;

							try
							{
								--RetryCount;

								// A disposed form gets no load queued, but the attempt still
								// counts as a success and ends the loop.
								if (!IsDisposed)
									BeginInvoke(
										new MethodInvoker(OnLoadData));

								Retry = false;
							}
							catch (Exception ex)
							{
								Trace.WriteLine("[Partially Handled Exception]: " +
									AdvMessageBox.PrintExceptionRec(ex));

								Retry = true;

								Thread.Sleep(500);
							}

							if (Retry)
							{
								if (RetryCount > 0)
									continue;

								else
									break;
							}

							break;
						}
						break;

					// None, Loaded, LoadingFailed and PreparingFailed are only stored, with no
					// side effects.
					default:
						dataStatus = value;
						break;
				}

				// Every assignment, including the chained ones, queues one OnDataStatusChanged.
				// That keeps the title and cursor in step with each state.
				if (!IsDisposed)
				{
					// The nested Prepared-to-Loading call queues its update first.
					// OnDataStatusChanged reads the status when it runs, not the value at queue
					// time, so both updates show the latest state.
					try
					{
						BeginInvoke(
                            new MethodInvoker(OnDataStatusChanged));
					}
					catch (InvalidOperationException IOEx)
					{
						Trace.WriteLine(
							AdvMessageBoxExt
								.PrintExceptionRec(IOEx));
					}
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke. The wait cursor and the "[Loading ...]"
		/// suffix are shown only while Preparing or Loading.
		/// </summary>
		public void OnDataStatusChanged()
		{
			try
			{
				// Every other state, including both failure states, clears the wait cursor and the
				// title suffix.
				if (DataStatus == AsyncLoadDataStatus.Preparing ||
					DataStatus == AsyncLoadDataStatus.Loading)
					UseWaitCursor = true;

				else
					UseWaitCursor = false;


				// For example, while Loading the title reads "Synchronize Contact Information
				// [Loading ...]".
				Text = "Synchronize Contact Information" +
					(UseWaitCursor ? " [Loading ...]" : "");
			}
			catch (Exception ex)
			{
				Trace.WriteLine("[Unhandled Exception]: " +
					AdvMessageBox.PrintExceptionRec(ex));
			}


			// Exception: Exception from HRESULT: 0xE0434F4D. [DevExpress.XtraEditors.LayoutControl]

			try
			{
				// Pumps pending messages so the title and cursor change appear during long loads.
				// Errors after disposal are only traced, not shown.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				// After disposal errors are traced, because a message box would refer to a closed
				// dialog.
				if (IsDisposed)
				{
					Trace.WriteLine("[Unhandled Exception]: " +
						AdvMessageBox.PrintExceptionRec(ex));
				}

				else
				{
					AdvMessageBoxExt.Show(ex, "Workplace Error");
				}
			}
		}

		/// <summary>
		/// Runs on the prepare thread. Setting Prepared here chains into Loading within the same
		/// call, so the "finished" message is written after the load has been queued.
		/// </summary>
		public void OnPrepareData()
		{
			try
			{
				// The thread does no other work than setting Prepared, which queues the load; the
				// two messages bracket that step.
				EIOBoardData.ManagerThread.StatusMessage = "Downloading Sync Contact data ...";
				DataStatus =
					AsyncLoadDataStatus.Prepared;
				EIOBoardData.ManagerThread.StatusMessage = "Downloading Sync Contact data finished";
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");

				// Only exceptions thrown on this thread land here, including a Loading-state
				// exception raised by the chained setter.
				DataStatus =
					AsyncLoadDataStatus.PreparingFailed;
			}
		}

		public void OnLoadData()
		{
			try
			{
				try
				{
					// On the synchronous Init path this runs on the caller's thread. Through the
					// Loading step it runs on the UI thread.
					EIOBoardData.ManagerThread.StatusMessage = "Refreshing Sync Contact View ...";

					// contactItem is refreshed on every load. It is null when there is no board
					// contact.
					if (Contact != null)
						contactItem = GetContact(Contact);
					else
						contactItem = null;

					// dbContactItem keeps its previous value when Contact is null, so a later load
					// can still show stale board data.
					if (Contact != null)
					{
						// A new mapped copy is built on each load, so edits to Contact between
						// loads are picked up.
						dbContactItem =
							new MapContactItem(Contact);
					}

					// Sync

					if (contactItem != null)
					{
						// Nothing here is cleared when contactItem is null, so OL boxes keep the
						// text from the previous load.
						tbOLFirstName.Text = contactItem.User.FirstName;
						tbOLLastName.Text = contactItem.User.LastName;
						tbOLPhone.Text = contactItem.User.Phone;
						tbOLFax.Text = contactItem.User.Fax;
						tbOLEmail.Text = contactItem.User.EmailAddress;
						tbOLPosition.Text = contactItem.User.Position;
						tbOLCell.Text = contactItem.User.Cell;
						tbOLPager.Text = contactItem.User.Pager;
						tbOLOrganization.Text = contactItem.User.OrganizationName;
						tbOLLocation.Text = contactItem.User.LocationName;
						tbOLUserName.Text = contactItem.User.UserName;

						// Home boxes on the address-book side are filled only when the board
						// contact shows home info. Otherwise they keep whatever text they had
						// before.
						if (dbContactItem != null && dbContactItem.User.ShowHomeInfo)
						{
							tbOLHomeAddress.Text = contactItem.User.HomeAddress;
							tbOLHomeCity.Text = contactItem.User.HomeCity;
							tbOLHomeState.Text = contactItem.User.HomeState;
							tbOLHomeZip.Text = contactItem.User.HomeZip;
							tbOLHomePhone.Text = contactItem.User.HomePhone;
							tbOLHomeFax.Text = contactItem.User.HomeFax;
							tbOLHomeEmail.Text = contactItem.User.HomeEMail;
						}
					}

					// Eio-Board

					if (dbContactItem != null)
					{
						tbEBFirstName.Text = dbContactItem.User.FirstName;
						tbEBLastName.Text = dbContactItem.User.LastName;
						tbEBPhone.Text = dbContactItem.User.Phone;
						tbEBFax.Text = dbContactItem.User.Fax;
						tbEBPosition.Text = dbContactItem.User.Position;
						tbEBEmail.Text = dbContactItem.User.EmailAddress;
						tbEBCell.Text = dbContactItem.User.Cell;
						tbEBPager.Text = dbContactItem.User.Pager;
						// When the board contact has no organization, the current user's
						// organization name is shown instead. CheckDifference then compares
						// against that fallback.
						tbEBOrganization.Text = dbContactItem.User.OrganizationName ?? EIOBoardData.DABoard.CurrentUser.OrgName;
						tbEBLocation.Text = dbContactItem.User.LocationName;
						tbEBUserName.Text = dbContactItem.User.UserName;

						if (dbContactItem.User.ShowHomeInfo)
						{
							tbEBHomeAddress.Text = dbContactItem.User.HomeAddress;
							tbEBHomeCity.Text = dbContactItem.User.HomeCity;
							tbEBHomeState.Text = dbContactItem.User.HomeState;
							tbEBHomeZip.Text = dbContactItem.User.HomeZip;
							tbEBHomePhone.Text = dbContactItem.User.HomePhone;

							// For googleSync the EB home fax and email boxes keep their previous
							// text. CheckDifference also leaves those two out.
							if (SyncController.ISync.SyncType != SynchronizationInterface.googleSync)
							{
								tbEBHomeFax.Text = dbContactItem.User.HomeFax;
								tbEBHomeEmail.Text = dbContactItem.User.HomeEMail;
							}
						}

						// Must run before CheckDifference. Disabling the home checkboxes unticks
						// them through cb_EnabledChanged.
						HandleHomeControls(dbContactItem.User.ShowHomeInfo);

						bool Difference = CheckDifference(dbContactItem.User.ShowHomeInfo,
							Global.ContactGridSecondColor);

						// Actual Sync status

						if (contactItem != null && contactItem.SyncKey == Contact.ContactSys)
							tsslSyncStatus.Text = (Difference ? "Partially " : string.Empty) + "Synchronized";

						else
							tsslSyncStatus.Text = "Not Synchronized";


					}

					// Reached whether or not dbContactItem existed, so an empty form still ends as
					// Loaded.
					DataStatus = AsyncLoadDataStatus.Loaded;
					EIOBoardData.ManagerThread.StatusMessage = "Sync Contact View Refreshed";
				}
				catch (COMException CEx)
				{
					// Only these two COM error codes are logged and marked as a failed load. Any
					// other COMException is wrapped and shown to the user by the outer catch.
					if (Convert.ToString(CEx.ErrorCode) == "-2147467260" ||
						Convert.ToString(CEx.ErrorCode) == "-2146827864")
					{
						Trace.WriteLine("[Unhandled Exception]: " +
							AdvMessageBoxExt.PrintExceptionRec(CEx));

						DataStatus =
							AsyncLoadDataStatus.LoadingFailed;
					}

					else
						throw new PException(
							CEx.Message ?? string.Empty, CEx);
				}
			}
			catch (Exception ex)
			{
				// Both the rethrown PException and any other failure are shown, then the status
				// drops to LoadingFailed, which clears the wait cursor.
				AdvMessageBoxExt.Show(ex, "Workplace Error");

				DataStatus =
					AsyncLoadDataStatus.LoadingFailed;
			}
		}


		/// <summary>
		/// EnabledChanged fires only when a value actually changes. Calling this with false unticks
		/// every home box once, and a later call with true leaves them enabled but unticked.
		/// </summary>
		private void HandleHomeControls(bool enable)
		{
			cbOLHomeAddress.Enabled = enable;
			cbOLHomeCity.Enabled = enable;
			cbOLHomeState.Enabled = enable;
			cbOLHomeZip.Enabled = enable;

			cbOLHomePhone.Enabled = enable;
			cbOLHomeFax.Enabled = enable;
			cbOLHomeEmail.Enabled = enable;
		}

		#endregion

		#region "Form Handling"

		private void btnHelp_Click(object sender, EventArgs e)
		{
			try
			{
				// Opens the help topic at the anchor for this dialog. Any failure is shown in a
				// message box.
				EIOBoardData.OpenHelp("Synchronize.htm#SyncaSingleContactInfo");
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		/// <summary>
		/// Empty handler. Every control's KeyDown is wired here, and F1 is handled on KeyUp
		/// instead.
		/// </summary>
		private void SyncContactForm_KeyDown(object sender, KeyEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// Empty handler wired to FormClosed. Closing needs no cleanup beyond Dispose.
		/// </summary>
		private void SyncContactForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		#region Form Load/Close

		/// <summary>
		/// Runs after the constructor and before the form is shown. The failure message has no
		/// caption, unlike the other handlers.
		/// </summary>
		private void SyncContactForm_Load(object sender, EventArgs e)
		{
			try
			{
				// Button image and header label come from the active sync interface at load time.
				btnOk.Image = SyncController.ISync.Image16;
				lblSyncName.Text = SyncController.ISync.Name;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// KeyPreview is on, so this sees keys from whichever control has focus.
		/// </summary>
		private void SyncContactForm_KeyUp(object sender, KeyEventArgs e)
		{
			try
			{
				// Keys already handled by a control are left alone.
				if (e.Handled)
					return;

				// Only F1 is marked handled. Other keys pass through untouched.
				if (e.KeyCode == Keys.F1)
					btnHelp_Click(sender, e);

				else
					return;

				// Reached only for F1, after the help topic has been opened.
				e.Handled = true;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}
		#endregion

		#region "Windows Form Designer generated code"
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here. base.Dispose disposes the child
			// controls.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbOLHomeEmail = new System.Windows.Forms.CheckBox();
			this.cbOLHomeFax = new System.Windows.Forms.CheckBox();
			this.cbOLHomePhone = new System.Windows.Forms.CheckBox();
			this.cbOLHomeZip = new System.Windows.Forms.CheckBox();
			this.cbOLHomeState = new System.Windows.Forms.CheckBox();
			this.cbOLHomeCity = new System.Windows.Forms.CheckBox();
			this.cbOLHomeAddress = new System.Windows.Forms.CheckBox();
			this.tbOLHomeEmail = new System.Windows.Forms.TextBox();
			this.tbEBHomeEmail = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.tbOLHomeFax = new System.Windows.Forms.TextBox();
			this.tbEBHomeFax = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tbOLHomePhone = new System.Windows.Forms.TextBox();
			this.tbEBHomePhone = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.tbOLHomeZip = new System.Windows.Forms.TextBox();
			this.tbEBHomeZip = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.tbOLHomeState = new System.Windows.Forms.TextBox();
			this.tbEBHomeState = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tbOLHomeCity = new System.Windows.Forms.TextBox();
			this.tbEBHomeCity = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tbOLHomeAddress = new System.Windows.Forms.TextBox();
			this.tbEBHomeAddress = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbOLPosition = new System.Windows.Forms.CheckBox();
			this.tbOLPosition = new System.Windows.Forms.TextBox();
			this.tbEBPosition = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cbOLOrganization = new System.Windows.Forms.CheckBox();
			this.cbOLPager = new System.Windows.Forms.CheckBox();
			this.cbOLCell = new System.Windows.Forms.CheckBox();
			this.cbOLEmail = new System.Windows.Forms.CheckBox();
			this.cbOLFax = new System.Windows.Forms.CheckBox();
			this.cbOLPhone = new System.Windows.Forms.CheckBox();
			this.cbOLLastName = new System.Windows.Forms.CheckBox();
			this.cbOLFirstName = new System.Windows.Forms.CheckBox();
			this.tbOLUserName = new System.Windows.Forms.TextBox();
			this.tbEBUserName = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tbOLLocation = new System.Windows.Forms.TextBox();
			this.tbEBLocation = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.tbOLOrganization = new System.Windows.Forms.TextBox();
			this.tbEBOrganization = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.tbOLPager = new System.Windows.Forms.TextBox();
			this.tbEBPager = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.tbOLCell = new System.Windows.Forms.TextBox();
			this.tbEBCell = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbOLEmail = new System.Windows.Forms.TextBox();
			this.tbEBEmail = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbOLFax = new System.Windows.Forms.TextBox();
			this.tbEBFax = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbOLPhone = new System.Windows.Forms.TextBox();
			this.tbEBPhone = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbOLLastName = new System.Windows.Forms.TextBox();
			this.tbEBLastName = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbOLFirstName = new System.Windows.Forms.TextBox();
			this.tbEBFirstName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lblSyncName = new System.Windows.Forms.Label();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslSyncStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Image = global::CydeDor.Properties.Resources.Close16;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(225, 454);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(103, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "    &Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnOk.Location = new System.Drawing.Point(107, 454);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(112, 24);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "    &Update Contact";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbOLHomeEmail);
			this.groupBox1.Controls.Add(this.cbOLHomeFax);
			this.groupBox1.Controls.Add(this.cbOLHomePhone);
			this.groupBox1.Controls.Add(this.cbOLHomeZip);
			this.groupBox1.Controls.Add(this.cbOLHomeState);
			this.groupBox1.Controls.Add(this.cbOLHomeCity);
			this.groupBox1.Controls.Add(this.cbOLHomeAddress);
			this.groupBox1.Controls.Add(this.tbOLHomeEmail);
			this.groupBox1.Controls.Add(this.tbEBHomeEmail);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.tbOLHomeFax);
			this.groupBox1.Controls.Add(this.tbEBHomeFax);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.tbOLHomePhone);
			this.groupBox1.Controls.Add(this.tbEBHomePhone);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.tbOLHomeZip);
			this.groupBox1.Controls.Add(this.tbEBHomeZip);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.tbOLHomeState);
			this.groupBox1.Controls.Add(this.tbEBHomeState);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.tbOLHomeCity);
			this.groupBox1.Controls.Add(this.tbEBHomeCity);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.tbOLHomeAddress);
			this.groupBox1.Controls.Add(this.tbEBHomeAddress);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Location = new System.Drawing.Point(12, 264);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(410, 173);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Home Information";
			// 
			// cbOLHomeEmail
			// 
			this.cbOLHomeEmail.AutoSize = true;
			this.cbOLHomeEmail.Checked = true;
			this.cbOLHomeEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeEmail.Location = new System.Drawing.Point(233, 145);
			this.cbOLHomeEmail.Name = "cbOLHomeEmail";
			this.cbOLHomeEmail.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeEmail.TabIndex = 24;
			this.cbOLHomeEmail.UseVisualStyleBackColor = true;
			this.cbOLHomeEmail.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomeFax
			// 
			this.cbOLHomeFax.AutoSize = true;
			this.cbOLHomeFax.Checked = true;
			this.cbOLHomeFax.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeFax.Location = new System.Drawing.Point(233, 125);
			this.cbOLHomeFax.Name = "cbOLHomeFax";
			this.cbOLHomeFax.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeFax.TabIndex = 20;
			this.cbOLHomeFax.UseVisualStyleBackColor = true;
			this.cbOLHomeFax.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomePhone
			// 
			this.cbOLHomePhone.AutoSize = true;
			this.cbOLHomePhone.Checked = true;
			this.cbOLHomePhone.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomePhone.Location = new System.Drawing.Point(233, 105);
			this.cbOLHomePhone.Name = "cbOLHomePhone";
			this.cbOLHomePhone.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomePhone.TabIndex = 16;
			this.cbOLHomePhone.UseVisualStyleBackColor = true;
			this.cbOLHomePhone.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomePhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomeZip
			// 
			this.cbOLHomeZip.AutoSize = true;
			this.cbOLHomeZip.Checked = true;
			this.cbOLHomeZip.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeZip.Location = new System.Drawing.Point(233, 85);
			this.cbOLHomeZip.Name = "cbOLHomeZip";
			this.cbOLHomeZip.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeZip.TabIndex = 12;
			this.cbOLHomeZip.UseVisualStyleBackColor = true;
			this.cbOLHomeZip.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeZip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomeState
			// 
			this.cbOLHomeState.AutoSize = true;
			this.cbOLHomeState.Checked = true;
			this.cbOLHomeState.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeState.Location = new System.Drawing.Point(233, 65);
			this.cbOLHomeState.Name = "cbOLHomeState";
			this.cbOLHomeState.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeState.TabIndex = 8;
			this.cbOLHomeState.UseVisualStyleBackColor = true;
			this.cbOLHomeState.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomeCity
			// 
			this.cbOLHomeCity.AutoSize = true;
			this.cbOLHomeCity.Checked = true;
			this.cbOLHomeCity.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeCity.Location = new System.Drawing.Point(233, 45);
			this.cbOLHomeCity.Name = "cbOLHomeCity";
			this.cbOLHomeCity.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeCity.TabIndex = 4;
			this.cbOLHomeCity.UseVisualStyleBackColor = true;
			this.cbOLHomeCity.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLHomeAddress
			// 
			this.cbOLHomeAddress.AutoSize = true;
			this.cbOLHomeAddress.Checked = true;
			this.cbOLHomeAddress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLHomeAddress.Location = new System.Drawing.Point(233, 25);
			this.cbOLHomeAddress.Name = "cbOLHomeAddress";
			this.cbOLHomeAddress.Size = new System.Drawing.Size(15, 14);
			this.cbOLHomeAddress.TabIndex = 1;
			this.cbOLHomeAddress.UseVisualStyleBackColor = true;
			this.cbOLHomeAddress.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLHomeAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbOLHomeEmail
			// 
			this.tbOLHomeEmail.Location = new System.Drawing.Point(251, 141);
			this.tbOLHomeEmail.Name = "tbOLHomeEmail";
			this.tbOLHomeEmail.ReadOnly = true;
			this.tbOLHomeEmail.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeEmail.TabIndex = 25;
			this.tbOLHomeEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeEmail
			// 
			this.tbEBHomeEmail.Location = new System.Drawing.Point(81, 141);
			this.tbEBHomeEmail.Name = "tbEBHomeEmail";
			this.tbEBHomeEmail.ReadOnly = true;
			this.tbEBHomeEmail.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeEmail.TabIndex = 23;
			this.tbEBHomeEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(8, 144);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(31, 13);
			this.label19.TabIndex = 22;
			this.label19.Text = "Email";
			// 
			// tbOLHomeFax
			// 
			this.tbOLHomeFax.Location = new System.Drawing.Point(251, 121);
			this.tbOLHomeFax.Name = "tbOLHomeFax";
			this.tbOLHomeFax.ReadOnly = true;
			this.tbOLHomeFax.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeFax.TabIndex = 21;
			this.tbOLHomeFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeFax
			// 
			this.tbEBHomeFax.Location = new System.Drawing.Point(81, 121);
			this.tbEBHomeFax.Name = "tbEBHomeFax";
			this.tbEBHomeFax.ReadOnly = true;
			this.tbEBHomeFax.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeFax.TabIndex = 19;
			this.tbEBHomeFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 124);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(25, 13);
			this.label9.TabIndex = 18;
			this.label9.Text = "Fax";
			// 
			// tbOLHomePhone
			// 
			this.tbOLHomePhone.Location = new System.Drawing.Point(251, 101);
			this.tbOLHomePhone.Name = "tbOLHomePhone";
			this.tbOLHomePhone.ReadOnly = true;
			this.tbOLHomePhone.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomePhone.TabIndex = 17;
			this.tbOLHomePhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomePhone
			// 
			this.tbEBHomePhone.Location = new System.Drawing.Point(81, 101);
			this.tbEBHomePhone.Name = "tbEBHomePhone";
			this.tbEBHomePhone.ReadOnly = true;
			this.tbEBHomePhone.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomePhone.TabIndex = 15;
			this.tbEBHomePhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(37, 13);
			this.label10.TabIndex = 14;
			this.label10.Text = "Phone";
			// 
			// tbOLHomeZip
			// 
			this.tbOLHomeZip.Location = new System.Drawing.Point(251, 81);
			this.tbOLHomeZip.Name = "tbOLHomeZip";
			this.tbOLHomeZip.ReadOnly = true;
			this.tbOLHomeZip.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeZip.TabIndex = 13;
			this.tbOLHomeZip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeZip
			// 
			this.tbEBHomeZip.Location = new System.Drawing.Point(81, 81);
			this.tbEBHomeZip.Name = "tbEBHomeZip";
			this.tbEBHomeZip.ReadOnly = true;
			this.tbEBHomeZip.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeZip.TabIndex = 11;
			this.tbEBHomeZip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(8, 84);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(21, 13);
			this.label11.TabIndex = 10;
			this.label11.Text = "Zip";
			// 
			// tbOLHomeState
			// 
			this.tbOLHomeState.Location = new System.Drawing.Point(251, 61);
			this.tbOLHomeState.Name = "tbOLHomeState";
			this.tbOLHomeState.ReadOnly = true;
			this.tbOLHomeState.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeState.TabIndex = 9;
			this.tbOLHomeState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeState
			// 
			this.tbEBHomeState.Location = new System.Drawing.Point(81, 61);
			this.tbEBHomeState.Name = "tbEBHomeState";
			this.tbEBHomeState.ReadOnly = true;
			this.tbEBHomeState.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeState.TabIndex = 7;
			this.tbEBHomeState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(33, 13);
			this.label12.TabIndex = 6;
			this.label12.Text = "State";
			// 
			// tbOLHomeCity
			// 
			this.tbOLHomeCity.Location = new System.Drawing.Point(251, 41);
			this.tbOLHomeCity.Name = "tbOLHomeCity";
			this.tbOLHomeCity.ReadOnly = true;
			this.tbOLHomeCity.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeCity.TabIndex = 5;
			this.tbOLHomeCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeCity
			// 
			this.tbEBHomeCity.Location = new System.Drawing.Point(81, 41);
			this.tbEBHomeCity.Name = "tbEBHomeCity";
			this.tbEBHomeCity.ReadOnly = true;
			this.tbEBHomeCity.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeCity.TabIndex = 3;
			this.tbEBHomeCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 44);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(26, 13);
			this.label13.TabIndex = 2;
			this.label13.Text = "City";
			// 
			// tbOLHomeAddress
			// 
			this.tbOLHomeAddress.Location = new System.Drawing.Point(251, 21);
			this.tbOLHomeAddress.Name = "tbOLHomeAddress";
			this.tbOLHomeAddress.ReadOnly = true;
			this.tbOLHomeAddress.Size = new System.Drawing.Size(143, 20);
			this.tbOLHomeAddress.TabIndex = 2;
			this.tbOLHomeAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBHomeAddress
			// 
			this.tbEBHomeAddress.Location = new System.Drawing.Point(81, 21);
			this.tbEBHomeAddress.Name = "tbEBHomeAddress";
			this.tbEBHomeAddress.ReadOnly = true;
			this.tbEBHomeAddress.Size = new System.Drawing.Size(143, 20);
			this.tbEBHomeAddress.TabIndex = 0;
			this.tbEBHomeAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 24);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(46, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "Address";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbOLPosition);
			this.groupBox2.Controls.Add(this.tbOLPosition);
			this.groupBox2.Controls.Add(this.tbEBPosition);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.cbOLOrganization);
			this.groupBox2.Controls.Add(this.cbOLPager);
			this.groupBox2.Controls.Add(this.cbOLCell);
			this.groupBox2.Controls.Add(this.cbOLEmail);
			this.groupBox2.Controls.Add(this.cbOLFax);
			this.groupBox2.Controls.Add(this.cbOLPhone);
			this.groupBox2.Controls.Add(this.cbOLLastName);
			this.groupBox2.Controls.Add(this.cbOLFirstName);
			this.groupBox2.Controls.Add(this.tbOLUserName);
			this.groupBox2.Controls.Add(this.tbEBUserName);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.tbOLLocation);
			this.groupBox2.Controls.Add(this.tbEBLocation);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.tbOLOrganization);
			this.groupBox2.Controls.Add(this.tbEBOrganization);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.tbOLPager);
			this.groupBox2.Controls.Add(this.tbEBPager);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.tbOLCell);
			this.groupBox2.Controls.Add(this.tbEBCell);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.tbOLEmail);
			this.groupBox2.Controls.Add(this.tbEBEmail);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.tbOLFax);
			this.groupBox2.Controls.Add(this.tbEBFax);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.tbOLPhone);
			this.groupBox2.Controls.Add(this.tbEBPhone);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.tbOLLastName);
			this.groupBox2.Controls.Add(this.tbEBLastName);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.tbOLFirstName);
			this.groupBox2.Controls.Add(this.tbEBFirstName);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(12, 51);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(410, 209);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Information";
			// 
			// cbOLPosition
			// 
			this.cbOLPosition.AutoSize = true;
			this.cbOLPosition.Checked = true;
			this.cbOLPosition.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLPosition.Location = new System.Drawing.Point(233, 62);
			this.cbOLPosition.Name = "cbOLPosition";
			this.cbOLPosition.Size = new System.Drawing.Size(15, 14);
			this.cbOLPosition.TabIndex = 10;
			this.cbOLPosition.UseVisualStyleBackColor = true;
			this.cbOLPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbOLPosition
			// 
			this.tbOLPosition.Location = new System.Drawing.Point(251, 59);
			this.tbOLPosition.Name = "tbOLPosition";
			this.tbOLPosition.ReadOnly = true;
			this.tbOLPosition.Size = new System.Drawing.Size(143, 20);
			this.tbOLPosition.TabIndex = 11;
			this.tbOLPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBPosition
			// 
			this.tbEBPosition.Location = new System.Drawing.Point(81, 59);
			this.tbEBPosition.Name = "tbEBPosition";
			this.tbEBPosition.ReadOnly = true;
			this.tbEBPosition.Size = new System.Drawing.Size(143, 20);
			this.tbEBPosition.TabIndex = 9;
			this.tbEBPosition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(8, 62);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(44, 13);
			this.label20.TabIndex = 8;
			this.label20.Text = "Position";
			// 
			// cbOLOrganization
			// 
			this.cbOLOrganization.AutoSize = true;
			this.cbOLOrganization.Checked = true;
			this.cbOLOrganization.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLOrganization.Location = new System.Drawing.Point(233, 182);
			this.cbOLOrganization.Name = "cbOLOrganization";
			this.cbOLOrganization.Size = new System.Drawing.Size(15, 14);
			this.cbOLOrganization.TabIndex = 34;
			this.cbOLOrganization.UseVisualStyleBackColor = true;
			this.cbOLOrganization.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLOrganization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLPager
			// 
			this.cbOLPager.AutoSize = true;
			this.cbOLPager.Checked = true;
			this.cbOLPager.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLPager.Location = new System.Drawing.Point(233, 162);
			this.cbOLPager.Name = "cbOLPager";
			this.cbOLPager.Size = new System.Drawing.Size(15, 14);
			this.cbOLPager.TabIndex = 30;
			this.cbOLPager.UseVisualStyleBackColor = true;
			this.cbOLPager.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLPager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLCell
			// 
			this.cbOLCell.AutoSize = true;
			this.cbOLCell.Checked = true;
			this.cbOLCell.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLCell.Location = new System.Drawing.Point(233, 142);
			this.cbOLCell.Name = "cbOLCell";
			this.cbOLCell.Size = new System.Drawing.Size(15, 14);
			this.cbOLCell.TabIndex = 26;
			this.cbOLCell.UseVisualStyleBackColor = true;
			this.cbOLCell.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLEmail
			// 
			this.cbOLEmail.AutoSize = true;
			this.cbOLEmail.Checked = true;
			this.cbOLEmail.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLEmail.Location = new System.Drawing.Point(233, 122);
			this.cbOLEmail.Name = "cbOLEmail";
			this.cbOLEmail.Size = new System.Drawing.Size(15, 14);
			this.cbOLEmail.TabIndex = 22;
			this.cbOLEmail.UseVisualStyleBackColor = true;
			this.cbOLEmail.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLFax
			// 
			this.cbOLFax.AutoSize = true;
			this.cbOLFax.Checked = true;
			this.cbOLFax.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLFax.Location = new System.Drawing.Point(233, 102);
			this.cbOLFax.Name = "cbOLFax";
			this.cbOLFax.Size = new System.Drawing.Size(15, 14);
			this.cbOLFax.TabIndex = 18;
			this.cbOLFax.UseVisualStyleBackColor = true;
			this.cbOLFax.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLPhone
			// 
			this.cbOLPhone.AutoSize = true;
			this.cbOLPhone.Checked = true;
			this.cbOLPhone.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLPhone.Location = new System.Drawing.Point(233, 82);
			this.cbOLPhone.Name = "cbOLPhone";
			this.cbOLPhone.Size = new System.Drawing.Size(15, 14);
			this.cbOLPhone.TabIndex = 14;
			this.cbOLPhone.UseVisualStyleBackColor = true;
			this.cbOLPhone.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLLastName
			// 
			this.cbOLLastName.AutoSize = true;
			this.cbOLLastName.Checked = true;
			this.cbOLLastName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLLastName.Location = new System.Drawing.Point(233, 42);
			this.cbOLLastName.Name = "cbOLLastName";
			this.cbOLLastName.Size = new System.Drawing.Size(15, 14);
			this.cbOLLastName.TabIndex = 6;
			this.cbOLLastName.UseVisualStyleBackColor = true;
			this.cbOLLastName.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLLastName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// cbOLFirstName
			// 
			this.cbOLFirstName.AutoSize = true;
			this.cbOLFirstName.Checked = true;
			this.cbOLFirstName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbOLFirstName.Location = new System.Drawing.Point(233, 22);
			this.cbOLFirstName.Name = "cbOLFirstName";
			this.cbOLFirstName.Size = new System.Drawing.Size(15, 14);
			this.cbOLFirstName.TabIndex = 2;
			this.cbOLFirstName.UseVisualStyleBackColor = true;
			this.cbOLFirstName.EnabledChanged += new System.EventHandler(this.cb_EnabledChanged);
			this.cbOLFirstName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbOLUserName
			// 
			this.tbOLUserName.Location = new System.Drawing.Point(230, 227);
			this.tbOLUserName.Name = "tbOLUserName";
			this.tbOLUserName.ReadOnly = true;
			this.tbOLUserName.Size = new System.Drawing.Size(143, 20);
			this.tbOLUserName.TabIndex = 0;
			this.tbOLUserName.Visible = false;
			// 
			// tbEBUserName
			// 
			this.tbEBUserName.Location = new System.Drawing.Point(81, 227);
			this.tbEBUserName.Name = "tbEBUserName";
			this.tbEBUserName.ReadOnly = true;
			this.tbEBUserName.Size = new System.Drawing.Size(143, 20);
			this.tbEBUserName.TabIndex = 1;
			this.tbEBUserName.Visible = false;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(8, 230);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(56, 13);
			this.label15.TabIndex = 0;
			this.label15.Text = "UserName";
			this.label15.Visible = false;
			// 
			// tbOLLocation
			// 
			this.tbOLLocation.Location = new System.Drawing.Point(230, 207);
			this.tbOLLocation.Name = "tbOLLocation";
			this.tbOLLocation.ReadOnly = true;
			this.tbOLLocation.Size = new System.Drawing.Size(143, 20);
			this.tbOLLocation.TabIndex = 38;
			this.tbOLLocation.Visible = false;
			// 
			// tbEBLocation
			// 
			this.tbEBLocation.Location = new System.Drawing.Point(81, 207);
			this.tbEBLocation.Name = "tbEBLocation";
			this.tbEBLocation.ReadOnly = true;
			this.tbEBLocation.Size = new System.Drawing.Size(143, 20);
			this.tbEBLocation.TabIndex = 37;
			this.tbEBLocation.Visible = false;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 210);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(47, 13);
			this.label16.TabIndex = 36;
			this.label16.Text = "Location";
			this.label16.Visible = false;
			// 
			// tbOLOrganization
			// 
			this.tbOLOrganization.Location = new System.Drawing.Point(251, 179);
			this.tbOLOrganization.Name = "tbOLOrganization";
			this.tbOLOrganization.ReadOnly = true;
			this.tbOLOrganization.Size = new System.Drawing.Size(143, 20);
			this.tbOLOrganization.TabIndex = 35;
			this.tbOLOrganization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBOrganization
			// 
			this.tbEBOrganization.Location = new System.Drawing.Point(81, 179);
			this.tbEBOrganization.Name = "tbEBOrganization";
			this.tbEBOrganization.ReadOnly = true;
			this.tbEBOrganization.Size = new System.Drawing.Size(143, 20);
			this.tbEBOrganization.TabIndex = 33;
			this.tbEBOrganization.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(8, 182);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(68, 13);
			this.label17.TabIndex = 32;
			this.label17.Text = "Organization";
			// 
			// tbOLPager
			// 
			this.tbOLPager.Location = new System.Drawing.Point(251, 159);
			this.tbOLPager.Name = "tbOLPager";
			this.tbOLPager.ReadOnly = true;
			this.tbOLPager.Size = new System.Drawing.Size(143, 20);
			this.tbOLPager.TabIndex = 31;
			this.tbOLPager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBPager
			// 
			this.tbEBPager.Location = new System.Drawing.Point(81, 159);
			this.tbEBPager.Name = "tbEBPager";
			this.tbEBPager.ReadOnly = true;
			this.tbEBPager.Size = new System.Drawing.Size(143, 20);
			this.tbEBPager.TabIndex = 29;
			this.tbEBPager.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(8, 162);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(35, 13);
			this.label18.TabIndex = 28;
			this.label18.Text = "Pager";
			// 
			// tbOLCell
			// 
			this.tbOLCell.Location = new System.Drawing.Point(251, 139);
			this.tbOLCell.Name = "tbOLCell";
			this.tbOLCell.ReadOnly = true;
			this.tbOLCell.Size = new System.Drawing.Size(143, 20);
			this.tbOLCell.TabIndex = 27;
			this.tbOLCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBCell
			// 
			this.tbEBCell.Location = new System.Drawing.Point(81, 139);
			this.tbEBCell.Name = "tbEBCell";
			this.tbEBCell.ReadOnly = true;
			this.tbEBCell.Size = new System.Drawing.Size(143, 20);
			this.tbEBCell.TabIndex = 25;
			this.tbEBCell.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 142);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(24, 13);
			this.label1.TabIndex = 24;
			this.label1.Text = "Cell";
			// 
			// tbOLEmail
			// 
			this.tbOLEmail.Location = new System.Drawing.Point(251, 119);
			this.tbOLEmail.Name = "tbOLEmail";
			this.tbOLEmail.ReadOnly = true;
			this.tbOLEmail.Size = new System.Drawing.Size(143, 20);
			this.tbOLEmail.TabIndex = 23;
			this.tbOLEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBEmail
			// 
			this.tbEBEmail.Location = new System.Drawing.Point(81, 119);
			this.tbEBEmail.Name = "tbEBEmail";
			this.tbEBEmail.ReadOnly = true;
			this.tbEBEmail.Size = new System.Drawing.Size(143, 20);
			this.tbEBEmail.TabIndex = 21;
			this.tbEBEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 122);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 20;
			this.label2.Text = "Email";
			// 
			// tbOLFax
			// 
			this.tbOLFax.Location = new System.Drawing.Point(251, 99);
			this.tbOLFax.Name = "tbOLFax";
			this.tbOLFax.ReadOnly = true;
			this.tbOLFax.Size = new System.Drawing.Size(143, 20);
			this.tbOLFax.TabIndex = 19;
			this.tbOLFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBFax
			// 
			this.tbEBFax.Location = new System.Drawing.Point(81, 99);
			this.tbEBFax.Name = "tbEBFax";
			this.tbEBFax.ReadOnly = true;
			this.tbEBFax.Size = new System.Drawing.Size(143, 20);
			this.tbEBFax.TabIndex = 17;
			this.tbEBFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 13);
			this.label3.TabIndex = 16;
			this.label3.Text = "Fax";
			// 
			// tbOLPhone
			// 
			this.tbOLPhone.Location = new System.Drawing.Point(251, 79);
			this.tbOLPhone.Name = "tbOLPhone";
			this.tbOLPhone.ReadOnly = true;
			this.tbOLPhone.Size = new System.Drawing.Size(143, 20);
			this.tbOLPhone.TabIndex = 15;
			this.tbOLPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBPhone
			// 
			this.tbEBPhone.Location = new System.Drawing.Point(81, 79);
			this.tbEBPhone.Name = "tbEBPhone";
			this.tbEBPhone.ReadOnly = true;
			this.tbEBPhone.Size = new System.Drawing.Size(143, 20);
			this.tbEBPhone.TabIndex = 13;
			this.tbEBPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(37, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Phone";
			// 
			// tbOLLastName
			// 
			this.tbOLLastName.Location = new System.Drawing.Point(251, 39);
			this.tbOLLastName.Name = "tbOLLastName";
			this.tbOLLastName.ReadOnly = true;
			this.tbOLLastName.Size = new System.Drawing.Size(143, 20);
			this.tbOLLastName.TabIndex = 7;
			this.tbOLLastName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBLastName
			// 
			this.tbEBLastName.Location = new System.Drawing.Point(81, 39);
			this.tbEBLastName.Name = "tbEBLastName";
			this.tbEBLastName.ReadOnly = true;
			this.tbEBLastName.Size = new System.Drawing.Size(143, 20);
			this.tbEBLastName.TabIndex = 5;
			this.tbEBLastName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 42);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(54, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "LastName";
			// 
			// tbOLFirstName
			// 
			this.tbOLFirstName.Location = new System.Drawing.Point(251, 19);
			this.tbOLFirstName.Name = "tbOLFirstName";
			this.tbOLFirstName.ReadOnly = true;
			this.tbOLFirstName.Size = new System.Drawing.Size(143, 20);
			this.tbOLFirstName.TabIndex = 3;
			this.tbOLFirstName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// tbEBFirstName
			// 
			this.tbEBFirstName.Location = new System.Drawing.Point(81, 19);
			this.tbEBFirstName.Name = "tbEBFirstName";
			this.tbEBFirstName.ReadOnly = true;
			this.tbEBFirstName.Size = new System.Drawing.Size(143, 20);
			this.tbEBFirstName.TabIndex = 1;
			this.tbEBFirstName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(55, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "FirstName";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::CydeDor.Properties.Resources.ContactInfo32;
			this.pictureBox1.Location = new System.Drawing.Point(13, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 35;
			this.pictureBox1.TabStop = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(93, 22);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(143, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Workplace";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSyncName
			// 
			this.lblSyncName.Location = new System.Drawing.Point(263, 22);
			this.lblSyncName.Name = "lblSyncName";
			this.lblSyncName.Size = new System.Drawing.Size(143, 13);
			this.lblSyncName.TabIndex = 1;
			this.lblSyncName.Text = "Sync Interface";
			this.lblSyncName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsslSyncStatus});
			this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.statusStrip1.Location = new System.Drawing.Point(0, 486);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(434, 18);
			this.statusStrip1.SizingGrip = false;
			this.statusStrip1.Stretch = false;
			this.statusStrip1.TabIndex = 7;
			this.statusStrip1.Text = "statusStrip1";
			this.statusStrip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 13);
			this.toolStripStatusLabel1.Text = "Status:";
			// 
			// tsslSyncStatus
			// 
			this.tsslSyncStatus.Name = "tsslSyncStatus";
			this.tsslSyncStatus.Size = new System.Drawing.Size(19, 13);
			this.tsslSyncStatus.Text = "...";
			// 
			// btnHelp
			// 
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
			this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnHelp.Location = new System.Drawing.Point(2, 454);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 24);
			this.btnHelp.TabIndex = 4;
			this.btnHelp.Text = "&Help";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			this.btnHelp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			// 
			// SyncContactForm
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(434, 504);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.lblSyncName);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(440, 530);
			this.Name = "SyncContactForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Synchronize Contact Information";
			this.Load += new System.EventHandler(this.SyncContactForm_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SyncContactForm_FormClosed);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SyncContactForm_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
