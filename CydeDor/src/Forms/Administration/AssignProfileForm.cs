/*
 * Lets an administrator bind one settings profile to users, groups, locations or security groups
 * of a single organization. On load the form reads all four candidate lists on the UI thread.
 * Selecting the first type then starts a background worker that fetches the items already mapped
 * to the profile for that kind, and its completion rebuilds the checked list. Each check toggle
 * starts a second worker that writes mode, item id and new state. While either worker runs, the
 * type combo and the list are disabled, and they are enabled again when it completes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static CydeDor.EIOBoardData;
using CydeDor.Properties;
using HelperLibrary;

namespace CydeDor.Forms.Administration
{
	public partial class AssignProfileForm : Form
	{
		/// <summary>
		/// The session's data layer; its calls in this class go to EIOBoardData.DABoard, not to the DABoard type.
		/// </summary>
		private static DABoard DABoard { get { return EIOBoardData.DABoard; } }

		/// <summary>
		/// Both workers are created in the Load handler, so no handler that uses them may run
		/// before Load. The selection change at the end of Load is what first starts
		/// bwLoadProfileMap.
		/// </summary>
		private BackgroundWorker bwLoadProfileMap, bwUpdateProfile;

		public int OrgUserSettingsProfileSys { get; private set; }
		public int OrganizationSys { get; private set; }
		public string ProfileName { get; private set; }

		#region Private Member Variables

		/// <summary>
		/// These candidate lists are filled once in Load. Each Item holds a display name and an
		/// integer id in Tag, which LoadProfileMap compares with LookupSys and
		/// cbProfileMap_ItemCheck sends to the update.
		/// </summary>
		private List<Item> users = new List<Item>();
		private List<Item> groups = new List<Item>();
		private List<Item> locations = new List<Item>();
		private List<Item> securities = new List<Item>();

		#endregion

		#region Public Member Functions

		public AssignProfileForm(int orgUserSettingsProfileSys, int organizationSys, string profileName)
		{
			InitializeComponent();

			OrgUserSettingsProfileSys = orgUserSettingsProfileSys;
			OrganizationSys = organizationSys;
			ProfileName = profileName;
		}

		#endregion

		#region Private Member Functions

		private void AssignProfileForm_Load(object sender, EventArgs e)
		{
			this.bwLoadProfileMap = new BackgroundWorker();
			this.bwLoadProfileMap.WorkerSupportsCancellation = true;
			this.bwLoadProfileMap.DoWork += new DoWorkEventHandler(bwLoadProfileMap_DoWork);
			this.bwLoadProfileMap.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwLoadProfileMap_RunWorkerCompleted);

			this.bwUpdateProfile = new BackgroundWorker();
			this.bwUpdateProfile.WorkerSupportsCancellation = true;
			this.bwUpdateProfile.DoWork += new DoWorkEventHandler(bwUpdateProfile_DoWork);
			this.bwUpdateProfile.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpdateProfile_RunWorkerCompleted);

			lblProfileName.Text = ProfileName;
			this.Icon = ResourcesEx.Group;

			ArrayList<Item> arguments = new ArrayList<Item>();
			arguments.Add(new Item("OrgSys", OrganizationSys));

			// A missing or empty first table leaves users empty, so the Users list then shows no
			// entries.
			DataSet dsUserList = DABoard.AdminGetUserList(arguments);
			if (dsUserList != null && dsUserList.Tables != null && dsUserList.Tables.Count > 0 && dsUserList.Tables[0].Rows != null && dsUserList.Tables[0].Rows.Count > 0)
			{
				foreach (DataRow dr in dsUserList.Tables[0].Rows)
				{
					users.Add(new Item((string)dr["FullName"], (int)dr["UserSys"]));
				}
			}

			// The three data sets are read by position: index 0 is locations, 1 is groups and 2 is
			// security groups. An array of any other length leaves all three lists empty.
			DataSet[] dss = DABoard.GetAllAtOnceLocations_Groups_SecurityObjects(OrganizationSys);
			if (dss != null && dss.Length == 3)
			{
				if (dss[1] != null && dss[1].Tables != null && dss[1].Tables.Count > 0 && dss[1].Tables[0].Rows != null && dss[1].Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dss[1].Tables[0].Rows)
					{
						groups.Add(new Item((string)dr["Name"], (int)dr["GroupSys"]));
					}
				}

				if (dss[0] != null && dss[0].Tables != null && dss[0].Tables.Count > 0 && dss[0].Tables[0].Rows != null && dss[0].Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dss[0].Tables[0].Rows)
					{
						locations.Add(new Item((string)dr["LocationName"], (int)dr["OrganizationLocationSys"]));
					}
				}

				if (dss[2] != null && dss[2].Tables != null && dss[2].Tables.Count > 0 && dss[2].Tables[0].Rows != null && dss[2].Tables[0].Rows.Count > 0)
				{
					foreach (DataRow dr in dss[2].Tables[0].Rows)
					{
						securities.Add(new Item((string)dr["SecurityGroup"], (int)dr["SecurityGroupSys"]));
					}
				}
			}

			// The combo starts at index -1, so this assignment raises SelectedIndexChanged and
			// starts the first mapping load, for "Users".
			cbProfileType.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs on a worker thread. It maps the combo text to mode codes 1 to 4, the same codes
		/// cbProfileMap_ItemCheck uses; any other text gives a null result.
		/// </summary>
		private void bwLoadProfileMap_DoWork(object sender, DoWorkEventArgs e)
		{
			DataSet ds = null;
			string text = (string)e.Argument;

			if (text == "Users")
			{
				ds = DABoard.GetMappedProfiles(OrgUserSettingsProfileSys, 1);
			}
			else if (text == "Groups")
			{
				ds = DABoard.GetMappedProfiles(OrgUserSettingsProfileSys, 2);
			}
			else if (text == "Locations")
			{
				ds = DABoard.GetMappedProfiles(OrgUserSettingsProfileSys, 3);
			}
			else if (text == "Security Groups")
			{
				ds = DABoard.GetMappedProfiles(OrgUserSettingsProfileSys, 4);
			}

			e.Result = ds;
		}

		/// <summary>
		/// Checks run in this order: a disposed form or a cancel request from Close returns at
		/// once, an error enables the controls and shows the error, and otherwise the list is
		/// rebuilt before the controls are enabled.
		/// </summary>
		private void bwLoadProfileMap_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				if (this.IsDisposed)
				{
					return;
				}

				if (bwLoadProfileMap.CancellationPending || e.Cancelled)
				{
					return;
				}

				if (e.Error != null)
				{
					HandleControls(true);
					AdvMessageBoxExt.Show(e.Error);
				}
				else
				{
					LoadProfileMap(e.Result);
					HandleControls(true);
				}
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// The ItemCheck handler is detached during the rebuild so that adding pre-checked items
		/// does not write updates back. For example, mapped LookupSys values {5, 9} and users
		/// tagged 5, 7 and 9 give 5 and 9 checked and 7 unchecked. A null data set leaves every
		/// item unchecked.
		/// </summary>
		private void LoadProfileMap(object mappedProfs)
		{
			try
			{
				DataSet ds = null;

				if (mappedProfs != null)
				{
					ds = (DataSet)mappedProfs;
				}

				cbProfileMap.ItemCheck -= cbProfileMap_ItemCheck;
				cbProfileMap.Items.Clear();

				// This reads the combo on the UI thread at completion instead of using the
				// worker's argument. The two agree because the combo stays disabled while the load
				// runs.
				if (cbProfileType.Text == "Users")
				{
					List<int> userList = new List<int>();

					if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							userList.Add((int)dr["LookupSys"]);
						}
					}

					foreach (Item i in users)
					{
						if (userList.Contains((int)i.Tag))
						{
							cbProfileMap.Items.Add(i, true);
						}
						else
						{
							cbProfileMap.Items.Add(i, false);
						}
					}
				}
				else if (cbProfileType.Text == "Groups")
				{
					List<int> groupList = new List<int>();

					if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							groupList.Add((int)dr["LookupSys"]);
						}
					}

					foreach (Item i in groups)
					{
						if (groupList.Contains((int)i.Tag))
						{
							cbProfileMap.Items.Add(i, true);
						}
						else
						{
							cbProfileMap.Items.Add(i, false);
						}
					}
				}
				else if (cbProfileType.Text == "Locations")
				{
					List<int> locationList = new List<int>();

					if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							locationList.Add((int)dr["LookupSys"]);
						}
					}

					foreach (Item i in locations)
					{
						if (locationList.Contains((int)i.Tag))
						{
							cbProfileMap.Items.Add(i, true);
						}
						else
						{
							cbProfileMap.Items.Add(i, false);
						}
					}
				}
				else if (cbProfileType.Text == "Security Groups")
				{
					List<int> securityList = new List<int>();

					if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							securityList.Add((int)dr["LookupSys"]);
						}
					}

					foreach (Item i in securities)
					{
						if (securityList.Contains((int)i.Tag))
						{
							cbProfileMap.Items.Add(i, true);
						}
						else
						{
							cbProfileMap.Items.Add(i, false);
						}
					}
				}

				cbProfileMap.ItemCheck += new ItemCheckEventHandler(cbProfileMap_ItemCheck);
			}
			catch (Exception ex)
			{
				AdvMessageBoxExt.Show(ex);
			}
		}

		/// <summary>
		/// The argument layout is [mode, item id, 1 if checked else 0], and the third value becomes
		/// the bool flag.
		/// </summary>
		private void bwUpdateProfile_DoWork(object sender, DoWorkEventArgs e)
		{
			int[] inputs = (int[])e.Argument;
			DABoard.InsertUpdateOrgUserSettingsProfileMap(OrgUserSettingsProfileSys, inputs[0], inputs[1], inputs[2] == 1, OrganizationSys);
		}

		private void bwUpdateProfile_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}

			if (bwUpdateProfile.CancellationPending || e.Cancelled)
			{
				return;
			}

			HandleControls(true);

			if (e.Error != null)
			{
				AdvMessageBoxExt.Show(e.Error);
			}
		}

		/// <summary>
		/// ItemCheck fires before the state changes, so the new state comes from e.NewValue.
		/// Disabling the controls prevents a second toggle from calling RunWorkerAsync while the
		/// update worker is still busy.
		/// </summary>
		private void cbProfileMap_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			int tag = (int)(cbProfileMap.Items[e.Index] as Item).Tag;
			bool newCheckValue = e.NewValue == CheckState.Checked;

			int modeType = 0;
			if (cbProfileType.Text == "Users")
			{
				modeType = 1;
			}
			else if (cbProfileType.Text == "Groups")
			{
				modeType = 2;
			}
			else if (cbProfileType.Text == "Locations")
			{
				modeType = 3;
			}
			else if (cbProfileType.Text == "Security Groups")
			{
				modeType = 4;
			}

			if (modeType != 0)
			{
				// For example, checking a location whose tag is 12 sends {3, 12, 1}.
				int[] arguments = new int[] { modeType, tag, (newCheckValue == true) ? 1 : 0 };
				HandleControls(false);

				bwUpdateProfile.RunWorkerAsync(arguments);
			}
		}

		private void cbProfileType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbProfileType.SelectedIndex >= 0)
			{
				HandleControls(false);

				this.bwLoadProfileMap.RunWorkerAsync(cbProfileType.Text);
			}
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending, so a data call already running still
		/// finishes, and the completion handlers then return early. Setting OK here replaces the
		/// Cancel result given to the button in the designer.
		/// </summary>
		private void btnDone_Click(object sender, EventArgs e)
		{
			if (bwLoadProfileMap.IsBusy && !bwLoadProfileMap.CancellationPending)
			{
				bwLoadProfileMap.CancelAsync();
			}

			if (bwUpdateProfile.IsBusy && !bwUpdateProfile.CancellationPending)
			{
				bwUpdateProfile.CancelAsync();
			}

			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Calls from another thread are marshalled to the UI thread through Invoke. Disabling
		/// suspends the list's layout and enabling resumes it, so calls come in false/true pairs.
		/// </summary>
		private void HandleControls(bool enable)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(delegate
				{
					HandleControls(enable);
				}));
			}
			else
			{
				cbProfileMap.Enabled = enable;
				cbProfileType.Enabled = enable;

				if (!enable)
				{
					cbProfileMap.SuspendLayout();
				}
				else
				{
					cbProfileMap.ResumeLayout();
				}
			}
		}

		#endregion
	}
}
