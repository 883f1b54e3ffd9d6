/*
 * Runs the logon and logout flow for the shared EIOBoardData session state, and wires up the
 * application when it starts. ThreadedLogonCore reads the thread* credential fields, picks one of
 * three logons (Windows, MSAL token, or name and password), sends the server check through
 * DABoard.LoginCheck_new, and leaves its outcome in threadDataSet and threadException. Each path
 * ends in SetSessionStatus, either directly or through LogOut/InternalLogOut, which turn a
 * LoggedOutMode into a session status. Init has to run first, because it creates DABoard and
 * ManagerThread, which almost every other method here uses. The traffic handlers add to the byte
 * counters under one lock per traffic kind and then forward the event.
 */
using System;
using System.Data;
using HelperLibrary;
using GlobalTAPI;
using CydeDor;
using CydeDor.DataAccess;
using CydeDor.BasicData;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using EioboardAppUtilityService;
using SQLiteLibrary;
using System.Threading;
using System.Diagnostics;
using Microsoft.Win32;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using System.Linq;

namespace CydeDor
{
  public static partial class EIOBoardData
  {
    #region Threaded Login
    /// <summary>
    /// Logon is this method, might take some time: do not run it in the Interface Thread.
    /// </summary>
    private static void ThreadedLogonCore()
    {
      // The outer try only traces what gets out of the inner handlers, including exceptions thrown
      // inside those catch blocks, so nothing is thrown out of this method.
      try
      {
        try
        {
          // The general catch below handles this exception: it logs out and shows the message in a
          // box.
          if (ebUpdateForm != null && ebUpdateForm.Visible)
          {
            throw new Exception("Please dismiss the update dialog first to be able to login.");
          }

          // The status is read before it is set to Connecting, because the choice below between
          // reusing the cached user and doing a full login depends on the earlier state.
          ApplicationSessionStatus prevSessionStatus = SessionStatus;
          ApplicationSessionReasons reason = ApplicationSessionReasons.Unknown;
          // The reason becomes ConnectionWasLost only when all of these hold: a session id is
          // present, it is above zero, and the previous status was ConnectionLost. For example,
          // SessionSys 17 with ConnectionLost gives ConnectionWasLost, while SessionSys 0 leaves
          // it Unknown.
          if (DABoard != null)
          {
            if (DABoard.SessionSys != null)
            {
              if (DABoard.SessionSys > 0)
              {
                if (prevSessionStatus == ApplicationSessionStatus.ConnectionLost)
                {
                  reason = ApplicationSessionReasons.ConnectionWasLost;
                }
              }
            }
          }

          SetSessionStatus(ApplicationSessionStatus.Connecting, reason);

          ManagerThread.StatusMessage = "Logging on ...";
          ManagerThread.StatusInfo.Change(null, "Logging on", "Please wait while connecting", null, null);
          // Handles pending window messages on the calling thread so the new status text can be
          // shown before the server call blocks.
          Application.DoEvents();

          //----------------------------------------------------------------------------------
          if (prevSessionStatus == ApplicationSessionStatus.ConnectionLost &&
            DABoard.CurrentUser != null && DABoard.CurrentUser.DataSet != null)
          {
            // After a lost connection with a user dataset still cached, only the current status is
            // reloaded and the cached dataset becomes the login result, so no credentials are
            // sent.
            DACurrentStatus.CurrentObject.Reload(DABoard);
            threadDataSet = DABoard.CurrentUser.DataSet;
          }
          else
          {
            // abort is set to true only on the token path, and is cleared again only when a token
            // with a unique id comes back.
            bool abort = false;

            if (threadWindowsAuthentication)
            {
              // Windows logon sends the signed-in user name and an empty password, so the
              // empty-credential check further down does not apply to it.
              threadUsername = SystemInformation.UserName;
              threadPassword = "";
            }
            else if (threadAADAuthentication)
            {
              // login with AAD
              abort = true;
              // Blocks this thread until LoginWithAAD finishes on the thread pool; a null result
              // or a missing UniqueId leaves abort set.
              var authResult = Task.Run(() => LoginWithAAD()).Result;
              if (authResult != null && authResult.UniqueId != null)
              {
                abort = false;
                // The MSAL account user name and the result's UniqueId are sent as the user name
                // and password.
                threadUsername = authResult.Account.Username;
                threadPassword = authResult.UniqueId;
              }
            }
            else if (String.IsNullOrEmpty(threadUsername) || String.IsNullOrEmpty(threadPassword))
            {
              // The general catch handles this exception: it logs out and shows the message.
              throw new NonEmailedException("User Name or Password can not be empty.");
            }

            if (!abort)
            {
              // V10.3.15 we need to get all the ipv4 addressed seprated with a ';' not just one
              string ipv4address = DABoard.GetMachineIPs();

              // The server receives named Items; the token user name lookup below has to run
              // before UserName is added, so that the resolved name is the one sent.
              ArrayList<Item> K = new ArrayList<Item>();
              K.Add(new Item("IPv4Address", ipv4address));
              K.Add(new Item("V10_3OrGreater", true)); //this indicates the client has V10.3 or greater so that the sever can disable cipherauth0 if server is not doing AD/LDAP, heh
              if (threadAADAuthentication)
              {
                K.Add(new Item("AzureAdLogin", threadAADAuthentication));

                // V22.01 - we need to use the email address in case the user id has different username than email address.
                string userNameFromAAD = DABoard.GetAzureAdUsername(threadPassword);
                // An empty or whitespace lookup result keeps the MSAL account user name.
                if (!string.IsNullOrWhiteSpace(userNameFromAAD))
                {
                  threadUsername = userNameFromAAD;
                }
              }
              K.Add(new Item("UserName", threadUsername));
              K.Add(new Item("Password", threadPassword));
              K.Add(new Item("WindowsAuthentication", threadWindowsAuthentication));
              K.Add(new Item("InterfaceSys", Actions.InterfaceSys));
              // The first row of the first table in the returned dataset has a Success column, and
              // the check below uses it.
              threadDataSet = DABoard.LoginCheck_new(K);
            }
            else
            {
              // A token logon that was aborted leaves a null dataset, so the failure branch below
              // runs without any exception being thrown.
              threadDataSet = null;
            }
          }
          //----------------------------------------------------------------------------------
          if (threadDataSet != null && threadDataSet.Tables.Count > 0 &&
            Convert.ToBoolean(threadDataSet.Tables[0].Rows[0]["Success"]))
          {
            // If the status has meanwhile moved to one that does not allow LoggedIn, a
            // CanceledException is thrown and handled by its own catch below.
            if (!ValidateSessionStateBeforeChanging(SessionStatus, ApplicationSessionStatus.LoggedIn))
            {
              throw new CanceledException(string.Format("Login is canceled because the session status is '{0}'",
                SessionStatus));
            }

            ManagerThread.StatusMessage = "Online";

            // For a token logon, the resolved user name is written back into the settings.
            if (threadAADAuthentication)
            {
              // V22.01 - we need to use the email address in case the user id has different username than email address.
              DASettings.UserName = threadUsername;
            }

            SetSessionStatus(ApplicationSessionStatus.LoggedIn, reason);
          }
          else
          {
            // LogOut runs synchronously here, so by the time the status text changes the session
            // has already gone through Disconnecting to None.
            LogOut(LoggedOutMode.None);
            ManagerThread.StatusMessage = "Offline";
            ManagerThread.StatusInfo.Change(null, "Log on Failed", null, null);
          }

          // threadException holds the result of this run: null here, or a wrapped exception set by
          // each catch below.
          threadException = null;
        }
        catch (ExpiredException ex)
        {
          // The exception is wrapped again with the original as its inner exception, then logout
          // runs and the status shows "Expired".
          threadException = new ExpiredException(ex.Message, ex);
          LogOut(LoggedOutMode.None);
          ManagerThread.StatusInfo.Change(null, "Expired", ex.Message, null, null);
        }
        catch (CanceledException ex)
        {
          LogOut(LoggedOutMode.None);
          ManagerThread.StatusInfo.Change(null, ex.Message, ex.Message, null, null);

          // The cancel message is used for both the title and the detail of the status text.
          threadException = new CanceledException(ex.Message, ex);
        }
        catch (Exception ex)
        {
          // The full recursive text, inner exceptions included, is used for the string matching
          // below, because the server's wording can sit in an inner exception.
          string message = AdvMessageBox.PrintExceptionRec(ex);
          if (ex is NullReferenceException)
          {
            // A NullReferenceException is shown only as a general "Log on Failed" message.
            threadException = new PException("Log on Failed", ex);
          }
          else if (ex.Message.Contains("Error contacting server") &&
            message.IndexOf("Invalid Username or Password", StringComparison.CurrentCultureIgnoreCase) >= 0)
          {
            // Applies only when the top message says "Error contacting server" and the full text
            // contains the invalid-credential wording; the result is a short credential error.
            threadException = new PException("Invalid User Name or Password.", ex);
          }
          else
          {
            threadException = new PException(ex.Message, ex);
          }

          // Credential errors and InvalidProgramException log out to None and show a box.
          // Connection-lost errors log out in ConnectionLost mode without a box. Every other error
          // also logs out to None and shows a box.
          if (message.IndexOf("Windows Authentication is not available for Cloud Customers", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
            message.IndexOf("Invalid User Name or Password.", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
            message.IndexOf("Invalid Username or Password", StringComparison.CurrentCultureIgnoreCase) >= 0 ||
            ex is InvalidProgramException)
          {
            LogOut(LoggedOutMode.None);
            AdvMessageBoxExt.Show(threadException);
          }
          else if (DABoard.IsConnectionLostException(ex))
          {
            LogOut(LoggedOutMode.ConnectionLost);
          }
          else
          {
            LogOut(LoggedOutMode.None);
            AdvMessageBoxExt.Show(threadException);
          }

          // The status text is chosen by its own connection-lost check, separate from the logout
          // choice above.
          if (DABoard.IsConnectionLostException(ex))
          {
            ManagerThread.StatusInfo.Change(null, "Connection Lost", ex.Message, null, null);
          }
          else
          {
            ManagerThread.StatusInfo.Change(null, "Log on Failed", ex.Message, null, null);
          }
        }
      }
      catch (Exception ex)
      {
        // Only traced; this is the final handler for the worker.
        Trace.WriteLine("[Unhandled Exception]: " + AdvMessageBox.PrintExceptionRec(ex));
      }
    }

    #endregion

    /// <summary>
    /// Handles DABoard.ConnectionLost. Logout is queued on the thread pool so this handler returns
    /// right away, and it runs only if the current status allows moving to ConnectionLost.
    /// </summary>
    private static void daBoard_ConnectionLost(object sender, HelperLibrary.EventArgs<Exception> e)
    {
      Trace.WriteLine(string.Format("[ConnectionLost]: Exception: {0}",
        AdvMessageBox.PrintExceptionRec(e.Tag)));

      if (ValidateSessionStateBeforeChanging(SessionStatus, ApplicationSessionStatus.ConnectionLost))
      {
        LogOut(LoggedOutMode.ConnectionLost, true);
      }
    }

    /// <summary>
    /// Synchronous form of LogOut.
    /// </summary>
    public static void LogOut(LoggedOutMode mode)
    {
      LogOut(mode, false);
    }

    /// <summary>
    /// With async set, InternalLogOut runs later on the thread pool; it catches its own errors, so
    /// the catch here covers only queuing it or the synchronous call.
    /// </summary>
    public static void LogOut(LoggedOutMode mode, bool async)
    {
      try
      {
        if (async)
        {
          ThreadPool.QueueUserWorkItem(new WaitCallback(InternalLogOut), mode);
        }
        else
        {
          InternalLogOut(mode);
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Error");
      }
    }

    /// <summary>
    /// state is a boxed LoggedOutMode. None becomes Disconnecting (when allowed) and then None;
    /// User becomes Disconnecting; ConnectionLost becomes ConnectionLost; any other value becomes
    /// Disconnecting.
    /// </summary>
    private static void InternalLogOut(object state)
    {
      try
      {
        switch ((LoggedOutMode)state)
        {
          case LoggedOutMode.None:
            // For None, Disconnecting is skipped when validation refuses it, but the move to None
            // below is made without any check.
            if (ValidateSessionStateBeforeChanging(SessionStatus, ApplicationSessionStatus.Disconnecting))
            {
              SetSessionStatus(ApplicationSessionStatus.Disconnecting, ApplicationSessionReasons.Unknown);
            }

            SetSessionStatus(ApplicationSessionStatus.None, ApplicationSessionReasons.Unknown);
            break;
          case LoggedOutMode.User:
            SetSessionStatus(ApplicationSessionStatus.Disconnecting, ApplicationSessionReasons.Unknown);
            break;
          case LoggedOutMode.ConnectionLost:
            SetSessionStatus(ApplicationSessionStatus.ConnectionLost, ApplicationSessionReasons.Unknown);
            break;
          default:
            SetSessionStatus(ApplicationSessionStatus.Disconnecting, ApplicationSessionReasons.Unknown);
            break;
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Error");
      }
    }

    /// <summary>
    /// Gets a token through MSAL for the first cached account. It tries silently first; if MSAL
    /// reports that user interaction is needed, it opens the system browser with an account picker.
    /// Any other failure, and any MsalException from that retry, leaves the result null.
    /// </summary>
    public static async Task<AuthenticationResult> LoginWithAAD(bool silent = true)
    {
      AuthenticationResult authResult = null;
      var accounts = await AzureAdPublicClientApp.GetAccountsAsync();
      // firstAccount is null when the cache holds no account.
      IAccount firstAccount = accounts.FirstOrDefault();

      // Only the user.read scope is requested.
      string[] scopes = { "user.read" };

      try
      {
        if (silent)
        {
          authResult = await AzureAdPublicClientApp.AcquireTokenSilent(scopes, firstAccount).ExecuteAsync();
        }
        else
        {
          // With silent false, it goes straight to the interactive flow without an account hint,
          // using the system browser rather than an embedded view.
          authResult = await AzureAdPublicClientApp.AcquireTokenInteractive(scopes)
              .WithUseEmbeddedWebView(false).WithSystemWebViewOptions(AzureAdHttpClientFactory.Browser).ExecuteAsync();
        }
      }
      catch (MsalUiRequiredException)
      {
        try
        {
          // The retry passes the first cached account as a hint and still makes the user pick an
          // account.
          authResult = await AzureAdPublicClientApp.AcquireTokenInteractive(scopes)
              .WithAccount(accounts.FirstOrDefault())
              .WithPrompt(Prompt.SelectAccount)
              .WithUseEmbeddedWebView(false).WithSystemWebViewOptions(AzureAdHttpClientFactory.Browser)
              .ExecuteAsync();
        }
        catch (MsalException)
        {

        }
      }
      catch (Exception)
      {

      }

      return authResult;
    }

    /// <summary>
    /// Returns the first cached MSAL account, or null when none is cached.
    /// </summary>
    public static async Task<IAccount> GetCurrentAccountAAD()
    {
      var accounts = await AzureAdPublicClientApp.GetAccountsAsync();
      return accounts.FirstOrDefault();
    }

    // Log the current user out.
    public static async Task LogoutWithAAD()
    {
      // Removes only the first cached account; with no accounts it does nothing. An MsalException
      // is thrown again as a plain Exception with a prefix.
      var accounts = await AzureAdPublicClientApp.GetAccountsAsync();

      if (accounts.Any())
      {
        try
        {
          await AzureAdPublicClientApp.RemoveAsync(accounts.FirstOrDefault());
        }
        catch (MsalException ex)
        {
          throw new Exception("Error signing-out user: " + ex.Message);
        }
      }
    }

    #region Interface Properties

    public static EioboardAppUtilityService.AppUtilityServiceHostManager AppUtilityServiceHostManager { get; private set; }

    ///<summary>
    ///Occurs when the system power mode changes. 
    ///</summary>
    public static event Microsoft.Win32.PowerModeChangedEventHandler PowerModeChanged;

    ///<summary>
    ///Occurs when the users pictures are loaded. 
    ///</summary>
    public static event EventHandler UsersPicturesLoaded;

    ///<summary>
    ///Occurs when the users notes are changed by Outlook. 
    ///</summary>
    public static event EventHandler NotesChanged;

    ///<summary>
    ///Occurs when the network traffic counters change. 
    ///</summary>
    public static event EventHandler<TrafficEventArgs> TrafficChanged;


    /// <summary>
    /// Total added up by DASytariaWS_TrafficSQLChanged; the getter reads it without taking
    /// sqlTrafficLck.
    /// </summary>
    public static long SQLBytesSent
    {
      get { return sqlBytesSent; }
    }

    public static long SQLBytesReceived
    {
      get { return sqlBytesReceived; }
    }

    public static long ChatBytesSent
    {
      get { return chatBytesSent; }
    }

    public static long ChatBytesReceived
    {
      get { return chatBytesReceived; }
    }

    public static long PicBytesSent
    {
      get { return picBytesSent; }
    }

    public static long PicBytesReceived
    {
      get { return picBytesReceived; }
    }

    /// <summary>
    /// The event is raised only while logged in and only when there are subscribers, with a null
    /// sender.
    /// </summary>
    public static void InvokeNotesChanged()
    {
      if (IsLoggedIn())
      {
        if (NotesChanged != null)
        {
          NotesChanged(null, EventArgs.Empty);
        }
      }
    }

    #endregion


    public static bool FirstLogin
    {
      get { return firstLogin; }
      set { firstLogin = value; }
    }

    public static TextLogWriterTraceListener TraceListener
    {
      get { return traceListener; }
    }

    /// <summary>
    /// The setter is private; a trace line is written only when it is set to true.
    /// </summary>
    public static bool IsClosing
    {
      get { return isClosing; }
      private set
      {
        isClosing = value;
        if (isClosing)
        {
          Trace.WriteLine("[IsClosing = true]");
        }
      }
    }

    /// <summary>
    /// When auto login is on, logs out synchronously in ConnectionLost mode, so the status ends as
    /// ConnectionLost rather than None, and clears the status text.
    /// </summary>
    private static void CheckAutoLogin(object sender, EventArgs e)
    {
      if (DASettings.AutoLogin)
      {
        LogOut(LoggedOutMode.ConnectionLost);
        ManagerThread.StatusInfo.Change(default(int?), string.Empty, null, null);
        ManagerThread.StatusMessage = string.Empty;
      }
    }

    /// <summary>
    /// The activity event is queued on ManagerThread, and the Safe handler does the work there.
    /// </summary>
    private static void PromptToChangeStatusActivity_ActivityChanged(object sender, EventArgs<ActivityMode> e)
    {
      ManagerThread.EnqueueEvent(new EventHandler(PromptToChangeStatusActivity_ActivityChangedSafe), e);
    }

    /// <summary>
    /// The queued EventArgs is cast back to the activity arguments it was queued with.
    /// </summary>
    private static void PromptToChangeStatusActivity_ActivityChangedSafe(object sender, EventArgs ea)
    {
      EventArgs<ActivityMode> e = (EventArgs<ActivityMode>)ea;
      try
      {
        // Prompts only when activity has become Active, the user is logged in, the setting is on,
        // a session exists and no prompt is already open.
        if (e.Tag == ActivityMode.Active && IsLoggedIn() &&
            DASettings.PromptToChangeStatusWhenReturningFromIdle && DABoard.Session != null && !isReturnFromIdleStatusDone)
        {
          Trace.WriteLine("[PromptToChangeStatusActivity]: Activity = " + e.Tag.ToString());
          // A completed suspend, lock or idle status change cancels the prompt; the order of these
          // checks only decides which trace line is written.
          if (isSuspendedStatusDone)
          {
            Trace.WriteLine("[DefaultStatus]: Prompt to change Status on RETURNING from Idle is canceled, because Suspend Status was done");
            return;
          }
          if (isLockStatusDone)
          {
            Trace.WriteLine("[DefaultStatus]: Prompt to change Status on RETURNING from Idle is canceled, because Lock Status was done");
            return;
          }
          if (isIdleStatusDone)
          {
            Trace.WriteLine("[DefaultStatus]: Prompt to change Status on RETURNING from Idle is canceled, because Idle Status was done");
            return;
          }
          if (!DABoard.IsChangingStatusAllowed)
          {
            Trace.WriteLine("[DefaultStatus]: Prompt to change Status on RETURNING from Idle is canceled, because only allow status updates from Kiosk");
            return;
          }
          // The flag is set before the modal box and cleared in finally. A second activity event
          // while the box is open is skipped, and the next return from idle can prompt again.
          isReturnFromIdleStatusDone = true;
          try
          {
            Trace.WriteLine(string.Format("[DefaultStatus]: Welcome back - do you want to adjust your status (Currently set to {0})?",
              ManagerThread.StatusInfo.Status));
            if (DialogResult.Yes == MessageBox.Show(string.Format("Welcome back - do you want to adjust your status (Currently set to {0})?",
              ManagerThread.StatusInfo.Status),
              "Welcome Back",
              MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
              Trace.WriteLine(string.Format("[DefaultStatus]: Welcome back - do you want to adjust your status (Currently set to {0})? Yes.",
                ManagerThread.StatusInfo.Status));
              OpenMyStatus();
            }
            else
            {
              Trace.WriteLine(string.Format("[DefaultStatus]: Welcome back - do you want to adjust your status (Currently set to {0})? No.",
                ManagerThread.StatusInfo.Status));
            }
          }
          finally
          {
            isReturnFromIdleStatusDone = false;
          }
        }
      }
      catch (Exception exp)
      {
        AdvMessageBoxExt.Show(new Exception("Error when loading or saving data.  Click 'Details' for more information.", exp), "Workplace Error");
      }
    }

    /// <summary>
    /// The bytes are added under the SQL lock, then the same arguments are passed on to
    /// TrafficChanged outside the lock; exceptions from subscribers are only traced.
    /// </summary>
    static void DASytariaWS_TrafficSQLChanged(object sender, TrafficEventArgs e)
    {
      try
      {
        lock (sqlTrafficLck)
        {
          sqlBytesSent += e.BytesSent;
          sqlBytesReceived += e.BytesReceived;
        }

        if (TrafficChanged != null)
        {
          TrafficChanged(sender, e);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
      }
    }

    /// <summary>
    /// Same pattern as the SQL handler, using the picture counters and picTrafficLck.
    /// </summary>
    static void DASytariaWS_TrafficPictureChanged(object sender, TrafficEventArgs e)
    {
      try
      {
        lock (picTrafficLck)
        {
          picBytesSent += e.BytesSent;
          picBytesReceived += e.BytesReceived;
        }

        if (TrafficChanged != null)
        {
          TrafficChanged(sender, e);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
      }
    }

    /// <summary>
    /// Same pattern, using the chat counters and chatTrafficLck.
    /// </summary>
    static void ChatClass_TrafficChatChanged(object sender, TrafficEventArgs e)
    {
      try
      {
        lock (chatTrafficLck)
        {
          chatBytesSent += e.BytesSent;
          chatBytesReceived += e.BytesReceived;
        }

        if (TrafficChanged != null)
        {
          TrafficChanged(sender, e);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
      }
    }

    /// <summary>
    /// Cancels an error-icon message box whenever its Count is above zero; other boxes are shown as
    /// usual.
    /// </summary>
    static void AdvMessageBox_BeforeShow(object sender, AdvMessageBoxEventArgs e)
    {
      try
      {
        if (e.Count > 0 && e.Icontype == AdvMessageBoxIcon.Error)
        {
          e.Cancel = true;
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(AdvMessageBox.PrintExceptionRec(ex));
      }
    }

    /// <summary>
    /// The Type argument is ignored; pictures are reloaded on the thread pool only while logged in
    /// and not closing.
    /// </summary>
    static void DAUser_DataChanged(Type type)
    {
      if (IsLoggedIn() && !IsClosing)
      {
        ThreadPool.QueueUserWorkItem(new WaitCallback(LoadUsersPictures));
      }
    }
    
    #region Interface Methods
    public static TAPI GetTAPIObject
    {
      get { return tapiObj; }
    }
    #endregion

    #region Security

    public static bool IsMultiUserStateChangedAllowed
    {
      get
      {
        return isMultiUserStateChangedAllowed;
      }
      set
      {
        isMultiUserStateChangedAllowed = value;
      }
    }

    public static event EventHandler SecurityGroupsChanged;
    /// <summary>
    /// Raises the event with the caller's sender; nothing happens when there are no subscribers.
    /// </summary>
    public static void RaiseSecurityGroupsChanged(object sender)
    {
      if (SecurityGroupsChanged != null)
      {
        SecurityGroupsChanged(sender, EventArgs.Empty);
      }
    }

    #endregion

    /// <summary>
    /// Hooks up the global exception, exit and data-change handlers (any failure there is ignored),
    /// then settings, DABoard and its events, the trace listener and DABoard.Init. Errors in that
    /// part are shown in a box, and setup still continues with ManagerThread.
    /// </summary>
    public static void Init(int InterfaceSys)
    {
      try
      {
        try
        {
          #region CSWinApp Replacement

          Application.SetUnhandledExceptionMode(UnhandledExceptionMode.Automatic);
          Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

          AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
          AppDomain.CurrentDomain.DomainUnload += new EventHandler(CurrentDomain_DomainUnload);
          AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
          Application.ApplicationExit += new EventHandler(Application_ApplicationExit);


          AdvMessageBox.BeforeShow += new EventHandler<AdvMessageBoxEventArgs>(AdvMessageBox_BeforeShow);
          DAStatus.CurrentObject.DataChanged += new DelegateBDChanged(DAStatus_DataChanged);
          DACompanySettings.CurrentObject.DataChanged += new DelegateBDChanged(DACompanySettings_DataChanged);
          DAUser.CurrentObject.DataChanged += new DelegateBDChanged(DAUser_DataChanged);
          DASytariaWS.TrafficSQLChanged += new EventHandler<TrafficEventArgs>(DASytariaWS_TrafficSQLChanged);
          DASytariaWS.TrafficPictureChanged += new EventHandler<TrafficEventArgs>(DASytariaWS_TrafficPictureChanged);
          ChatClass.TrafficChatChanged += new EventHandler<TrafficEventArgs>(ChatClass_TrafficChatChanged);

          #endregion
        }
        catch (Exception) { }
        //----------------
        SettingsManager.Init(Actions.RootResgitryKey, Actions.RootMachineResgitryKey);
        // The same DABoard instance is shared with SettingsManager and BDBoard, so it has to exist
        // before the event hookups and DABoard.Init below.
        DABoard = new DABoard(DASettings, InterfaceSys);
        SettingsManager.DABoard = DABoard;
        BDBoard.DaBoard = DABoard; //used in Journal.GetStatusByID...

        DABoard.AfterLogin += new EventHandler(DABoard_AfterLogin);
        daBoard.ConnectionLost += new EventHandler<HelperLibrary.EventArgs<Exception>>(daBoard_ConnectionLost);
        DABoard.BeforeLogout += new EventHandler(DABoard_BeforeLogout);
        DABoard.Expired += new EventHandler<HelperLibrary.EventArgs<CydeDor.Items.LoginCheckItem, string>>(DABoard_Expired);
        CydeDor.DataAccess.DACurrentStatus.CurrentUserStatusChanged += new EventHandler(DACurrentStatus_CurrentUserStatusChanged);

        #region Trace Listener       

        try
        {
          traceListener = new TextLogWriterTraceListener(GlobalLibrary.Global.AppDataPath + "\\EBSession.log",
           System.Diagnostics.Process.GetCurrentProcess().ProcessName);
          traceListener.TraceOutputOptions = TraceOptions.DateTime | TraceOptions.ThreadId | TraceOptions.Callstack;
          // A maximum log file size of 10485760 bytes, which is 10 × 1024 × 1024.
          traceListener.MaxFileSize = 10485760L;
          traceListener.PiecesCount = 4L;
          traceListener.Enabled = DASettings.EnableLog;
          traceListener.IsAttachedToTraceListeners = true;
          // AutoFlush writes every Trace call to the listener straight away.
          Trace.AutoFlush = true;
        }
        catch (Exception ex)
        {
          AdvMessageBoxExt.Show(ex, "Workplace Warning", AdvMessageBoxIcon.Warning);
        }

        #endregion
        DABoard.Init();        
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Error");
      }

      // ManagerThread is created outside the try block, so it exists even when the setup above
      // failed partway.
      ManagerThread = new ManagerThread();
      ManagerThread.GridChanged += new EventHandler(ManagerThread_GridChanged);
      ManagerThread.RefreshGridOfflineChanged += new EventHandler(ManagerThread_RefreshGridOfflineChanged);
      ManagerThread.GridTimerChanged += new EventHandler(ManagerThread_GridTimerChanged);
      ManagerThread.MessagedChanged += new EventHandler(ManagerThread_MessagedChanged);
      ManagerThread.StatusChanged += new EventHandler(ManagerThread_StatusChanged);
      ManagerThread.ProgressChanged += new EventHandler(ManagerThread_ProgressChanged);
      ManagerThread.AutomaticSyncronizationChanged += new EventHandler(ManagerThread_AutomaticSyncronizationChanged);
      ManagerThread.ChatStatusChanged += new EventHandler(ManagerThread_ChatStatusChanged);
      ManagerThread.SearchPaneVisibleChanged += new EventHandler(ManagerThread_SearchPaneVisibleChanged);
      ManagerThread.BoardPaneVisibleChanged += new EventHandler(ManagerThread_BoardPaneVisibleChanged);

      ManagerThread.MouseAndKbdActivity.ActivityChanged += new EventHandler<EventArgs<ActivityMode>>(idle_ActivityChanged);
      ManagerThread.PromptToChangeStatusActivity.ActivityChanged += new EventHandler<EventArgs<ActivityMode>>(PromptToChangeStatusActivity_ActivityChanged);

      SettingsManager.DACompanyUserSettingsChanged += new EventHandler(UserSettingsChanged);
      SettingsManager.UserSettingsSaved += new EventHandler(UserSettingsChanged);

      //Start Thread Manager
      ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate(object s, EventArgs e)
      {
        try
        {
          // Runs later from the ManagerThread timer; errors are only traced.
          DelayedInitializations();
        }
        catch (Exception ex)
        {
          Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
        }
      }, EventArgs.Empty);

      if (DASettings.AutoLogin)
      {
        // firstLogin is only ever set to true here, and only when auto login is enabled.
        firstLogin = true;
      }
    }

    /// <summary>
    /// Sets up error-report mail, writes version and DPI details to the log, and opens the app
    /// utility service host. Each step has its own try, so one failure does not stop the steps
    /// after it.
    /// </summary>
    private static void DelayedInitializations()
    {
      ReportError.From = "support@helpdesk.example";
      ReportError.To = "support@helpdesk.example";
      ReportError.Subject = "Workplace Help Desk Notification";
      ReportError.SmtpClient.Host = "mail.helpdesk.example";
      ReportError.SetCredential("helpdesk", "<password>", "helpdesk.example");
      try
      {
        Trace.WriteLine(string.Format("************** Set Working File '{0}' with max size= {1} **************",
          traceListener.FileName, traceListener.MaxFileSize));
        Trace.WriteLine(string.Format("[Version]: {0} Version: {1}", Actions.ApplicationName, DASettings.Version));

        if (ChatClass != null)
        {
          Trace.WriteLine("[Chat]: initialized");
        }
      }
      catch (Exception ex)
      {
        AdvMessageBoxExt.Show(ex, "Workplace Warning", AdvMessageBoxIcon.Warning);
      }

      try
      {
        float dpiX = 0;
        float dpiY = 0;
        // GetDPI fills both values through out parameters, and they are only traced.
        GetDPI(out dpiX, out dpiY);
        Trace.WriteLine(string.Format("[DPI]: X= {0}, Y= {1}", dpiX, dpiY));
      }
      catch (Exception ex)
      {
        Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
      }

      try
      {
        AppUtilityServiceHostManager = new AppUtilityServiceHostManager();
        // The host name depends on whether the application type is Board.
        AppUtilityServiceHostManager.HostName = (Actions.ApplicationType == EIOBoardApplicationType.Board) ? "Application" : "OutlookAddin";
        AppUtilityServiceHostManager.ActivateAppReceived +=new EventHandler<ActivateAppEventArgs>(AppUtilityServiceHostManager_ActivateAppReceived);
        AppUtilityServiceHostManager.Open();
      }
      catch (Exception ex)
      {
        Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
      }
    }

    /// <summary>
    /// Only the AppId "desktop", compared without regard to case, opens the main form and asks for
    /// a grid refresh, queued on ManagerThread; any other id is only traced.
    /// </summary>
    private static void AppUtilityServiceHostManager_ActivateAppReceived(object sender, ActivateAppEventArgs e)
    {
      try
      {
        Trace.WriteLine("[AppUtilityServiceHostManager]: ActivateAppReceived AppId: " + e.AppId);

        if (string.Equals(e.AppId, "desktop", StringComparison.InvariantCultureIgnoreCase))
        {
          ManagerThread.EnqueueEventUsingTimer((EventHandler)delegate(object s, EventArgs ev)
          {
            OpenMainForm(true);
            ManagerThread.AddItemChanged(ThreadManagerItemChanged.Grid);
          }, EventArgs.Empty);
        }
      }
      catch (Exception ex)
      {
        Trace.WriteLine(HelperLibrary.ExceptionEx.ToStringRecursive(ex));
      }
    }

    /// <summary>
    /// The expiry event is queued on ManagerThread; OnExpire takes Data and Tag out of it and
    /// passes them to OpenOrgLicense.
    /// </summary>
    private static void DABoard_Expired(object sender, HelperLibrary.EventArgs<CydeDor.Items.LoginCheckItem, string> e)
    {
      ManagerThread.EnqueueEvent(new EventHandler(OnExpire), e);
    }

    private static void OnExpire(object sender, EventArgs e)
    {
      HelperLibrary.EventArgs<CydeDor.Items.LoginCheckItem, string> el =
        (HelperLibrary.EventArgs<CydeDor.Items.LoginCheckItem, string>)e;
      OpenOrgLicense(el.Data, el.Tag);
    } 
  }
}
