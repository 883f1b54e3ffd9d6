/*
 * A two-line telephone call window. TAPI call events reach AddCall either directly or through
 * UpdateCalls, which first moves them onto the UI thread. AddCall files each call into one of two
 * slots in Calls, labels it with a name looked up in dsContactList, and clicks the matching line
 * button. The line button handlers set activeLine and CurrentState, then refresh the status label,
 * name label, dialer pad, LED icon and clock from that slot, so UI refreshes run through a
 * simulated click. A background worker downloads the contact list, adds unformatted number columns
 * for matching, and hands the set to the contact, dialer and history panels. Timers tick the clock
 * each second, blink the LED, and every 15 seconds poll the state of each occupied slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CydeDor.DataAccess;
using CydeDor.Forms.Call.CallUC;
using CydeDor.Properties;
using GlobalTAPICommon;
using HelperLibrary;
using SQLiteLibrary;


namespace CydeDor.Forms.Call;

public class Dialer : Form
{
	private CallStateChangedEventArgsClass[] Calls = new CallStateChangedEventArgsClass[2];

	/// <summary>
	/// The moment each line's call became Connected. UpdateTime subtracts it from now to show talk
	/// time, and AddCall keeps it unchanged when a call returns from hold.
	/// </summary>
	private DateTime[] StartTime = new DateTime[2];

	private int[] CallHistorySys = new int[2];

	/// <summary>
	/// Per-line caller text: either the raw number, or the contact name, a newline, a prefix such
	/// as "Cell: " and the number. It is set to "" when that line's call ends.
	/// </summary>
	private string[] Names = new string[2];

	/// <summary>
	/// The event AddCall is handling, also set to the selected line's call by the line button
	/// handlers; Log reads it.
	/// </summary>
	private CallStateChangedEventArgsClass CurrentState;

	/// <summary>
	/// Contact table from Prepare_Data, including the added OrderedFirstLastName and Unformatted*
	/// columns that AddCall filters on. It stays null until a download returns data.
	/// </summary>
	private DataSet dsContactList;

	private int activeLine;

	private IContainer components;

	internal Button btnContact;

	internal Button btnHistory;

	internal Button btnDialer;

	internal Label lblClock;

	private LedBulbUC callIcon;

	private ContactUC contactsUC;

	private DialerUC dialerUC;

	private CallHistoryUC historyUC;

	private ReceivedCallUC receivedUC;

	private System.Windows.Forms.Timer tmrClock;

	private BackgroundWorker bgwTimeRecord;

	private Label lblState;

	private Button btnCall1;

	private Button btnCall2;

	private System.Windows.Forms.Timer tmrIcon;

	private Label lblName;

	private Label lblTitle;

	private System.Windows.Forms.Timer tmrUpdateStatus;

	public Dialer()
	{
		InitializeComponent();
		// Gives the dialer pad a callback so that its transfer action opens the contacts panel in
		// transfer mode for the active call.
		dialerUC.SetupTransfer(Transfer);
	}

	/// <summary>
	/// Routes one call event to a slot. If the event matches an occupied slot, that slot is
	/// updated, or freed on Disconnected or Idle. Otherwise a live call is placed on the active
	/// line if it is free, or else in the first free slot, and its caller is labelled. Events for
	/// unknown calls that arrive already Disconnected or Idle are dropped. Exceptions are shown in
	/// a message box.
	/// </summary>
	public void AddCall(object callarg)
	{
		try
		{
			if (callarg == null)
			{
				return;
			}
			// Both event kinds are cast to the state-changed type so that the slot logic below
			// handles them the same way.
			if (callarg is NewCallEventArgsClass newCallEventArgsClass)
			{
				CurrentState = (CallStateChangedEventArgsClass)newCallEventArgsClass;
				Log("TAPI Event: New Call");
			}
			else
			{
				CurrentState = (CallStateChangedEventArgsClass)callarg;
				Log("TAPI Event: Call State Changed");
			}
			lock (Calls)
			{
				for (int i = 0; i < Calls.Length; i++)
				{
					// The slot is cleared first and refilled below only while the call is still
					// live, so a Disconnected or Idle event leaves the line free.
					if (Calls[i] != null && Calls[i].Equals(CurrentState))
					{
						Calls[i] = null;
						// Each of these three states ends the ringing phase, so the call's entry
						// is taken out of the received-call panel.
						if (CurrentState.CallState.ToString() == "Connected" || CurrentState.CallState.ToString() == "Disconnected" || CurrentState.CallState.ToString() == "Idle")
						{
							receivedUC.Remove(CurrentState.CallId, CurrentState.CallState.ToString(), "", "", "");
						}
						// The talk timer starts only on a fresh connect. A connect coming from any
						// of the three hold states keeps the earlier start, so the clock shows the
						// total time.
						if (CurrentState.CallState.ToString() == "Connected" && CurrentState.OldState.ToString() != "OnHold" && CurrentState.OldState.ToString() != "OnHoldPendingTransfer" && CurrentState.OldState.ToString() != "OnHoldPendingConference")
						{
							StartTime[i] = DateTime.Now;
						}
						if (CurrentState.CallState.ToString() != "Disconnected" && CurrentState.CallState.ToString() != "Idle")
						{
							Calls[i] = CurrentState;
							// Clicking the line button again refreshes the labels, icon and clock
							// when the changed call is the one on screen.
							if (activeLine == i)
							{
								ActivateBtnByIndex(i + 1);
							}
							return;
						}
						Names[i] = "";
						if (activeLine == i)
						{
							ActivateBtnByIndex(i + 1);
							for (int j = 0; j < Calls.Length; j++)
							{
								if (Calls[j] != null)
								{
									CurrentState = Calls[j];
									ActivateBtnByIndex(j + 1);
								}
							}
						}
						return;
					}
				}
				if (Calls[activeLine] == null && CurrentState.CallState.ToString() != "Disconnected" && CurrentState.CallState.ToString() != "Idle")
				{
					if (Calls[0] == null)
					{
						activeLine = 0;
					}
					Calls[activeLine] = CurrentState;
					ActivateBtnByIndex(activeLine + 1);
					// A call whose caller is this TAPI extension is outgoing, so the other party
					// is the called number; otherwise the other party is the caller.
					bool isOutgoing = Calls[activeLine].CallerId == EIOBoardData.TapiExt;
					string otherNumber = (isOutgoing ? Calls[activeLine].CalledId : Calls[activeLine].CallerId);
					DataRow[] matchingContacts = null;
					Names[activeLine] = "";
					// Lookup tries the extension, phone, cell and home phone columns in that order
					// and stops at the first match. The prefix records which column matched.
					// Single quotes are doubled so the number forms a valid DataTable filter
					// literal. Example: a number found only in UnformattedCell gets "Cell: ".
					if (dsContactList != null && dsContactList.Tables.Count > 0)
					{
						matchingContacts = dsContactList.Tables[0].Select("UnformattedExt = '" + otherNumber?.Replace("'", "''") + "'");
						if (matchingContacts == null || matchingContacts.Length == 0)
						{
							matchingContacts = dsContactList.Tables[0].Select("UnformattedPhone = '" + otherNumber?.Replace("'", "''") + "'");
							if (matchingContacts == null || matchingContacts.Length == 0)
							{
								matchingContacts = dsContactList.Tables[0].Select("UnformattedCell = '" + otherNumber?.Replace("'", "''") + "'");
								if (matchingContacts == null || matchingContacts.Length == 0)
								{
									matchingContacts = dsContactList.Tables[0].Select("UnformattedHomePhone = '" + otherNumber?.Replace("'", "''") + "'");
									if (matchingContacts != null && matchingContacts.Length != 0)
									{
										Names[activeLine] = "Home: ";
									}
								}
								else
								{
									Names[activeLine] = "Cell: ";
								}
							}
							else
							{
								Names[activeLine] = "Phone: ";
							}
						}
						else
						{
							Names[activeLine] = "Ext: ";
						}
					}
					// With no match, or before any contact list exists, the raw number is shown. A
					// match with a non-null ordered name gives two lines, the name and then the
					// prefix plus the number; a null name leaves just the number.
					if (matchingContacts == null || matchingContacts.Length == 0)
					{
						Names[activeLine] = otherNumber;
					}
					else
					{
						Names[activeLine] = ((!(matchingContacts[0]["OrderedFirstLastName"] is DBNull) && matchingContacts[0]["OrderedFirstLastName"] != null) ? (matchingContacts[0]["OrderedFirstLastName"].ToString() + "\n" + Names[activeLine] + otherNumber.ToString()) : otherNumber.ToString());
					}
					// Only incoming calls that are still ringing go into the received-call panel.
					// The panel sits behind the others in the z-order, so it is raised here.
					if (!isOutgoing && Calls[activeLine].CallState.ToString() == "Offering")
					{
						receivedUC.Add(Calls[activeLine], Names[activeLine], otherNumber.ToString(), (activeLine + 1).ToString());
						receivedUC.BringToFront();
					}
				}
				else
				{
					// This branch runs when the active line is busy, or when the event is already
					// Disconnected or Idle. Only a live call is placed, in the first free slot;
					// with both lines busy the event is ignored.
					for (int k = 0; k < Calls.Length; k++)
					{
						if (Calls[k] == null && CurrentState.CallState.ToString() != "Disconnected" && CurrentState.CallState.ToString() != "Idle")
						{
							Calls[k] = CurrentState;
							ActivateBtnByIndex(k + 1);
							bool isOutgoing = Calls[k].CallerId == EIOBoardData.TapiExt;
							string otherNumber = (isOutgoing ? Calls[k].CalledId : Calls[k].CallerId);
							DataRow[] matchingContacts = null;
							Names[k] = "";
							if (dsContactList != null && dsContactList.Tables.Count > 0)
							{
								matchingContacts = dsContactList.Tables[0].Select("UnformattedExt = '" + otherNumber?.Replace("'", "''") + "'");
								if (matchingContacts == null || matchingContacts.Length == 0)
								{
									matchingContacts = dsContactList.Tables[0].Select("UnformattedPhone = '" + otherNumber?.Replace("'", "''") + "'");
									if (matchingContacts == null || matchingContacts.Length == 0)
									{
										matchingContacts = dsContactList.Tables[0].Select("UnformattedCell = '" + otherNumber?.Replace("'", "''") + "'");
										if (matchingContacts == null || matchingContacts.Length == 0)
										{
											matchingContacts = dsContactList.Tables[0].Select("UnformattedHomePhone = '" + otherNumber?.Replace("'", "''") + "'");
											if (matchingContacts != null && matchingContacts.Length != 0)
											{
												Names[k] = "Home: ";
											}
										}
										else
										{
											Names[k] = "Cell: ";
										}
									}
									else
									{
										Names[k] = "Phone: ";
									}
								}
								else
								{
									Names[k] = "Ext: ";
								}
							}
							if (matchingContacts == null || matchingContacts.Length == 0)
							{
								Names[k] = otherNumber;
							}
							else
							{
								Names[k] = ((!(matchingContacts[0]["OrderedFirstLastName"] is DBNull) && matchingContacts[0]["OrderedFirstLastName"] != null) ? (matchingContacts[0]["OrderedFirstLastName"].ToString() + "\n" + Names[k] + otherNumber.ToString()) : otherNumber.ToString());
							}
							if (!isOutgoing && Calls[k].CallState.ToString() == "Offering")
							{
								receivedUC.Add(Calls[k], Names[k], otherNumber.ToString(), (activeLine + 1).ToString());
								receivedUC.BringToFront();
							}
							// Stops after one slot, so a single event never fills both lines.
							break;
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Fires every 1000 ms and keeps the clock label current.
	/// </summary>
	private void tmrClock_Tick(object sender, EventArgs e)
	{
		try
		{
			UpdateTime();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Runs on the worker thread. The download is skipped when the user is not logged in, unless
	/// the session is in the ConnectionLost state.
	/// </summary>
	private void bgwTimeRecord_DoWork(object sender, DoWorkEventArgs e)
	{
		if (!EIOBoardData.IsLoggedIn() && EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
		{
			return;
		}

		Prepare_Data();
	}

	/// <summary>
	/// Returns early once the form is gone. Otherwise it re-posts itself to the UI thread when
	/// needed, sorts the table by display name, and gives the same DataSet to all three panels. A
	/// null dsContactList leaves the panels as they were.
	/// </summary>
	private void bgwTimeRecord_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		if (e.Cancelled || !IsHandleCreated || IsDisposed)
		{
			return;
		}
		try
		{
			if (InvokeRequired)
			{
				BeginInvoke((Delegate)(MethodInvoker)delegate
				{
					bgwTimeRecord_RunWorkerCompleted(sender, e);
				});
			}
			else
			{
				if (e.Error != null)
				{
					AdvMessageBoxExt.Show(e.Error);
					return;
				}
				if (dsContactList == null)
				{
					return;
				}

				dsContactList.Tables[0].DefaultView.Sort = "OrderedFirstLastName ASC";
				contactsUC.setContacts(dsContactList);
				dialerUC.setContacts(dsContactList);
				historyUC.setContacts(dsContactList);
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Fetches contacts for the current user's organization. It adds a computed display-name column
	/// that follows the company's name order, either "LastName, FirstName" or "FirstName LastName",
	/// trimmed. It also adds four columns holding each number passed through UnformatPhoneNumber,
	/// so that call numbers can be matched by plain equality.
	/// </summary>
	private void Prepare_Data()
	{
		EIOBoardData.ManagerThread.StatusMessage = "Downloading Contact Data...";
		ArrayList<Item> arguments = new ArrayList<Item>
		{
			new Item("OrganizationSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys)
		};
		DataSet contactList = EIOBoardData.DABoard.GetContactList(arguments);
		if (contactList != null)
		{
			if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
			{
				contactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "TRIM(LastName+', '+FirstName)"));
			}
			else
			{
				contactList.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "TRIM(FirstName+' '+LastName)"));
			}
			contactList.Tables[0].Columns.Add("UnformattedHomePhone");
			contactList.Tables[0].Columns.Add("UnformattedExt");
			contactList.Tables[0].Columns.Add("UnformattedCell");
			contactList.Tables[0].Columns.Add("UnformattedPhone");
			// Fills all four unformatted columns for every row from the matching formatted column.
			for (int i = 0; i < contactList.Tables[0].Rows.Count; i++)
			{
				contactList.Tables[0].Rows[i]["UnformattedHomePhone"] = DACustomColumns.UnformatPhoneNumber(contactList.Tables[0].Rows[i]["HomePhone"].ToString());
				contactList.Tables[0].Rows[i]["UnformattedCell"] = DACustomColumns.UnformatPhoneNumber(contactList.Tables[0].Rows[i]["Cell"].ToString());
				contactList.Tables[0].Rows[i]["UnformattedExt"] = DACustomColumns.UnformatPhoneNumber(contactList.Tables[0].Rows[i]["Ext"].ToString());
				contactList.Tables[0].Rows[i]["UnformattedPhone"] = DACustomColumns.UnformatPhoneNumber(contactList.Tables[0].Rows[i]["Phone"].ToString());
			}
		}
		// Published only with its lookup columns, which a call arriving meanwhile reads (AddCall).
		dsContactList = contactList;
	}

	private void btnDialer_Click(object sender, EventArgs e)
	{
		try
		{
			HideAllPanels();
			dialerUC.Visible = true;
			btnDialer.BackColor = Color.DarkGray;
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Resets every panel and tab button, including hiding the received-call panel, so each tab
	/// handler can then show exactly one panel and highlight its button in dark gray.
	/// </summary>
	private void HideAllPanels()
	{
		contactsUC.Visible = false;
		dialerUC.Visible = false;
		historyUC.Visible = false;
		btnContact.BackColor = Color.WhiteSmoke;
		btnHistory.BackColor = Color.WhiteSmoke;
		btnDialer.BackColor = Color.WhiteSmoke;
		receivedUC.Visible = false;
	}

	private void btnHistory_Click(object sender, EventArgs e)
	{
		HideAllPanels();
		historyUC.Visible = true;
		btnHistory.BackColor = Color.DarkGray;
	}

	private void btnContact_Click(object sender, EventArgs e)
	{
		HideAllPanels();
		contactsUC.Visible = true;
		// The contacts tab opens in normal mode. Transfer switches it to transfer mode afterwards
		// through ShowTransfer.
		contactsUC.TransferMode = false;
		btnContact.BackColor = Color.DarkGray;
	}

	private void Dialer_Load(object sender, EventArgs e)
	{
		try
		{
			Icon = ResourcesEx.Telephone;
			if (!bgwTimeRecord.IsBusy)
			{
				bgwTimeRecord.RunWorkerAsync();
			}
			RefreshTitle();
			btnCall1.PerformClick();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Shows Server Mode when the company uses TAPI server mode and the user either may not
	/// override the provider or has not chosen to. Otherwise it shows Client Mode, marked when TAPI
	/// is unsupported. tmrUpdateStatus_Tick uses the same test.
	/// </summary>
	public void RefreshTitle()
	{
		if (IsDisposed)
		{
			return;
		}

		if (InvokeRequired)
		{
			BeginInvoke((Delegate)(MethodInvoker)RefreshTitle);
		}
		else if (DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser)))
		{
			lblTitle.Text = "Server Mode";
		}
		else
		{
			lblTitle.Text = "Client Mode";
			if (!EIOBoardData.IsTAPISupported)
			{
				lblTitle.Text += " (Not Supported)";
			}
		}
	}

	/// <summary>
	/// Requests a fresh contact download. The request is ignored while a download is already
	/// running.
	/// </summary>
	public void UpdateContactList()
	{
		if (!bgwTimeRecord.IsBusy)
		{
			bgwTimeRecord.RunWorkerAsync();
		}
	}

	private void btnCall1_Click(object sender, EventArgs e)
	{
		try
		{
			activeLine = 0;
			CurrentState = Calls[0];
			SetStatus();
			if (Names[0] != null)
			{
				lblName.Text = Names[0];
			}
			else
			{
				lblName.Text = "";
			}
			ActivateBtn((Button)sender);
			dialerUC.SetState(Calls[0]);
			SetIcon();
			UpdateTime();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	private void btnCall2_Click(object sender, EventArgs e)
	{
		try
		{
			activeLine = 1;
			CurrentState = Calls[1];
			SetStatus();
			if (Names[1] != null)
			{
				lblName.Text = Names[1];
			}
			else
			{
				lblName.Text = "";
			}
			ActivateBtn((Button)sender);
			dialerUC.SetState(Calls[1]);
			SetIcon();
			UpdateTime();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// With no call or an ended call, the LED is steady red. A talking call gives steady green.
	/// Ringing, dialing and held calls give green that tmrIcon blinks every 500 ms. States not
	/// listed leave the icon as it was.
	/// </summary>
	private void SetIcon()
	{
		if (Calls[activeLine] == null)
		{
			tmrIcon.Enabled = false;
			callIcon.Color = Color.Red;
			callIcon.On = true;
			return;
		}
		switch (Calls[activeLine].CallState.ToString())
		{
		case "Accepted":
		case "Conferenced":
		case "Connected":
			tmrIcon.Enabled = false;
			callIcon.Color = Color.LawnGreen;
			callIcon.On = true;
			break;
		case "SpecialInfo":
		case "None":
		case "Idle":
		case "Busy":
		case "Unknown":
		case "Disconnected":
			tmrIcon.Enabled = false;
			callIcon.Color = Color.Red;
			callIcon.On = true;
			break;
		case "Ringback":
		case "Dialtone":
		case "Offering":
		case "Dialing":
		case "Proceeding":
		case "OnHold":
		case "OnHoldPendingConference":
		case "OnHoldPendingTransfer":
			callIcon.Color = Color.LawnGreen;
			tmrIcon.Enabled = true;
			break;
		default:
			break;
		}
	}

	private void HandleControls()
	{
		// When TAPI is unsupported, the dialer pad, contacts panel and both line buttons are
		// disabled together.
		dialerUC.Enabled = contactsUC.Enabled = btnCall1.Enabled = btnCall2.Enabled = EIOBoardData.IsTAPISupported;
	}

	/// <summary>
	/// Writes "Line N: text". Proceeding shows as Dialing, Offering as "Incoming call", and the
	/// three hold states as "On Hold". Any unlisted state leaves the text after the colon empty.
	/// </summary>
	private void SetStatus()
	{
		if (Calls[activeLine] == null)
		{
			lblState.Text = $"Line {activeLine + 1}: Not Connected";
			return;
		}
		string text = "";
		switch (Calls[activeLine].CallState.ToString())
		{
		case "Accepted":
			text = "Accepted";
			break;
		case "Conferenced":
			text = "Conferenced";
			break;
		case "Connected":
			text = "Connected";
			break;
		case "None":
			text = "None";
			break;
		case "Unknown":
			text = "Unknown";
			break;
		case "SpecialInfo":
			text = "SpecialInfo";
			break;
		case "Disconnected":
			text = "Disconnected";
			break;
		case "Idle":
			text = "Idle";
			break;
		case "Busy":
			text = "Busy";
			break;
		case "Proceeding":
			text = "Dialing";
			break;
		case "Ringback":
			text = "Ringback";
			break;
		case "Dialing":
			text = "Dialing";
			break;
		case "Dialtone":
			text = "Dialtone";
			break;
		case "Offering":
			text = "Incoming call";
			break;
		case "OnHold":
		case "OnHoldPendingConference":
		case "OnHoldPendingTransfer":
			text = "On Hold";
			break;
		default:
			break;
		}
		lblState.Text = $"Line {activeLine + 1}: {text}";
	}

	private void ActivateBtn(Button btn)
	{
		try
		{
			// Both line buttons go back to the form color before the chosen one is tinted, so only
			// one ever looks selected.
			btnCall1.BackColor = (btnCall2.BackColor = BackColor);
			btn.BackColor = Color.Honeydew;
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	private void ActivateBtnByIndex(int index)
	{
		try
		{
			switch (index)
			{
			case 1:
				btnCall1.PerformClick();
				break;
			case 2:
				btnCall2.PerformClick();
				break;
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	private void Log(string s)
	{
		try
		{
			if (EIOBoardData.DASettings.TAPILogEnabled)
			{
				CallStateChangedEventArgsClass callStateChangedEventArgsClass = CurrentState;
				if (callStateChangedEventArgsClass != null)
				{
					_ = string.Format("[CallerID: {0}, CallerName: {1}, CalledID: {2}, CalledName: {3}, CallOrigin: {4}, CallReason: {5}, CallState: {6}]", callStateChangedEventArgsClass.CallerId, callStateChangedEventArgsClass.CallerName, callStateChangedEventArgsClass.CalledId, callStateChangedEventArgsClass.CalledName, callStateChangedEventArgsClass.CallOrigin.ToString(), callStateChangedEventArgsClass.CallReason.ToString(), callStateChangedEventArgsClass.CallState.ToString());
				}
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	private void contactsUC_VisibleChanged(object sender, EventArgs e)
	{
		// If the contacts panel hides while neither the Dialer nor the History button has focus,
		// the dialer tab is shown so that one panel stays visible.
		if (!contactsUC.Visible && !btnDialer.Focused && !btnHistory.Focused)
		{
			btnDialer.PerformClick();
		}
	}

	/// <summary>
	/// Called from the dialer pad. It opens the contacts tab and then puts it in transfer mode for
	/// the active line's call.
	/// </summary>
	private void Transfer()
	{
		try
		{
			btnContact.PerformClick();
			contactsUC.ShowTransfer(Calls[activeLine]);
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// True only when the active line holds a Connected or Conferenced call.
	/// </summary>
	public bool CanTransfer()
	{
		if (Calls[activeLine] != null)
		{
			if (Calls[activeLine].CallState.ToString() != "Connected")
			{
				return Calls[activeLine].CallState.ToString() == "Conferenced";
			}

			return true;
		}

		return false;
	}

	public void TransferToAddress(string address)
	{
		if (Calls[activeLine] != null)
		{
			// The far end is the caller when the called id is this TAPI extension, and otherwise
			// the called id. With no call on the line, nothing happens.
			TAPIController.Transfer((Calls[activeLine].CalledId == EIOBoardData.TapiExt) ? Calls[activeLine].CallerId : Calls[activeLine].CalledId, address);
			Log("TAPI Transfering call");
		}
	}

	private void tmrIcon_Tick(object sender, EventArgs e)
	{
		callIcon.On = !callIcon.On;
	}

	/// <summary>
	/// True when a slot holds a call from the monitored extension to address. The monitored
	/// extension is the user's own unless the settings name another one.
	/// </summary>
	public bool Found(string address)
	{
		if (Calls != null)
		{
			string monitoredExt;
			if (EIOBoardData.DASettings.MonitorDefaultExtension)
			{
				monitoredExt = EIOBoardData.DABoard.CurrentUser.Ext;
			}
			else
			{
				monitoredExt = EIOBoardData.DASettings.ExtensionMonitored;
			}
			foreach (CallStateChangedEventArgsClass callStateChangedEventArgsClass in Calls)
			{
				if (callStateChangedEventArgsClass != null && callStateChangedEventArgsClass.CallerId == monitoredExt && callStateChangedEventArgsClass.CalledId == address)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Shows elapsed time for a connected or held call, and the time of day otherwise. Example: a
	/// TimeSpan text of "00:03:07.4521234" has its last ':' at index 5, so Substring(0, 8) gives
	/// "00:03:07".
	/// </summary>
	private void UpdateTime()
	{
		if (Calls[activeLine] != null)
		{
			if (Calls[activeLine].CallState.ToString() == "Connected" || Calls[activeLine].CallState.ToString() == "OnHold" || Calls[activeLine].CallState.ToString() == "OnHoldPendingConference" || Calls[activeLine].CallState.ToString() == "OnHoldPendingTransfer")
			{
				string text = (DateTime.Now - StartTime[activeLine]).ToString();
				lblClock.Text = text.Substring(0, text.LastIndexOf(':') + 3);
				return;
			}
		}
		lblClock.Text = DateTime.Now.ToShortTimeString();
	}

	private void Dialer_FormClosing(object sender, FormClosingEventArgs e)
	{
		try
		{
			// A user close only hides the form. The instance, its timers and its call slots stay alive
			// for the next show.
			if (e.CloseReason != CloseReason.UserClosing)
			{
				// Other close reasons, such as shutdown, are let through so that the form really
				// closes.
				return;
			}
			e.Cancel = true;
			Hide();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// Passes the chosen user to the dialer pad and, if performDial is set, also switches to the
	/// dialer tab.
	/// </summary>
	public void SelectUser(int userSys, bool performDial)
	{
		try
		{
			dialerUC.SelectUser(userSys);
			if (performDial)
			{
				btnDialer.PerformClick();
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// True while either slot holds a call.
	/// </summary>
	public bool OnCall()
	{
		if (Calls != null)
		{
			for (int i = 0; i < Calls.Length; i++)
			{
				if (Calls[i] != null)
				{
					return true;
				}
			}
		}
		return false;
	}

	public void Reset()
	{
		try
		{
			btnDialer.PerformClick();
			dialerUC.Reset();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	private void Dialer_VisibleChanged(object sender, EventArgs e)
	{
		try
		{
			HandleControls();
			btnCall1.PerformClick();
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	public void FlashWindow()
	{
		FlashWindow(useDelay: true);
	}

	/// <summary>
	/// Acts only when this form is not the foreground window. It makes two FlashWindow calls, with
	/// a 25 ms pause between them when useDelay is set; the pause blocks the calling thread.
	/// </summary>
	public void FlashWindow(bool useDelay)
	{
		if (User32.GetForegroundWindow() != Handle)
		{
			User32.FlashWindow(Handle, 1L);
			if (useDelay)
			{
				Thread.Sleep(25);
			}

			User32.FlashWindow(Handle, 1L);
		}
	}

	/// <summary>
	/// Runs on the UI thread, waiting on Invoke when called from another thread. The event is
	/// rebuilt with old state "Unknown", so a Connected update arriving here always starts the talk
	/// timer again in AddCall.
	/// </summary>
	public void UpdateCalls(NewCallEventArgsClass callState)
	{
		try
		{
			if (callState == null)
			{
				return;
			}
			if (InvokeRequired)
			{
				Invoke((Delegate)(MethodInvoker)delegate
				{
					UpdateCalls(callState);
				});
				return;
			}
			AddCall(new CallStateChangedEventArgsClass(callState.CallId, "Unknown", callState.CallState.ToString(), callState.CallerId, callState.CallerName, callState.CalledId, callState.CalledName, callState.CallOrigin.ToString(), callState.CallReason.ToString(), callState.CallFeatures, callState.Address, callState.CallCount));
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	public void tmrUpdateStatus_Tick(object sender, EventArgs e)
	{
		try
		{
			for (int i = 0; i < Calls.Length; i++)
			{
				if (Calls[i] == null)
				{
					continue;
				}
				if (DACompanySettings.Settings.IsTAPIServerMode && (!DACompanySettings.Settings.CanOverrideTAPI || (DACompanySettings.Settings.CanOverrideTAPI && !EIOBoardData.DASettings.OverrideProviderByUser)))
				{
					try
					{
						TAPIController.TAPIGetCallState(Calls[i].CallId);
					}
					catch (PException)
					{
						bool anyCleared = false;
						for (int j = 0; j < Calls.Length; j++)
						{
							if (Calls[j] != null)
							{
								Calls[j] = null;
								anyCleared = true;
							}
						}
						if (anyCleared)
						{
							if (EIOBoardData.DASettings.TAPILogEnabled && EIOBoardData.DASQLite != null)
							{
								EIOBoardData.DASQLite.InsertLogLine("Update call status failed", LogTAPIModes.ServerMode, LogTAPITypes.Error, "The active calls are stopped due to the connection loss.");
							}
							btnCall1.PerformClick();
						}
					}
				}
				else
				{
					NewCallEventArgsClass newCallEventArgsClass = EIOBoardData.TAPIGetCallState(Calls[i].CallId);
					if (newCallEventArgsClass != null && (Calls[i].CallState != newCallEventArgsClass.CallState || Calls[i].CallFeatures != newCallEventArgsClass.CallFeatures))
					{
						UpdateCalls(newCallEventArgsClass);
					}
				}
			}
		}
		catch (Exception ex)
		{
			AdvMessageBoxExt.Show(ex);
		}
	}

	/// <summary>
	/// KeyPreview lets the form see keys first. F1 opens help and Esc closes the form, which
	/// FormClosing turns into a hide. Alt+D, Alt+H and Alt+C switch tabs, and Alt+1 or Alt+2
	/// selects a line, but only when the target button is enabled and visible.
	/// </summary>
	private void Dialer_KeyUp(object sender, KeyEventArgs e)
	{
		try
		{
			if (e.Handled)
			{
				return;
			}
			if (e.KeyCode == Keys.F1)
			{
				EIOBoardData.OpenHelp("Introduction.htm");
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.Alt && e.KeyCode == Keys.D && btnDialer.Enabled && btnDialer.Visible)
			{
				btnDialer_Click(btnDialer, EventArgs.Empty);
				e.Handled = true;
			}
			else if (e.Alt && e.KeyCode == Keys.H && btnHistory.Enabled && btnHistory.Visible)
			{
				btnHistory_Click(btnHistory, EventArgs.Empty);
				e.Handled = true;
			}
			else if (e.Alt && e.KeyCode == Keys.C && btnContact.Enabled && btnContact.Visible)
			{
				btnContact_Click(btnContact, EventArgs.Empty);
				e.Handled = true;
			}
			else if (e.Alt && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) && btnCall1.Enabled && btnCall1.Visible)
			{
				btnCall1_Click(btnCall1, EventArgs.Empty);
				e.Handled = true;
			}
			else if (e.Alt && (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) && btnCall2.Enabled && btnCall2.Visible)
			{
				btnCall2_Click(btnCall2, EventArgs.Empty);
				e.Handled = true;
			}
		}
		catch (Exception ex)
		{
			Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
		}
	}

	/// <summary>
	/// Forwards every key to the dialer pad, so digits reach it whichever control has focus.
	/// </summary>
	private void Dialer_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			dialerUC.DialerUC_KeyDown(sender, e);
			_ = e.Handled;
		}
		catch (Exception ex)
		{
			Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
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

	/// <summary>
	/// The four panels share one location and size, and visibility picks which one shows.
	/// receivedUC is taller and is added last, which puts it at the back of the z-order. tmrIcon
	/// starts disabled until SetIcon enables it.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		btnContact = new System.Windows.Forms.Button();
		btnHistory = new System.Windows.Forms.Button();
		btnDialer = new System.Windows.Forms.Button();
		lblClock = new System.Windows.Forms.Label();
		tmrClock = new System.Windows.Forms.Timer(components);
		bgwTimeRecord = new System.ComponentModel.BackgroundWorker();
		lblState = new System.Windows.Forms.Label();
		btnCall1 = new System.Windows.Forms.Button();
		btnCall2 = new System.Windows.Forms.Button();
		tmrIcon = new System.Windows.Forms.Timer(components);
		lblName = new System.Windows.Forms.Label();
		lblTitle = new System.Windows.Forms.Label();
		tmrUpdateStatus = new System.Windows.Forms.Timer(components);
		callIcon = new CydeDor.Forms.Call.CallUC.LedBulbUC();
		dialerUC = new CydeDor.Forms.Call.CallUC.DialerUC();
		contactsUC = new CydeDor.Forms.Call.CallUC.ContactUC();
		historyUC = new CydeDor.Forms.Call.CallUC.CallHistoryUC();
		receivedUC = new CydeDor.Forms.Call.CallUC.ReceivedCallUC();
		SuspendLayout();
		btnContact.BackColor = System.Drawing.SystemColors.Control;
		btnContact.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		btnContact.Image = CydeDor.Properties.Resources.ContactInfo1;
		btnContact.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
		btnContact.Location = new System.Drawing.Point(152, 350);
		btnContact.Name = "btnContact";
		btnContact.Size = new System.Drawing.Size(68, 53);
		btnContact.TabIndex = 5;
		btnContact.Text = "Contacts";
		btnContact.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		btnContact.UseVisualStyleBackColor = false;
		btnContact.Click += new System.EventHandler(btnContact_Click);
		btnHistory.BackColor = System.Drawing.SystemColors.Control;
		btnHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		btnHistory.Image = CydeDor.Properties.Resources.History32;
		btnHistory.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
		btnHistory.Location = new System.Drawing.Point(87, 350);
		btnHistory.Name = "btnHistory";
		btnHistory.Size = new System.Drawing.Size(67, 53);
		btnHistory.TabIndex = 4;
		btnHistory.Text = "History";
		btnHistory.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		btnHistory.UseVisualStyleBackColor = false;
		btnHistory.Click += new System.EventHandler(btnHistory_Click);
		btnDialer.BackColor = System.Drawing.Color.DarkGray;
		btnDialer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		btnDialer.Image = CydeDor.Properties.Resources.Dialer32B;
		btnDialer.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
		btnDialer.Location = new System.Drawing.Point(19, 350);
		btnDialer.Name = "btnDialer";
		btnDialer.Size = new System.Drawing.Size(70, 53);
		btnDialer.TabIndex = 3;
		btnDialer.Text = "Dialer";
		btnDialer.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		btnDialer.UseVisualStyleBackColor = false;
		btnDialer.Click += new System.EventHandler(btnDialer_Click);
		lblClock.AutoSize = true;
		lblClock.Location = new System.Drawing.Point(183, 22);
		lblClock.Name = "lblClock";
		lblClock.Size = new System.Drawing.Size(47, 13);
		lblClock.TabIndex = 9;
		lblClock.Text = "5:55 PM";
		lblClock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		tmrClock.Enabled = true;
		tmrClock.Interval = 1000;
		tmrClock.Tick += new System.EventHandler(tmrClock_Tick);
		bgwTimeRecord.WorkerSupportsCancellation = true;
		bgwTimeRecord.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwTimeRecord_DoWork);
		bgwTimeRecord.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwTimeRecord_RunWorkerCompleted);
		lblState.AutoSize = true;
		lblState.Location = new System.Drawing.Point(36, 22);
		lblState.Name = "lblState";
		lblState.Size = new System.Drawing.Size(35, 13);
		lblState.TabIndex = 8;
		lblState.Text = "label1";
		btnCall1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		btnCall1.Font = new System.Drawing.Font("Tahoma", 8f);
		btnCall1.Location = new System.Drawing.Point(45, 326);
		btnCall1.Name = "btnCall1";
		btnCall1.Size = new System.Drawing.Size(71, 19);
		btnCall1.TabIndex = 1;
		btnCall1.Text = "Line 1";
		btnCall1.UseVisualStyleBackColor = true;
		btnCall1.Click += new System.EventHandler(btnCall1_Click);
		btnCall2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		btnCall2.Font = new System.Drawing.Font("Tahoma", 8f);
		btnCall2.Location = new System.Drawing.Point(122, 326);
		btnCall2.Name = "btnCall2";
		btnCall2.Size = new System.Drawing.Size(71, 19);
		btnCall2.TabIndex = 2;
		btnCall2.Text = "Line 2";
		btnCall2.UseVisualStyleBackColor = true;
		btnCall2.Click += new System.EventHandler(btnCall2_Click);
		tmrIcon.Interval = 500;
		tmrIcon.Tick += new System.EventHandler(tmrIcon_Tick);
		lblName.BackColor = System.Drawing.SystemColors.Control;
		lblName.Location = new System.Drawing.Point(16, 46);
		lblName.Name = "lblName";
		lblName.Size = new System.Drawing.Size(206, 28);
		lblName.TabIndex = 10;
		lblName.Text = "lblName";
		lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		lblTitle.Location = new System.Drawing.Point(5, 2);
		lblTitle.Name = "lblTitle";
		lblTitle.Size = new System.Drawing.Size(224, 13);
		lblTitle.TabIndex = 6;
		lblTitle.Text = "Server Mode";
		lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		tmrUpdateStatus.Enabled = true;
		tmrUpdateStatus.Interval = 15000;
		tmrUpdateStatus.Tick += new System.EventHandler(tmrUpdateStatus_Tick);
		callIcon.BackColor = System.Drawing.Color.Transparent;
		callIcon.Color = System.Drawing.Color.LawnGreen;
		callIcon.Location = new System.Drawing.Point(5, 13);
		callIcon.Name = "callIcon";
		callIcon.On = true;
		callIcon.Padding = new System.Windows.Forms.Padding(3);
		callIcon.Size = new System.Drawing.Size(25, 30);
		callIcon.TabIndex = 7;
		dialerUC.BackColor = System.Drawing.SystemColors.Control;
		dialerUC.Location = new System.Drawing.Point(12, 77);
		dialerUC.Name = "dialerUC";
		dialerUC.Size = new System.Drawing.Size(214, 246);
		dialerUC.State = CydeDor.Forms.Call.CallUC.ConnectionState.Disconnected;
		dialerUC.TabIndex = 0;
		contactsUC.Location = new System.Drawing.Point(12, 77);
		contactsUC.Name = "contactsUC";
		contactsUC.Size = new System.Drawing.Size(214, 246);
		contactsUC.TabIndex = 10;
		contactsUC.VisibleChanged += new System.EventHandler(contactsUC_VisibleChanged);
		historyUC.Location = new System.Drawing.Point(12, 77);
		historyUC.Name = "historyUC";
		historyUC.Size = new System.Drawing.Size(214, 246);
		historyUC.TabIndex = 11;
		receivedUC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		receivedUC.Location = new System.Drawing.Point(12, 77);
		receivedUC.Name = "receivedUC";
		receivedUC.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		receivedUC.Size = new System.Drawing.Size(214, 331);
		receivedUC.TabIndex = 12;
		receivedUC.Visible = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		base.ClientSize = new System.Drawing.Size(238, 417);
		base.Controls.Add(lblTitle);
		base.Controls.Add(lblName);
		base.Controls.Add(btnCall2);
		base.Controls.Add(btnCall1);
		base.Controls.Add(lblState);
		base.Controls.Add(lblClock);
		base.Controls.Add(btnContact);
		base.Controls.Add(btnHistory);
		base.Controls.Add(btnDialer);
		base.Controls.Add(callIcon);
		base.Controls.Add(dialerUC);
		base.Controls.Add(contactsUC);
		base.Controls.Add(historyUC);
		base.Controls.Add(receivedUC);
		base.DoubleBuffered = true;
		base.KeyPreview = true;
		base.MaximizeBox = false;
		base.Name = "Dialer";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		Text = "Dialer";
		base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Dialer_FormClosing);
		base.Load += new System.EventHandler(Dialer_Load);
		base.VisibleChanged += new System.EventHandler(Dialer_VisibleChanged);
		base.KeyDown += new System.Windows.Forms.KeyEventHandler(Dialer_KeyDown);
		base.KeyUp += new System.Windows.Forms.KeyEventHandler(Dialer_KeyUp);
		ResumeLayout(false);
		PerformLayout();
	}
}
