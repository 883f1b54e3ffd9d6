/*
 * Lets the user pick contacts and calendar appointments to push to the sync back end, loading both
 * in the background and showing them in two grids. Loading runs as a state machine in the
 * DataStatus setter. Setting Preparing starts an STA thread running OnPrepareData, which downloads
 * contacts and has syncAppointments load appointments, then sets Prepared. Prepared moves straight
 * to Loading, which posts OnLoadData to the UI thread to fill the grids and finish at Loaded.
 * innerFormMode picks which parts a load covers, while FormMode collects every part loaded so far
 * and decides what Synchronize sends once OK copies the grid choices back and starts it on its own
 * thread.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using HelperLibrary;
using CydeDor.Properties;
using GlobalLibrary;
using EvtaRioData = CydeDor.EIOBoardData;

namespace CydeDor
{
	public partial class SyncForm : System.Windows.Forms.Form, IAsyncLoadData
	{
		/// <summary>
		/// Contact DataSet written by OnPrepareData on the worker thread and read by OnLoadData on
		/// the UI thread; null makes OnLoadData empty the contacts grid.
		/// </summary>
		private System.Data.DataSet contactResult;
		HelperLibrary.ArrayList<string> appointmentsOutlookEntryID = new ArrayList<string>();
		/// <summary>
		/// Background worker that loads appointments for the date range (Load mode) and later
		/// pushes the chosen ones (Sync mode); its AppointmentList is searched by OutlookEntryID in
		/// btnOk_Click.
		/// </summary>
		SyncAppointments syncAppointments = new SyncAppointments(SyncEngineMode.Default);
		/// <summary>
		/// Number of attempts the Loading state makes to post OnLoadData before it gives up.
		/// </summary>
		const int MAX_RETRY = 10;

		/// <summary>
		/// Flags for every part (contacts, calendar) loaded so far; Synchronize sends only the
		/// parts whose flag is set, and tab switches add flags to it.
		/// </summary>
		public SyncFormMode FormMode
		{

			get
			{
				return formMode;
			}
			set
			{
				formMode = value;
			}
		}

		/// <summary>
		/// Items handed to the sync back end: filled by CheckExistingContacts and rebuilt from the
		/// grid rows in btnOk_Click.
		/// </summary>
		private ArrayList<MapContactItem> contacts = new ArrayList<MapContactItem>();
		/// <summary>
		/// Contacts keyed by ContactSys; BinaryAdd keeps the keys in order, which the BinarySearch
		/// in OnLoadData relies on.
		/// </summary>
		private MapArrayList<int, MapContactItem> contactList = new MapArrayList<int, MapContactItem>();
		/// <summary>
		/// Rebuilt on every contacts load and searched by ContactSys when the row menu opens the
		/// contact sync form.
		/// </summary>
		private HelperLibrary.ArrayList<CydeDor.UserInfo> userInfoList = new ArrayList<CydeDor.UserInfo>();

		private AsyncLoadDataStatus dataStatus = new AsyncLoadDataStatus();

		/// <summary>
		/// Parts the next prepare/load pass covers; unlike formMode it is replaced, not
		/// accumulated, when a tab is opened for the first time.
		/// </summary>
		private SyncFormMode innerFormMode;
		private SyncFormMode formMode;
		/// <summary>
		/// Contact keys to pre-tick in the grid; they are searched with BinarySearch, so the list
		/// must be in ascending order.
		/// </summary>
		public HelperLibrary.ArrayList<int> SyncContacts;

		/// <summary>
		/// Indicates whether this object's control's in the form's controls collections use the wait cursor.
		/// </summary>
		public new bool UseWaitCursor
		{
			get
			{
				return base.UseWaitCursor;
			}
			set
			{
				// Besides the base flag, the form's own Cursor is switched too, so the wait cursor
				// shows over the whole form and not only over its child controls.
				base.UseWaitCursor = value;
				if (value)
				{
					this.Cursor = Cursors.WaitCursor;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Executes the specified delegate asynchronously on the thread on which the control's underlying handle was created.
		/// </summary>
		/// <param name="method">A delegate that contains a method to be called in the control's thread context.</param>
		/// <returns></returns>
		public new System.IAsyncResult BeginInvoke(Delegate method)
		{
			// A disposed form has no handle to post to, so the call returns null instead of
			// throwing; callers get null on any failure.
			if (IsDisposed)
			{
				return null;
			}
			System.IAsyncResult beginAsync = null;

			try
			{
				beginAsync = base.BeginInvoke(method);
			}
			catch (Exception ex)
			{
				// Failures are only traced, so background threads that post status changes after
				// the form closes do not crash.
				System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex)); // swallow
			}
			return beginAsync;
		}

		/// <summary>
		/// Executes the specified delegate with the specified arguments asynchronously on the thread on which the control's underlying handle was created.
		/// </summary>
		/// <param name="method">A delegate to a method that takes parameters of the same number and type that are contained in the args parameter.</param>
		/// <param name="args">An array of objects to pass as arguments to the given method. This can be null if no arguments are needed.</param>
		/// <returns></returns>
		public new System.IAsyncResult BeginInvoke(Delegate method, params object[] args)
		{
			// Same guard and swallowing as the overload without arguments.
			if (IsDisposed)
			{
				return null;
			}
			System.IAsyncResult beginAsync = null;
			try
			{
				beginAsync = base.BeginInvoke(method, args);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(AdvMessageBoxExt.PrintExceptionRec(ex)); // swallow
			}
			return beginAsync;
		}

		public SyncForm()
		{
			InitializeComponent();

			// Skips resource loading and grid colouring when the designer creates the form.
			if (this.DesignMode)
			{
				return;
			}

			// Added in this order so the designer's ImageIndex values match: 0 for the Calendar
			// tab, 1 for Contacts.
			this.ILSync.Images.Add(ResourcesEx.Calendar16);
			this.ILSync.Images.Add(ResourcesEx.ContactInfo16);
			this.Icon = ResourcesEx.Transfer;

			// Two entries per grid give alternating row colours.
			dgvContacts.RowsColorsCollection.Add(Global.BoardGridFirstColor);
			dgvContacts.RowsColorsCollection.Add(EvtaRioData.DASettings.AlternateRowColor);
			dgvCalendar.RowsColorsCollection.Add(Global.BoardGridFirstColor);
			dgvCalendar.RowsColorsCollection.Add(EvtaRioData.DASettings.AlternateRowColor);
		}

		/// <summary>
		/// Must run after FormMode is set, because it copies FormMode into innerFormMode to choose
		/// what the first load fetches.
		/// </summary>
		public void Init()
		{
			try
			{
				// The ID column names match the hidden key columns OnLoadData creates in each
				// grid.
				dgvCalendar.ColumnIDCaption = "OutlookEntryID";
				dgvContacts.ColumnIDCaption = "ContactSys";

				this.contactResult = null;
				// Default range is today at 00:00 to seven days later at 23:59:59; e.g. if today
				// is the 10th the range ends on the 17th at 23:59:59.
				this.dtStartDate.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
				this.dtEndDate.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 23, 59, 59).AddDays(7);
				this.innerFormMode = this.FormMode;

				// When both flags are set the Calendar tab wins.
				if ((this.FormMode & SyncFormMode.Calendar) == SyncFormMode.Calendar)
				{
					this.tcSync.SelectedTab = this.tpCalendar;
				}
				else if ((this.FormMode & SyncFormMode.Contacts) == SyncFormMode.Contacts)
				{
					this.tcSync.SelectedTab = this.tpContacts;
				}

				// Called directly on the UI thread first, while no data has been downloaded yet,
				// so the grids are built from empty state and DataStatus becomes Loaded before the
				// background prepare pass starts.
				this.OnLoadData();
				// Only an idle or finished state may start a new pass; a pass already preparing or
				// loading is left alone.
				if (this.DataStatus == AsyncLoadDataStatus.New || this.DataStatus == AsyncLoadDataStatus.Loaded || this.DataStatus == AsyncLoadDataStatus.LoadingFailed || this.DataStatus == AsyncLoadDataStatus.PreparingFailed)
				{
					this.DataStatus = AsyncLoadDataStatus.Preparing;
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!EvtaRioData.IsLoggedIn())
				{
					AdvMessageBoxExt.Show("You must log on first.");
					return;
				}

				// While data is still loading OK does nothing, so the user can press it again once
				// the grids are filled.
				if (this.DataStatus == AsyncLoadDataStatus.Loaded)
				{
					MapContactItem item;
					// Looked up once; if the calendar grid has no OutlookEntryID column, no
					// appointment choices are copied back.
					var col = (System.Windows.Forms.DataGridViewColumn)this.dgvCalendar.Columns["OutlookEntryID"];
					this.contacts.Clear();

					// Each contact row carries its MapContactItem in Tag (set by OnLoadData), so
					// the ticked state is written back to that object and the list is rebuilt from
					// the grid.
					foreach (System.Windows.Forms.DataGridViewRow row in this.dgvContacts.Rows)
					{
						item = (MapContactItem)row.Tag;
						item.Sync = (bool?)row.Cells["Sync"].Value;
						this.contacts.Add(item);
					}

					this.appointmentsOutlookEntryID.Clear();

					foreach (System.Windows.Forms.DataGridViewRow row in this.dgvCalendar.Rows)
					{
						if (col != null)
						{
							// Finds the appointment by its OutlookEntryID key; rows whose key is
							// not found (negative index) are skipped.
							int index = this.syncAppointments.AppointmentList.BinarySearch((row.Cells[col.Index].Value == null ? string.Empty : row.Cells[col.Index].Value.ToString()));

							if (index >= 0)
							{
								// An empty Sync cell counts as not ticked.
								this.syncAppointments.AppointmentList[index].Value.Sync = row.Cells["Sync"].Value != null ? System.Convert.ToBoolean(row.Cells["Sync"].Value) : false;
								// No chosen status gives -1; otherwise the combo item's tag is the
								// status key as text, converted back to int.
								this.syncAppointments.AppointmentList[index].Value.StatusSys = ((AdvDataGridViewComboBoxCell)row.Cells["Status"]).SelectedItemTag == null ? -1 : System.Convert.ToInt32(((AdvDataGridViewComboBoxCell)row.Cells["Status"]).SelectedItemTag);
								this.syncAppointments.AppointmentList[index].Value.AutoReturn = row.Cells["AutoReturnStatus"].Value != null ? System.Convert.ToBoolean(row.Cells["AutoReturnStatus"].Value) : false;
								this.syncAppointments.AppointmentList[index].Value.ReturnStatusSys = ((AdvDataGridViewComboBoxCell)row.Cells["AutoReturnStatus1"]).SelectedItemTag == null ? -1 : System.Convert.ToInt32(((AdvDataGridViewComboBoxCell)row.Cells["AutoReturnStatus1"]).SelectedItemTag);
							}

						}
					}

					// Synchronize runs on its own STA thread so the form can close at once; the
					// thread keeps using contacts and syncAppointments after Close, which is why
					// this path does not dispose syncAppointments as Cancel does.
					var proc = new System.Threading.Thread(this.Synchronize);
					proc.Name = "ThreadSync";
					proc.SetApartmentState(System.Threading.ApartmentState.STA);
					proc.Start();

					this.Close();
				}
			}
			catch (System.Threading.ThreadAbortException tae)
			{
				System.Diagnostics.Trace.WriteLine("[Handled Exception]: " + HelperLibrary.AdvMessageBox.PrintExceptionRec(tae));
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Stops the appointment worker before closing, since nothing else will use it once
				// the form is cancelled.
				if (this.syncAppointments != null)
				{
					this.syncAppointments.Dispose();
				}

				this.Close();
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Acts only on the grid of the visible tab; the other tab's ticks are left as they
				// are.
				if (this.tcSync.SelectedTab == this.tpContacts)
				{
					if (this.dgvContacts.Rows.Count > 0)
					{
						for (int i = 0; i < this.dgvContacts.Rows.Count; i++)
						{
							this.dgvContacts.Rows[i].Cells["Sync"].Value = true;
						}
					}
				}
				else if (this.tcSync.SelectedTab == this.tpCalendar)
				{
					if (this.dgvCalendar.Rows.Count > 0)
					{
						for (int i = 0; i < this.dgvCalendar.Rows.Count; i++)
						{
							this.dgvCalendar.Rows[i].Cells["Sync"].Value = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		/// <summary>
		/// Mirror of btnSelectAll_Click, clearing the Sync ticks of the visible tab's grid.
		/// </summary>
		private void btnDeselectAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (this.tcSync.SelectedTab == this.tpContacts)
				{
					if (this.dgvContacts.Rows.Count > 0)
					{
						for (int i = 0; i < this.dgvContacts.Rows.Count; i++)
						{
							this.dgvContacts.Rows[i].Cells["Sync"].Value = false;
						}
					}
				}
				else if (this.tcSync.SelectedTab == this.tpCalendar)
				{
					if (this.dgvCalendar.Rows.Count > 0)
					{
						for (int i = 0; i < this.dgvCalendar.Rows.Count; i++)
						{
							this.dgvCalendar.Rows[i].Cells["Sync"].Value = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		/// <summary>
		/// Lets outside callers switch tabs, but not while a prepare or load pass is running.
		/// </summary>
		public void SelectTab(SyncFormMode mode)
		{
			if (this.DataStatus == AsyncLoadDataStatus.Preparing || this.DataStatus == AsyncLoadDataStatus.Prepared || this.DataStatus == AsyncLoadDataStatus.Loading)
			{
				return;
			}

			// Only the single Calendar or Contacts value is handled; a combined value matches no
			// case and changes nothing.
			switch (mode)
			{
				case SyncFormMode.Calendar:
					// The Calendar tab may have been removed by OnLoadData when calendar sync is
					// disabled, so it is only selected while still present.
					if (this.tcSync.TabPages.Contains(this.tpCalendar))
					{
						if (this.tcSync.SelectedTab != this.tpCalendar)
						{
							this.tcSync.SelectedTab = this.tpCalendar;
						}
					}

					break;
				case SyncFormMode.Contacts:
					if (this.tcSync.TabPages.Contains(this.tpContacts))
					{
						if (this.tcSync.SelectedTab != this.tpContacts)
						{
							this.tcSync.SelectedTab = this.tpContacts;
						}
					}
					break;
			}
		}

		private void tcSync_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The first time a tab is opened whose part is not yet in FormMode, its data is
				// fetched; later visits only toggle the date pickers.
				if (this.tcSync.SelectedTab == this.tpCalendar)
				{
					if ((this.FormMode & SyncFormMode.Calendar) != SyncFormMode.Calendar)
					{
						// A pass is already running, so the switch is undone by selecting the
						// other tab and the new part is not requested.
						if (this.DataStatus == AsyncLoadDataStatus.Preparing || this.DataStatus == AsyncLoadDataStatus.Prepared || this.DataStatus == AsyncLoadDataStatus.Loading)
						{
							this.tcSync.SelectedTab = this.tpContacts;
							return;
						}
						// innerFormMode is replaced by the single flag so the new pass fetches
						// only this tab's data, then the flag is added to FormMode so the tab is
						// not fetched again.
						this.innerFormMode = SyncFormMode.Calendar;
						this.btnRefresh_Click(btnRefresh, e);
						this.FormMode |= this.innerFormMode;
					}

					// The date range applies to appointments only, so the pickers are shown on the
					// Calendar tab and hidden on Contacts.
					this.lblStartDate.Visible = true;
					this.lblEndDate.Visible = true;
					this.dtStartDate.Visible = true;
					this.dtEndDate.Visible = true;
				}
				else if (this.tcSync.SelectedTab == this.tpContacts)
				{
					if ((this.FormMode & SyncFormMode.Contacts) != SyncFormMode.Contacts)
					{
						if (this.DataStatus == AsyncLoadDataStatus.Preparing || this.DataStatus == AsyncLoadDataStatus.Prepared || this.DataStatus == AsyncLoadDataStatus.Loading)
						{
							this.tcSync.SelectedTab = this.tpCalendar;
							return;
						}
						this.innerFormMode = SyncFormMode.Contacts;
						this.btnRefresh_Click(btnRefresh, e);
						this.FormMode |= this.innerFormMode;
					}

					this.lblStartDate.Visible = false;
					this.lblEndDate.Visible = false;
					this.dtStartDate.Visible = false;
					this.dtEndDate.Visible = false;
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		/// <summary>
		/// Reloads the parts named in innerFormMode: after Init that is FormMode, after a first tab
		/// visit only that tab's part.
		/// </summary>
		private void btnRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				if (!EvtaRioData.IsLoggedIn())
				{
					AdvMessageBoxExt.Show("You must log on first.");
					return;
				}

				// CompareTo returns 1 when the start is later than the end.
				if (this.dtStartDate.Value.CompareTo(this.dtEndDate.Value) == 1)
				{
					AdvMessageBoxExt.Show("Invalid date, End Date cannot be before Start Date.", "Workplace Error", AdvMessageBoxIcon.Error, true);
					return;
				}

				// Same idle-or-finished check as Init; a click during a running pass is ignored.
				if (this.DataStatus == AsyncLoadDataStatus.New || this.DataStatus == AsyncLoadDataStatus.Loaded || this.DataStatus == AsyncLoadDataStatus.LoadingFailed || this.DataStatus == AsyncLoadDataStatus.PreparingFailed)
				{
					this.DataStatus = AsyncLoadDataStatus.Preparing;
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		private void SyncForm_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Opens the per-contact sync form for the first selected row and closes this form.
		/// </summary>
		private void syncToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				SyncContactForm form = new SyncContactForm();
				if (this.dgvContacts.SelectedRows.Count > 0)
				{
					var contactSys = System.Convert.ToInt32(this.dgvContacts.SelectedRows[0].Cells["ContactSys"].Value);
					CydeDor.UserInfo userInfo = null;

					// Linear search by ContactSys; when no match is found the new form is never
					// shown and this form stays open.
					if (this.userInfoList != null)
					{
						foreach (CydeDor.UserInfo user in this.userInfoList)
						{
							if (user.ContactSys == contactSys)
							{
								userInfo = user;
								break;
							}
						}
					}

					if (userInfo != null)
					{
						form.Contact = userInfo;
						form.Show();
						// Init is posted rather than called so it runs after Show has created the
						// new form's handle.
						form.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
						{
							form.Init();
						}));
						this.Close();
					}
				}
			}
			catch (InvalidOperationException ex)
			{
				System.Diagnostics.Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ex));
			}
			catch (Exception exSyncContact)
			{
				AdvMessageBoxExt.Show(exSyncContact, "Workplace Error");
			}
		}
		private void cancelRowToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The Cancel menu entry only closes the row context menu.
				this.cmsRow.Close(ToolStripDropDownCloseReason.CloseCalled);
			}
			catch (Exception exc)
			{
				AdvMessageBoxExt.Show(exc, "Workplace Error");
			}
		}

		/// <summary>
		/// Runs on the thread started by btnOk_Click after the form has closed, so it only reads
		/// the lists filled before Close.
		/// </summary>
		public void Synchronize()
		{
			try
			{
				if ((this.FormMode & SyncFormMode.Contacts) == SyncFormMode.Contacts)
				{
					EvtaRioData.ManagerThread.StatusMessage = "Sync Contacts ...";
					// Contacts are sent synchronously on this thread.
					CydeDor.Sync.SyncController.ISync.SyncContacts(this.contacts.ToArray());
				}

				if ((this.FormMode & SyncFormMode.Calendar) == SyncFormMode.Calendar)
				{
					EvtaRioData.ManagerThread.StatusMessage = "Sync Appointments ...";
					// Appointments are handed to the worker in Sync mode; if the worker is still
					// busy, no appointment sync is started.
					if (!this.syncAppointments.IsBusy)
					{
						this.syncAppointments.RunWorkerAsync(SyncEngineWorkerMode.Sync);
					}
				}
				EvtaRioData.ManagerThread.Progress = 0;
			}
			catch (Exception exSync)
			{
				AdvMessageBoxExt.Show(exSync, "Workplace Error");
			}
		}

		/// <summary>
		/// Appends every loaded contact to contacts without clearing it first, then lets the back
		/// end check which ones are already synchronized.
		/// </summary>
		public void CheckExistingContacts()
		{
			foreach (MapItem<int, MapContactItem> contactItem in this.contactList)
			{
				this.contacts.Add(contactItem.Value);
			}

			CydeDor.Sync.SyncController.ISync.CheckExistingContacts(this.contacts.ToArray());
		}

		#region IAsyncLoadData Members

		public AsyncLoadDataStatus DataStatus
		{
			get
			{
				return this.dataStatus;
			}
			set
			{

				// Retry budget for the Loading case: decremented before each attempt, so with 10
				// the post is tried at most ten times, 500 ms apart.
				int retry = MAX_RETRY;

				switch (value)
				{
					// Preparing starts the download on a new STA thread; this setter returns at
					// once and the thread ends by setting Prepared or PreparingFailed.
					case AsyncLoadDataStatus.Preparing:
						this.dataStatus = value;
						var doWork = new System.Threading.Thread(this.OnPrepareData);
						doWork.Name = "Prepare SyncForm";
						doWork.SetApartmentState(System.Threading.ApartmentState.STA);
						doWork.Start();
						break;

					// Prepared never stays; it moves straight to Loading through a nested call of
					// this setter.
					case AsyncLoadDataStatus.Prepared:
						this.dataStatus = value;
						this.DataStatus = AsyncLoadDataStatus.Loading;
						break;

					case AsyncLoadDataStatus.Loading:
						// Loading is accepted only straight after Prepared; any other order
						// throws.
						if (this.dataStatus != AsyncLoadDataStatus.Prepared)
						{
							throw new PException("The data must prepared first.");
						}

						this.dataStatus = value;
						while (true)
						{
							bool retryLoad;

							try
							{
								retry--;

								if (!IsDisposed)
								{
									// OnLoadData touches the grids, so it is posted to the UI
									// thread instead of running on the prepare thread that set
									// this status.
									BeginInvoke(new System.Windows.Forms.MethodInvoker(OnLoadData));
								}

								retryLoad = false;
							}
							catch (Exception e)
							{
								// need to retry for the many unknown scenario that cause delay in loading the form
								System.Diagnostics.Trace.WriteLine("[Partially Handled Exception]: " + HelperLibrary.AdvMessageBox.PrintExceptionRec(e));
								retryLoad = true;
								System.Threading.Thread.Sleep(500);
							}

							if (retryLoad)
							{
								if (retry <= 0)
								{
									break;
								}
							}
							else
							{
								break;
							}
						}

						break;

					default:
						this.dataStatus = value;
						break;
				}

				// Every change, including the nested Prepared to Loading step, posts a status
				// refresh; the posted call reads DataStatus when it runs, not when it was posted.
				if (!IsDisposed)
				{
					try
					{
						BeginInvoke(new System.Windows.Forms.MethodInvoker(OnDataStatusChanged));
					}
					catch (InvalidOperationException ioex)
					{
						System.Diagnostics.Trace.WriteLine(HelperLibrary.AdvMessageBox.PrintExceptionRec(ioex));
					}
				}

			}
		}

		/// <summary>
		/// Runs on the UI thread. Shows the wait cursor while Preparing or Loading; any other
		/// status restores normal cursors.
		/// </summary>
		public void OnDataStatusChanged()
		{
			if (this.DataStatus == AsyncLoadDataStatus.Preparing || this.DataStatus == AsyncLoadDataStatus.Loading)
			{
				this.UseWaitCursor = true;
			}
			else
			{
				this.UseWaitCursor = false;
				try
				{
					// The grids get the arrow back explicitly because they keep their own Cursor
					// values.
					this.dgvCalendar.Cursor = Cursors.Arrow;
					this.dgvContacts.Cursor = Cursors.Arrow;
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
				}
			}

			try
			{
				// The title gets " [Loading ...]" while the wait cursor is on, e.g. "Synchronize
				// [Loading ...]".
				this.Text = "Synchronize" + (this.UseWaitCursor ? " [Loading ...]" : string.Empty);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
			}

			try
			{
				// Lets the cursor and title change paint at once; failures after the form is
				// disposed are only traced.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				if (this.IsDisposed)
				{
					System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
				}
				else
				{
					AdvMessageBoxExt.Show(ex, "Workplace Error");
				}
			}
		}

		/// <summary>
		/// Runs on the "Prepare SyncForm" thread started by the Preparing status; it only downloads
		/// data and never touches grid rows.
		/// </summary>
		public void OnPrepareData()
		{
			try
			{
				EvtaRioData.ManagerThread.StatusMessage = "Downloading Sync data ...";

				// The contact steps report progress at 0.2 and 0.5, and the finally block puts it
				// back to 0 even on failure.
				if ((this.innerFormMode & SyncFormMode.Contacts) == SyncFormMode.Contacts)
				{
					try
					{
						EvtaRioData.ManagerThread.Progress = 0.2;
						EvtaRioData.ManagerThread.StatusMessage = "Downloading Contacts...";
						this.contactList.Clear();
						// Downloads the contacts of the current user's organization; a null result
						// skips the list build and the existing-contact check.
						this.contactResult = EvtaRioData.DABoard.GetContactList(EvtaRioData.DABoard.CurrentUser.OrganizationSys, null);

						if (this.contactResult != null)
						{
							CydeDor.UserInfo[] userInfos = CydeDor.UserInfo.UserInfoFactory(this.contactResult.Tables[0]);
							if (userInfos != null)
							{
								foreach (CydeDor.UserInfo userInfo in userInfos)
								{
									// BinaryAdd keeps contactList ordered by ContactSys for the
									// later BinarySearch.
									this.contactList.BinaryAdd(userInfo.ContactSys, new MapContactItem(userInfo));
								}
							}

							EvtaRioData.ManagerThread.Progress = 0.5;
							EvtaRioData.ManagerThread.StatusMessage = "Checking Synchronized Contacts...";
							this.CheckExistingContacts();
						}
					}
					finally
					{
						EvtaRioData.ManagerThread.Progress = 0;
					}
				}

				// Calendar data is loaded only when the company settings allow both calendar sync
				// and future status; OnLoadData removes the Calendar tab under the opposite
				// condition.
				if ((!CydeDor.DataAccess.DACompanySettings.Settings.DisableCalendarSync && !CydeDor.DataAccess.DACompanySettings.Settings.FutureStatusDisabled))
				{
					if ((this.innerFormMode & SyncFormMode.Calendar) == SyncFormMode.Calendar)
					{
						// A worker still running from an earlier pass is cancelled and waited for,
						// polling every 100 ms; if the application is closing the method returns
						// with DataStatus left at Preparing.
						while (this.syncAppointments.IsBusy)
						{
							if (!this.syncAppointments.CancellationPending)
							{
								this.syncAppointments.CancelAsync();
							}
							if (EvtaRioData.IsClosing)
							{
								return;
							}
							System.Threading.Thread.Sleep(100);
						}

						// The worker reads the range from the pickers at the moment of the load.
						this.syncAppointments.StartDate = this.dtStartDate.Value;
						this.syncAppointments.EndDate = this.dtEndDate.Value;
						this.syncAppointments.RunWorkerAsync(SyncEngineWorkerMode.Load);

						// Waits for the load to finish, polling every 100 ms, and stops waiting on
						// cancellation or application close.
						while (this.syncAppointments.IsBusy)
						{
							if (this.syncAppointments.CancellationPending || EvtaRioData.IsClosing)
							{
								break;
							}

							System.Threading.Thread.Sleep(100);
						}
					}
				}

				// Setting Prepared moves on to Loading, which posts OnLoadData to the UI thread.
				this.DataStatus = AsyncLoadDataStatus.Prepared;
				EvtaRioData.ManagerThread.StatusMessage = "Downloading Sync data finished";
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
				// A failed pass ends in PreparingFailed, which counts as idle, so Refresh can
				// start a new one.
				this.DataStatus = AsyncLoadDataStatus.PreparingFailed;
			}
		}

		/// <summary>
		/// Runs on the UI thread, posted by the Loading status or called by Init; it rebuilds the
		/// grids from contactResult and the appointment list and ends by setting Loaded or
		/// LoadingFailed.
		/// </summary>
		public void OnLoadData()
		{
			try
			{
				EvtaRioData.ManagerThread.StatusMessage = "Refreshing Sync View ...";
				this.dgvContacts.SuspendLayout();
				this.dgvCalendar.SuspendLayout();
				int col;

				if ((this.innerFormMode & SyncFormMode.Contacts) == SyncFormMode.Contacts)
				{
					this.userInfoList.Clear();
					if (this.contactResult != null)
					{
						int contactSysCol;

						// Columns are created only the first time; later loads keep them so the
						// user's sort and widths survive.
						if (this.dgvContacts.Columns.Count == 0)
						{
							this.dgvContacts.Columns.Clear();
							// Hidden key column used to find each row's MapContactItem.
							contactSysCol = this.dgvContacts.Columns.Add("ContactSys", "ContactSys");
							this.dgvContacts.Columns[contactSysCol].Visible = false;
							col = this.dgvContacts.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn());
							this.dgvContacts.Columns[col].Name = "Sync";
							this.dgvContacts.Columns[col].HeaderText = "Sync";
							this.dgvContacts.Columns[col].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;

							col = this.dgvContacts.Columns.Add("FirstName", "First Name");
							col = this.dgvContacts.Columns.Add("LastName", "Last Name");
							col = this.dgvContacts.Columns.Add("EmailAddress", "Email");
							col = this.dgvContacts.Columns.Add("Position", "Position");
							col = this.dgvContacts.Columns.Add("Phone", "Phone");
							col = this.dgvContacts.Columns.Add("Ext", "Ext");
							col = this.dgvContacts.Columns.Add("Fax", "Fax");
							col = this.dgvContacts.Columns.Add("Pager", "Pager");
							col = this.dgvContacts.Columns.Add("Cell", "Cell");
							col = this.dgvContacts.Columns.Add("HomeAddress", "Home Address");
							col = this.dgvContacts.Columns.Add("HomeCity", "Home City");
							col = this.dgvContacts.Columns.Add("HomeState", "Home State");
							col = this.dgvContacts.Columns.Add("HomeZip", "Home Zip");
							col = this.dgvContacts.Columns.Add("HomePhone", "Home Phone");
							col = this.dgvContacts.Columns.Add("HomeFax", "Home Fax");
							col = this.dgvContacts.Columns.Add("HomeEmail", "Home Email");
							col = this.dgvContacts.Columns.Add("OrganizationName", "Organization");
							col = this.dgvContacts.Columns.Add("UserName", "UserName");
							col = this.dgvContacts.Columns.Add("LocationName", "Location Name");

							// Starts at 2 so the hidden key and the Sync checkbox stay editable
							// while every data column is read-only.
							for (col = 2; col < this.dgvContacts.Columns.Count; col++)
							{
								this.dgvContacts.Columns[col].ReadOnly = true;
								this.dgvContacts.Columns[col].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
							}

							// Tags each grid column whose name matches a DataTable column with
							// that column's index; untagged columns get no value from the row.
							for (col = 0; col < this.contactResult.Tables[0].Columns.Count; col++)
							{
								if (this.dgvContacts.Columns[this.contactResult.Tables[0].Columns[col].ColumnName] != null)
								{
									this.dgvContacts.Columns[this.contactResult.Tables[0].Columns[col].ColumnName].Tag = col;
								}
							}
						}
						else
						{
							contactSysCol = this.dgvContacts.Columns["ContactSys"].Index;
						}

						this.dgvContacts.Rows.Clear();
						// userInfoList is cleared above on every contacts pass and refilled from
						// the same table the rows are built from.
						this.userInfoList.AddRange(CydeDor.UserInfo.UserInfoFactory(this.contactResult.Tables[0]));

						foreach (System.Data.DataRow row in this.contactResult.Tables[0].Rows)
						{
							var rowObj = new object[this.dgvContacts.Columns.Count];
							
							col = -1;
							foreach (System.Windows.Forms.DataGridViewColumn c in this.dgvContacts.Columns)
							{
								col++;
								if (c.Tag != null)
								{
									if (c is System.Windows.Forms.DataGridViewCheckBoxColumn)
									{
										// A tagged checkbox column is true only when the source
										// text is exactly "1"; DBNull, empty or any other text
										// give false.
										rowObj[col] = !(row[(int)c.Tag] is System.DBNull) && row[(int)c.Tag].ToString().Length > 0 && row[(int)c.Tag].ToString() == "1" ? true : false;
									}
									else
									{
										rowObj[col] = row[(int)c.Tag].ToString();
									}
								}
							}

							col = this.dgvContacts.Rows.Add(rowObj);
							// Each row gets the row menu with the contact sync entry.
							this.dgvContacts.Rows[col].ContextMenuStrip = cmsRow;

							// The ContactSys cell is looked up in contactList, then the row keeps
							// the item in Tag and shows its stored Sync value, overriding the
							// value built from the table.
							MapContactItem item = ((MapContactItem)this.contactList[this.contactList.BinarySearch(System.Convert.ToInt32(this.dgvContacts[contactSysCol, col].Value))].Value);
							this.dgvContacts.Rows[col].Tag = item;
							this.dgvContacts.Rows[col].Cells["Sync"].Value = item.Sync;
						}

						// Reapplies the user's chosen sort, or sorts by first name on the first
						// load.
						if (this.dgvContacts.SortedColumn != null)
						{
							this.dgvContacts.RefreshSort();
						}
						else
						{
							this.dgvContacts.Sort(this.dgvContacts.Columns["FirstName"], System.ComponentModel.ListSortDirection.Ascending);
						}
					}
					else
					{
						this.dgvContacts.Rows.Clear();
					}

					// Pre-ticks contacts whose ContactSys is in SyncContacts; BinarySearch needs
					// that list sorted ascending.
					if (this.SyncContacts != null && this.SyncContacts.Count > 0)
					{
						if (this.dgvContacts.DataSource != null && this.dgvContacts.Rows.Count > 0)
						{
							foreach (System.Windows.Forms.DataGridViewRow row in this.dgvContacts.Rows)
							{
								int index = this.SyncContacts.BinarySearch((System.Convert.ToInt32(row.Cells[this.dgvContacts.Columns["ContactSys"].Index].Value)));
								if (index >= 0)
								{
									row.Cells[this.dgvContacts.Columns["Sync"].Index].Value = true;
								}
							}
						}
					}
				}

				if ((this.innerFormMode & SyncFormMode.Calendar) == SyncFormMode.Calendar)
				{
					if (this.syncAppointments.AppointmentList != null)
					{
						int colCount;

						// As for contacts, calendar columns are created once and reused by later
						// loads.
						if (this.dgvCalendar.Columns.Count == 0)
						{
							this.dgvCalendar.Columns.Clear();
							colCount = this.dgvCalendar.Columns.Add("FutureStatusSys", "FutureStatusSys");
							this.dgvCalendar.Columns[colCount].Visible = false;
							colCount = this.dgvCalendar.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn());
							this.dgvCalendar.Columns[colCount].Name = "Sync";
							this.dgvCalendar.Columns[colCount].HeaderText = "Sync";
							this.dgvCalendar.Columns[colCount].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
							colCount = this.dgvCalendar.Columns.Add(new AdvDataGridViewComboBoxColumn());
							this.dgvCalendar.Columns[colCount].Name = "Status";
							this.dgvCalendar.Columns[colCount].HeaderText = "In/Out Status";
							this.dgvCalendar.Columns[colCount].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
							colCount = this.dgvCalendar.Columns.Add("StartDate", "Start Time");
							colCount = this.dgvCalendar.Columns.Add("DateReturning", "Return Time");
							colCount = this.dgvCalendar.Columns.Add("Duration", "Duration");
							colCount = this.dgvCalendar.Columns.Add("Comment", "Comment");
							colCount = this.dgvCalendar.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn());
							this.dgvCalendar.Columns[colCount].Name = "AutoReturnStatus";
							this.dgvCalendar.Columns[colCount].HeaderText = "Auto";
							// The Auto and Return Status columns exist always but are shown only
							// when the company allows automatic future status updates.
							this.dgvCalendar.Columns[colCount].Visible = CydeDor.DataAccess.DACompanySettings.Settings.AllowAutoFutureStatusUpdate;
							colCount = this.dgvCalendar.Columns.Add(new AdvDataGridViewComboBoxColumn());
							this.dgvCalendar.Columns[colCount].Name = "AutoReturnStatus1";
							this.dgvCalendar.Columns[colCount].HeaderText = "Return Status";
							this.dgvCalendar.Columns[colCount].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
							this.dgvCalendar.Columns[colCount].Width = 120;
							this.dgvCalendar.Columns[colCount].Visible = CydeDor.DataAccess.DACompanySettings.Settings.AllowAutoFutureStatusUpdate;
							colCount = this.dgvCalendar.Columns.Add("DateAdded", "Date Created");
							colCount = this.dgvCalendar.Columns.Add("DateUpdated", "Date Modified");
							colCount = this.dgvCalendar.Columns.Add("OutlookEntryID", "OutlookEntryID");
							this.dgvCalendar.Columns[colCount].Visible = false;
							// From index 2 on, checkbox and combo columns stay editable and text
							// columns become read-only; Return Status keeps its fixed 120 width
							// instead of auto size.
							for (colCount = 2; colCount < this.dgvCalendar.Columns.Count; colCount++)
							{
								if (this.dgvCalendar.Columns[colCount] is System.Windows.Forms.DataGridViewCheckBoxColumn || this.dgvCalendar.Columns[colCount] is System.Windows.Forms.DataGridViewComboBoxColumn)
								{
									this.dgvCalendar.Columns[colCount].ReadOnly = false;
								}
								else
								{
									this.dgvCalendar.Columns[colCount].ReadOnly = true;
								}
								if (this.dgvCalendar.Columns[colCount].HeaderText != "Return Status")
								{
									this.dgvCalendar.Columns[colCount].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
								}
							}
						}

						this.dgvCalendar.Rows.Clear();

						// Columns are filled by name, so column order can change without breaking
						// rows; the Status, Return Status and FutureStatusSys cells are left empty
						// here.
						foreach (MapItem<string, MapAppointmentItem> itemAppointment in this.syncAppointments.AppointmentList)
						{
							var drAppointment = itemAppointment.Value.DataRow;

							var rowObj = new object[this.dgvCalendar.Columns.Count];

							colCount = -1;
							foreach (System.Windows.Forms.DataGridViewColumn c in this.dgvCalendar.Columns)
							{
								colCount++;
								switch (c.Name)
								{
									case "OutlookEntryID":
										rowObj[colCount] = itemAppointment.Key;
										break;
									case "Sync":
										rowObj[colCount] = itemAppointment.Value.Sync;
										break;
									case "AutoReturnStatus":
										rowObj[colCount] = itemAppointment.Value.AutoReturn;
										break;
									case "DateAdded":
										rowObj[colCount] = itemAppointment.Value.DateCreated.ToString(GlobalLibrary.Global.DateTimeEBFormat);
										break;
									case "DateUpdated":
										rowObj[colCount] = itemAppointment.Value.DateModified.ToString(GlobalLibrary.Global.DateTimeEBFormat);
										break;
									case "Comment":
										rowObj[colCount] = itemAppointment.Value.GetSubject();
										break;
									case "StartDate":
										rowObj[colCount] = itemAppointment.Value.OccurenceDate.ToString(GlobalLibrary.Global.DateTimeEBFormat);
										break;
									case "DateReturning":
										rowObj[colCount] = itemAppointment.Value.EndDate.ToString(GlobalLibrary.Global.DateTimeEBFormat);
										break;
									// Durations of an hour or more are shown in hours, shorter
									// ones in minutes.
									case "Duration":
										try
										{
											var audit = itemAppointment.Value.EndDate.Subtract(itemAppointment.Value.OccurenceDate);
											if (audit.TotalHours >= 1)
											{
												rowObj[colCount] = audit.TotalHours;
												// A whole number of hours is shown without decimals:
												// 2 hours gives "2 Hours" and 1 hour gives "1 Hour".
												if (System.Convert.ToDouble(System.Convert.ToInt32(rowObj[colCount])) == (double)rowObj[colCount])
												{
													if ((double)rowObj[colCount] > 1)
													{
														rowObj[colCount] = System.Convert.ToInt32(rowObj[colCount]).ToString() + " Hours";
													}
													else
													{
														rowObj[colCount] = System.Convert.ToInt32(rowObj[colCount]).ToString() + " Hour";
													}
												}
												else
												{
													// A fractional hour count uses the "N" format: 90
													// minutes gives 1.5, shown as "1.50 Hours" under a
													// culture with two decimals.
													if ((double)rowObj[colCount] > 1)
													{
														rowObj[colCount] = ((double)rowObj[colCount]).ToString("N") + " Hours";
													}
													else
													{
														rowObj[colCount] = ((double)rowObj[colCount]).ToString("N") + " Hour";
													}
												}
											}
											else
											{
												rowObj[colCount] = audit.TotalMinutes;
												// Under two minutes the singular is used, e.g. 1
												// minute gives "1 Minute", while 30 minutes gives
												// "30 Minutes".
												if ((double)rowObj[colCount] < 2)
												{
													rowObj[colCount] = System.Convert.ToInt32(rowObj[colCount]).ToString() + " Minute";
												}
												else
												{
													rowObj[colCount] = System.Convert.ToInt32(rowObj[colCount]).ToString() + " Minutes";
												}
											}
										}
										catch (Exception ex)
										{
											System.Diagnostics.Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
										}
										break;
								}

							}

							col = this.dgvCalendar.Rows.Add(rowObj);

							// The status list is fetched for each row; if it is null the combos,
							// date fallbacks and defaults below are skipped for that row.
							var list = CydeDor.DataAccess.DAStatus.FilterList();
							if (list != null)
							{
								var cell = (AdvDataGridViewComboBoxCell)this.dgvCalendar.Rows[col].Cells[this.dgvCalendar.Columns["Status"].Index];

								foreach (var c in list)
								{
									((System.Windows.Forms.DataGridViewComboBoxCell)cell).Items.Add(new Item(c.Status, c.StatusSys.ToString(), c.ColorCode));
								}

								// Selects the appointment's stored status; when no item has that
								// tag the cell stays empty and the out status is chosen instead.
								cell.SelectedItemTag = itemAppointment.Value.StatusSys.ToString();
								if (cell.Value == null)
								{
									cell.SelectedItemTag = EvtaRioData.DABoard.OutStatusSys.ToString();
								}

								cell = (AdvDataGridViewComboBoxCell)this.dgvCalendar.Rows[col].Cells[this.dgvCalendar.Columns["AutoReturnStatus1"].Index];

								foreach (var itemFutureStatus in list)
								{
									((System.Windows.Forms.DataGridViewComboBoxCell)cell).Items.Add(new Item(itemFutureStatus.Status, itemFutureStatus.StatusSys.ToString(), itemFutureStatus.ColorCode));
								}

								((System.Windows.Forms.DataGridViewComboBoxCell)cell).Items.Insert(0, new Item("[Previous Status]", "0", System.Drawing.Color.White));
								// Falls back to the in status when the stored return status
								// matches no item.
								cell.SelectedItemTag = itemAppointment.Value.ReturnStatusSys.ToString();
								if (cell.Value == null)
								{
									cell.SelectedItemTag = EvtaRioData.DABoard.InStatusSys.ToString();
								}

								// An empty Date Modified cell is filled with the current time in
								// the same text format.
								if (this.dgvCalendar.Rows[col].Cells["DateUpdated"].Value == null)
								{
									this.dgvCalendar.Rows[col].Cells["DateUpdated"].Value = System.DateTime.Now.ToString(GlobalLibrary.Global.DateTimeEBFormat);
								}

								// Date Created falls back to the Date Modified text only when it
								// has no value of its own.
								if (this.dgvCalendar.Rows[col].Cells["DateAdded"].Value == null)
								{
									this.dgvCalendar.Rows[col].Cells["DateAdded"].Value = this.dgvCalendar.Rows[col].Cells["DateUpdated"].Value;
								}
							}
						}

						// Keeps the user's sort, or sorts by the Start Time text on the first
						// load.
						if (this.dgvCalendar.SortedColumn != null)
						{
							this.dgvCalendar.RefreshSort();
						}
						else
						{
							this.dgvCalendar.Sort(this.dgvCalendar.Columns["StartDate"], System.ComponentModel.ListSortDirection.Ascending);
						}
					}
					else
					{
						this.dgvCalendar.Rows.Clear();
					}

					// Re-runs both handlers so each picker's bound matches the other picker's
					// current value after a load.
					this.dtStartDate_ValueChanged(this, System.EventArgs.Empty);
					this.dtEndDate_ValueChanged(this, System.EventArgs.Empty);
				}

				// Same settings that stop OnPrepareData from loading appointments; the tab is
				// removed once and SelectTab then leaves Calendar requests alone.
				if (CydeDor.DataAccess.DACompanySettings.Settings.DisableCalendarSync || CydeDor.DataAccess.DACompanySettings.Settings.FutureStatusDisabled)
				{
					if (this.tcSync.TabPages.Contains(this.tpCalendar))
					{
						this.tcSync.TabPages.Remove(this.tpCalendar);
					}
				}

				// Loaded makes the form idle again, so Refresh, tab switches and OK work.
				this.DataStatus = AsyncLoadDataStatus.Loaded;
				this.dgvContacts.ResumeLayout();
				this.dgvCalendar.ResumeLayout();
				EvtaRioData.ManagerThread.StatusMessage = "Sync View Refreshed";
				EvtaRioData.ManagerThread.Progress = 0;
			}
			catch (Exception ex)
			{
				// Layout is resumed here too so a failed load does not leave the grids suspended.
				this.dgvContacts.ResumeLayout();
				this.dgvCalendar.ResumeLayout();
				AdvMessageBoxExt.Show(ex, "Workplace Error");
				// LoadingFailed counts as idle, so a later Refresh can retry.
				this.DataStatus = AsyncLoadDataStatus.LoadingFailed;
			}
		}
		#endregion

		/// <summary>
		/// Wired to both Resize and SizeChanged; forces the tab control to repaint at its new size.
		/// </summary>
		private void tcSync_Resize(object sender, System.EventArgs e)
		{
			try
			{
				this.tcSync.Refresh();
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", ex), "Workplace Error");
			}
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each tab opens its own help topic; the Contacts tab jumps to the ContactSync
				// anchor.
				if (this.tcSync.SelectedTab == this.tpContacts)
				{
					EvtaRioData.OpenHelp("Synchronize.htm#ContactSync");
				}
				else if (this.tcSync.SelectedTab == this.tpCalendar)
				{
					EvtaRioData.OpenHelp("Synchronize.htm");
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex, "Workplace Error");
			}
		}

		private void SyncForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// KeyPreview is on, so this sees keys before the focused control; F1 opens help for the
		/// current tab and marks the key handled.
		/// </summary>
		private void SyncForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.Handled)
				{
					return;
				}
				else if (e.KeyCode == Keys.F1)
				{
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

		/// <summary>
		/// The end picker cannot go before the start day: MinDate takes the start value's date at
		/// midnight.
		/// </summary>
		private void dtStartDate_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.dtEndDate.MinDate = this.dtStartDate.Value.Date;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// The start picker cannot go past the end day: an end of the 17th at 23:59:59 gives the
		/// start a MaxDate of the 17th at 00:00.
		/// </summary>
		private void dtEndDate_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.dtStartDate.MaxDate = this.dtEndDate.Value.Date;
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}
	}

}
