using System;
using System.Drawing;
using System.Windows.Forms;

namespace GlobalLibrary
{
	/// <summary>
	/// Holds shared constants and culture-aware helpers for the board: stored procedure prefixes,
	/// user messages, help pages, colors and formats. The "Exec ..." strings end in a space so that
	/// arguments can be appended directly after them.
	/// </summary>
	public class Global
	{
		/// <summary>
		/// Default max log File size in Big Bytes.
		/// </summary>
		public const int DefaultMaxLogFileSize = 50 * 1024 * 1024;
		/// <summary>
		/// Default Max Log pieces count.
		/// </summary>
		public const int DefaultLogPiecesCount = 5;

		/// <summary>
		/// Product name.
		/// </summary>
		public const string ProductName = "EIOBoard";
		/// <summary>
		/// Manufacture name.
		/// </summary>
		public const string ManufacturerName = "Sytaria, LLC";
		/// <summary>
		/// Support link.
		/// </summary>
		public const string Support = "https://support.vendor.example/?eioboard";
		/// <summary>
		/// Email Server.
		/// </summary>
		public const string EmailServer = "mail.vendor.example";
		/// <summary>
		/// Manufacturer url.
		/// </summary>
		public const string ManufacturerUrl = "www.product.example";
		/// <summary>
		/// Online help link.
		/// </summary>
		public const string OnlineHelp = "https://support.vendor.example/?eioboard";
		/// <summary>
		/// Our contact us page.
		/// </summary>
		public const string ContactUs = "https://www.workplace.example/contact/";
		/// <summary>
		/// Support email address.
		/// </summary>
		public const string EmailSupport = "support@workplace.example";
		/// <summary>
		/// Outlook Add-in ProgId for our extra addin.
		/// </summary>
		public const string EBExtAddinProgId = "EIOBoard Outlook Addin Ext";
		/// <summary>
		/// Outlook Add-in ProgId for our core addin.
		/// </summary>
		public const string EBCoreAddinProgId = "EIOBoard Outlook Addin";
		/// <summary>
		/// Rounded rectangle radius
		/// </summary>
		public const int RoundedRectangleRadius = 15;
		/// <summary>
		/// Outlook version 2010
		/// </summary>
		public const int OutlookVersion2010 = 14;
		/// <summary>
		/// Outlook version 2007
		/// </summary>
		public const int OutlookVersion2007 = 12;
		/// <summary>
		/// Outlook version 2002/2003
		/// </summary>
		public const int OutlookVersion2002 = 10;
		/// <summary>
		/// Windows 2000 version
		/// </summary>
		public static string OSWin2000 = "5.0";
		/// <summary>
		/// Windows XP version
		/// </summary>
		public static string OSWinXP = "5.1";
		/// <summary>
		/// Windows 2003 version
		/// </summary>
		public static string OSWin2003 = "5.2";
		/// <summary>
		/// Windows Vista version
		/// </summary>
		public static string OSWinVista = "6.0";
		/// <summary>
		/// Windows 7 version
		/// </summary>
		public static string OSWin7 = "7.0";
		/// <summary>
		/// dictionary file.
		/// </summary>
		public static string DictionaryFileNameEnUS = "american.xlg";
		/// <summary>
		/// dictionary grammar file.
		/// </summary>
		public static string DictionaryGrammerFileNameEn = "english.aff";
		/// <summary>
		/// Custome dictionary file.
		/// </summary>
		public static string DictionaryCustomFileName = "CustomEnglish.dic";
		/// <summary>
		/// English Alphabet file.
		/// </summary>
		public static string DictionaryEnglishAlphabet = "EnglishAlphabet.txt";
		/// <summary>
		/// Right check mark sign.
		/// </summary>
		public const string RightSign = "\u221A ";
		/// <summary>
		/// Spaces string.
		/// </summary>
		public const string EmptySign = "    ";
		/// <summary>
		/// Board view standard.
		/// </summary>
		public const int BoardViewStandard = 0;
		/// <summary>
		/// Board view mini.
		/// </summary>
		public const int BoardViewMini = 1;
		/// <summary>
		/// Board view customer.
		/// </summary>
		public const int BoardViewCustomer = 2;
		/// <summary>
		/// Board view resources.
		/// </summary>
		public const int BoardViewResources = 3;
		/// <summary>
		/// Board view guests.
		/// </summary>
		public const int BoardViewGuests = 4;
		/// <summary>
		/// Board view work lists.
		/// </summary>
		public const int BoardViewWorkLists = 5;
		/// <summary>
		/// Board view standard name.
		/// </summary>
		public const string BoardViewStandardName = "Standard";
		/// <summary>
		/// Board view mini name.
		/// </summary>
		public const string BoardViewMiniName = "Mini";
		/// <summary>
		/// Board view customer name.
		/// </summary>
		public const string BoardViewCustomerName = "Customers";
		/// <summary>
		/// Board view resources name.
		/// </summary>
		public const string BoardViewResourcesName = "Resources";
		/// <summary>
		/// Board view guests name.
		/// </summary>
		public const string BoardViewGuestsName = "Guests";
		/// <summary>
		/// Board view work lists name.
		/// </summary>
		public const string BoardViewWorkListsName = "Work List";
		/// <summary>
		/// Application bar name.
		/// </summary>
		public const string BarName = "EIOBoard";
		/// <summary>
		/// Application bar My status.
		/// </summary>
		public const string BarStatus = "My Status";
		/// <summary>
		/// Application bar refresh.
		/// </summary>
		public const string BarRefresh = "Refresh";
		/// <summary>
		/// Application bar sync.
		/// </summary>
		public const string BarSync = "Synchronize";
		/// <summary>
		/// Application bar contact sync.
		/// </summary>
		public const string BarContacts = "Contacts Sync";
		/// <summary>
		/// Application bar calendar sync.
		/// </summary>
		public const string BarCalendar = "Calendar Sync";
		/// <summary>
		/// Application bar show.
		/// </summary>
		public const string BarShow = "Search";
		/// <summary>
		/// Application bar Search.
		/// </summary>
		public const string BarSearch = "Search";
		/// <summary>
		/// Application bar Filters.
		/// </summary>
		public const string BarFilters = "Filters";
		/// <summary>
		/// Application bar View.
		/// </summary>
		public const string BarView = "View";
		/// <summary>
		/// Application bar Settings.
		/// </summary>
		public const string BarSettings = "Settings";
		/// <summary>
		/// Application bar Web.
		/// </summary>
		public const string BarWeb = "EIOBoard Web";
		/// <summary>
		/// Application bar App.
		/// </summary>
		public const string BarApp = "EIOBoard App";
		/// <summary>
		/// Application bar About.
		/// </summary>
		public const string BarAbout = "About EIOBoard Outlook Add-in";
		/// <summary>
		/// Application bar Log on.
		/// </summary>
		public const string BarLogOn = "Log on";
		/// <summary>
		/// Application bar More.
		/// </summary>
		public const string BarMore = "More";
		/// <summary>
		/// Application bar Help Desk.
		/// </summary>
		public const string BarSupport = "Help Desk";
		/// <summary>
		/// Application bar Online Help.
		/// </summary>
		public const string BarOnlineHelp = "Online Help";
		/// <summary>
		/// Application bar Change Status.
		/// </summary>
		public const string BarChangeStatus = "Change Status";
		/// <summary>
		/// Application bar Group Status.
		/// </summary>
		public const string BarChangeMultipleUserStatus = "Group Status";
		/// <summary>
		/// Application bar Log off.
		/// </summary>
		public const string BarLogOff = "Log off";
		/// <summary>
		/// Application bar Chat.
		/// </summary>
		public const string BarChat = "Chat";
		/// <summary>
		/// Application bar Text Message.
		/// </summary>
		public const string BarSendInstantMsg = "Text Message";
		/// <summary>
		/// Application bar Help
		/// </summary>
		public const string BarHelp = "Help";
		/// <summary>
		/// Application bar timesheets
		/// </summary>
		public const string BarTimeCard = "Timesheets";
		/// <summary>
		/// Application bar my calendar
		/// </summary>
		public const string MyCalendar = "My Calendar";
		/// <summary>
		/// Application bar resource calendar
		/// </summary>
		public const string ResourceCalendar = "Resource Calendar";
		/// <summary>
		/// Application bar resource checkin/checkout.
		/// </summary>
		public const string ResourceScheduling = "Resources";
		/// <summary>
		/// Application bar send note.
		/// </summary>
		public const string SendNote = "Send Note";
		/// <summary>
		/// Application bar read notes.
		/// </summary>
		public const string ReadNote = "Read Notes";
		/// <summary>
		/// Application bar Reports.
		/// </summary>
		public const string BarReports = "Reports";
		/// <summary>
		/// Application bar Popup notification management.
		/// </summary>
		public const string BarPopupNotificationManagement = "Popup Settings";
		/// <summary>
		/// Application bar Admin.
		/// </summary>
		public const string BarAdmin = "Administrator";
		/// <summary>
		/// Application bar view log.
		/// </summary>
		public const string BarViewLog = "View Log";
		/// <summary>
		/// Lock timeout.
		/// </summary>
		public const int LockTimeout = 100;
		/// <summary>
		/// Big lock timeout.
		/// </summary>
		public const int BigLockTimeout = 2000;
		/// <summary>
		/// Previous status filter code.
		/// </summary>
		public const int PreviousStatus = -1;
		/// <summary>
		/// Current status filter code.
		/// </summary>
		public const int CurrentStatus = -2;
		/// <summary>
		/// My location filter code.
		/// </summary>
		public const int MyLocation = -2;
		/// <summary>
		/// My Calendar filter code.
		/// </summary>
		public const int MyPersonalCalendar = -1;
		/// <summary>
		/// All Group filter code.
		/// </summary>
		public const int AllGroup = -1;
		/// <summary>
		/// FriendsGroup filter code.
		/// </summary>
		public const int MyFriendsGroup = -2;
		/// <summary>
		/// All filter code.
		/// </summary>
		public const int AllItem = -1;
		/// <summary>
		/// None filter code.
		/// </summary>
		public const int NoneFilter = -1;
		/// <summary>
		/// Previous status filter code.
		/// </summary>
		public const string PreviousStatusStr = "[Previous Status]";
		/// <summary>
		/// Current status filter code.
		/// </summary>
		public const string CurrentStatusStr = "[Current Status]";
		/// <summary>
		/// My location filter code.
		/// </summary>
		public const string MyLocationStr = "<My Location>";
		/// <summary>
		/// My Calendar filter code.
		/// </summary>
		public const string MyPersonalCalendarStr = "<My Calendar>";
		/// <summary>
		/// All filter code.
		/// </summary>
		public const string AllGroupStr = "All";
		/// <summary>
		/// FriendsGroup filter code.
		/// </summary>
		public const string MyFriendsGroupStr = "My Friends";
		/// <summary>
		/// All item filter code.
		/// </summary>
		public const string AllItemStr = "<All>";
		/// <summary>
		/// None filter code.
		/// </summary>
		public const string NoneFilterStr = "<None>";
		/// <summary>
		/// Status in-only
		/// </summary>
		public const int StatusTypeIn = 1;
		/// <summary>
		/// Status out-only
		/// </summary>
		public const int StatusTypeOut = 2;
		/// <summary>
		/// Unavailable
		/// </summary>
		public const int StatusTypeUnavailable = 3;
		/// <summary>
		/// Button type Minute.
		/// </summary>
		public const int ButtonTypeMinute = 1;
		/// <summary>
		/// Button type Hours.
		/// </summary>
		public const int ButtonTypeHour = 2;
		/// <summary>
		/// Button type Days.
		/// </summary>
		public const int ButtonTypeDay = 3;
		/// <summary>
		/// Button type Minutes Name.
		/// </summary>
		public const string ButtonTypeMinuteName = "Minute";
		/// <summary>
		/// Button type Hours Name.
		/// </summary>
		public const string ButtonTypeHourName = "Hour";
		/// <summary>
		/// Button type Days Name.
		/// </summary>
		public const string ButtonTypeDayName = "Day";
		/// <summary>
		/// DB DateTime format.
		/// </summary>
		public const string DateTimeDBFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
		/// <summary>
		/// DB Date format.
		/// </summary>
		public const string DateDBFormat = "yyyy'-'MM'-'dd";
		/// <summary>
		/// DB Time format.
		/// </summary>
		public const string TimeDBFormat = "HH':'mm':'ss";
		/// <summary>
		/// Outlook DateTime format.
		/// </summary>
		public const string DateTimeOLFormat = "MM'/'dd'/'yyyy HH':'mm";
		/// <summary>
		/// Outlook Date format.
		/// </summary>
		public const string DateOLFormat = "MM'/'dd'/'yyyy";
		/// <summary>
		/// Outlook Time format.
		/// </summary>
		public const string TimeOLFormat = "HH':'mm";
		/// <summary>
		/// Reg Time format.
		/// </summary>
		public const string TimeRegFormat = "HH:mm";
		/// <summary>
		/// DateTimeLog format.
		/// </summary>
		public const string DateTimeLogFormat = "yyyy-MM-dd HH:mm:ss.fff";
		/// <summary>
		/// Default mini column numbers.
		/// </summary>
		public const int DefaultMiniColumnNumber = 5;
		/// <summary>
		/// Default refresh interval in seconds.
		/// </summary>
		public const int DefaultRefreshInterval = 180;
		/// <summary>
		/// Default Chat Server Port.
		/// </summary>
		public const int DefaultChatServerPort = 5222;
		/// <summary>
		/// Default relogon Interval in seconds.
		/// </summary>
		public const int DefaultRelogonInterval = 10;
		/// <summary>
		/// Default Refresh Status in seconds.
		/// </summary>
		public const int DefaultRefreshStatus = 30;
		/// <summary>
		/// Default Status Message timeout in seconds.
		/// </summary>
		public const int DefaultStatusMessageTime = 5;
		/// <summary>
		/// Default relogon in seconds.
		/// </summary>
		public const int DefaultReloginTime = 10;
		/// <summary>
		/// Default pong message resend time in seconds.
		/// </summary>
		public const int DefaultChatPongMessageTime = 60;
		/// <summary>
		/// Default pong message timeout in seconds.
		/// </summary>
		public const int DefaultChatPongMessageTimeout = 120;
		/// <summary>
		/// Min rerfresh interval in seconds.
		/// </summary>
		public const int MinRefreshInterval = 30;
		/// <summary>
		/// Min mini columns number.
		/// </summary>
		public const int MinMiniColumnNumber = 1;
		/// <summary>
		/// rounded rectangle inner color.
		/// </summary>
		public static Color RoundedRectangleInnerColor
		{
			// Each read returns a new Color value from fixed ARGB parts, so callers cannot change
			// the shared value.
			get { return Color.FromArgb(119, 171, 233); }
		}
		/// <summary>
		/// Calendar grid first color.
		/// </summary>
		public static Color CalendarGridFirstColor
		{
			get { return Color.White; }
		}
		/// <summary>
		/// Calendar grid second color.
		/// </summary>
		public static Color CalendarGridSecondColor
		{
			get { return Color.FromArgb(212, 212, 120); }
		}
		/// <summary>
		/// Contact grid first color.
		/// </summary>
		public static Color ContactGridFirstColor
		{
			get { return Color.White; }
		}
		/// <summary>
		/// Contact grid second color.
		/// </summary>
		public static Color ContactGridSecondColor
		{
			get { return Color.FromArgb(255, 244, 188); }
		}
		/// <summary>
		/// Board grid first color.
		/// </summary>
		public static Color BoardGridFirstColor
		{
			get { return Color.White; }
		}
		/// <summary>
		/// Board grid second color.
		/// </summary>
		public static Color BoardGridSecondColor
		{
			get { return Color.FromArgb(192, 192, 255); }
		}
		/// <summary>
		/// Outer circle color.
		/// </summary>
		public static Color OuterCircleColor
		{
			get { return Color.FromArgb(157, 176, 196); }
		}
		/// <summary>
		/// Max standard Columns
		/// </summary>
		public static int MaxStandardColumns
		{
			// This is a property rather than a const, so callers read it at run time instead of
			// compiling the value in. V1MaxStandardColumns keeps a separate, smaller limit.
			get { return 42; }
		}
		/// <summary>
		/// Default Server name.
		/// </summary>
		public const string DefaultServerName = "https://cloud.workplace.example";
		/// <summary>
		/// Default chat Server name.
		/// </summary>
		public const string DefaultChatServerName = "product.example";
		/// <summary>
		/// Default EBBoard application.
		/// </summary>
		public const string DefaultEBBoardApp = "Sytaria\\EIOBoard\\EIOBoard.exe";
		/// <summary>
		/// Length of the status.
		/// </summary>
		public const int StatusLength = 15;
		/// <summary>
		/// Pong refresh in seconds.
		/// </summary>
		public const int PongRefresh = 15;
		/// <summary>
		/// Wait 5 seconds before trying to reconnect during chatting.
		/// </summary>
		public const int QuickReconnectInChat = 5;
		/// <summary>
		/// Wait 30 seconds before trying to reconnect during chatting.
		/// </summary>
		public const int ReconnectInChat = 30;
		/// <summary>
		/// How many chat messages to display from chat history.
		/// </summary>
		public const int TrackedChatMessageLimit = 200;
		/// <summary>
		/// Chat version.
		/// </summary>
		public const string ChatVersion = "2.2";
		/// <summary>
		/// Invalid chat user.
		/// </summary>
		public const string InvalidChatUser = "0";
		/// <summary>
		/// Track message timeout in seconds.
		/// </summary>
		public const int TrackMessageTimeout = 25;
		/// <summary>
		/// Track message timer timeout in seconds.
		/// </summary>
		public const int TimerTrackMessageTimeout = 5;
		/// <summary>
		/// Tracked chat message size bigger than this will be compressed.
		/// </summary>
		public const int CompressChatMessageSizeLimit = 4096;
		/// <summary>
		/// Chatting Writing timeout in seconds.
		/// </summary>
		public const int ChatWritingTimeout = 14;
		/// <summary>
		/// Chatting Writing mid timeout in seconds.
		/// </summary>
		public const int ChatWritingMidTimeout = 7;
		/// <summary>
		/// Chatting Writing timer timeout in seconds.
		/// </summary>
		public const int TimerChatWritingTimeout = 1;
		/// <summary>
		/// The sleep time in ms between each try.
		/// </summary>
		public const int ThreadSleep = 500;
		/// <summary>
		/// Refresh status tries.
		/// </summary>
		public const int ThreadRefreshStatusTries = 10;
		/// <summary>
		/// Get contact status counter.
		/// </summary>
		public const int ThreadGetContactStatusCounter = 60;
		/// <summary>
		/// Get my status.
		/// </summary>
		public const string ThreadGetMyStatus = "ThreadGetMyStatus";
		/// <summary>
		/// Refresh Status thread name.
		/// </summary>
		public const string ThreadRefreshStatus = "ThreadRefreshStatus";
		/// <summary>
		/// Refresh All thread name.
		/// </summary>
		public const string ThreadRefreshAll = "ThreadRefreshAll";
		/// <summary>
		/// Init Board thread name.
		/// </summary>
		public const string ThreadInitBoard = "ThreadInitBoard";
		/// <summary>
		/// Init Status Form thread name.
		/// </summary>
		public const string ThreadInitStatusForm = "ThreadInitStatusForm";
		/// <summary>
		/// Sync thread name.
		/// </summary>
		public const string ThreadSync = "ThreadSync";
		/// <summary>
		/// Relogon thread name.
		/// </summary>
		public const string ThreadRelogon = "ThreadRelogon";
		/// <summary>
		/// Test connection thread name.
		/// </summary>
		public const string ThreadTestConnection = "ThreadTestConnection";
		/// <summary>
		/// Max standard Columns
		/// </summary>
		public const int V1MaxStandardColumns = 6;

		/// <summary>
		/// Link credential information.
		/// </summary>
		public const string CredentialUserName = "<username>";
		/// <summary>
		/// Link password.
		/// </summary>
		public const string CredentialPassword = "<password>";
		/// <summary>
		/// Link domain.
		/// </summary>
		public const string CredentialDomain = "vendor.example";

		/// <summary>
		/// Field seperator.
		/// </summary>
		public const string FieldSeparator = "|";
		/// <summary>
		/// Field message seperator.
		/// </summary>
		public const string FieldMessageSeparator = "<=>";
		/// <summary>
		/// Message type.
		/// </summary>
		public const int FieldMessageType = 0;
		/// <summary>
		/// Date time field.
		/// </summary>
		public const int FieldDateTime = 1;
		/// <summary>
		/// Target account id.
		/// </summary>
		public const int FieldDestinationUserName = 6;
		/// <summary>
		/// Source account Id.
		/// </summary>
		public const int FieldSourceUserName = 3;
		/// <summary>
		/// Source full name.
		/// </summary>
		public const int FieldSourceFullName = 4;
		/// <summary>
		/// Source contact sys.
		/// </summary>
		public const int FieldSourceContactSys = 5;
		/// <summary>
		/// Time zone offset.
		/// </summary>
		public const int FieldTimeZoneOffset = 2;
		/// <summary>
		/// Message field.
		/// </summary>
		public const int FieldMessage = 7;
		/// <summary>
		/// Max async SQL count.
		/// </summary>
		public const long MaxSQLAsyncCount = 20;
		/// <summary>
		/// Max sync SQL count.
		/// </summary>
		public const long MaxSQLSyncCount = 20;
		/// <summary>
		/// Max Log File Buffer of 10M.
		/// </summary>
		public const long MaxLogFileSize = 10485760;
		/// <summary>
		/// Max Log File pieces.
		/// </summary>
		public const int MaxLogFilePieces = 4;
		/// <summary>
		/// indicate if our Outlook UI control will be temporary or permanent.
		/// </summary>
		public const bool IsOutlookUIControTemporary = true;
		/// <summary>
		/// These phone state strings are compared and stored as literal text, so any change must
		/// match the exact stored values.
		/// </summary>
		public const string PhoneStatusIdle = "Idle";
		public const string PhoneStatusOnPhone = "On Phone";
		/// <summary>
		/// Image extensions filter.
		/// </summary>
		public const string FilterImageExtenstions = "Images | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.tif; *.tiff; *.bmp";
		/// <summary>
		/// Save file dialog image extensions filter.
		/// </summary>
		public const string SaveFileDialogFilterImageExtenstions = "JPG|*.jpg|JPEG|*.jpeg|JPE|*.jpe|PNG|*.png|TIF|*.tif|TIFF|*.tiff|BMP|*.bmp";
		/// <summary>
		/// Stored procedure name for GetAvailableStatuses.
		/// </summary>
		public const string DBGetAvailableStatuses = "Exec dbo.eb_GetAvailableStatuses ";
		/// <summary>
		/// Stored procedure name for SetContactLocation.
		/// </summary>
		public const string DBSetContactLocation = "Exec eb_SetContactLocation ";
		/// <summary>
		/// Stored procedure name for GetUserContacts.
		/// </summary>
		public const string DBGetUserContacts = "Exec eb_GetUserContacts ";
		/// <summary>
		/// Stored procedure name for GuestLogin.
		/// </summary>
		public const string DBGuestLogin = "Exec eb_GuestLogin ";
		/// <summary>
		/// Stored procedure name for UpdateUserID.
		/// </summary>
		public const string DBUpdateUserID = "Exec eb_UpdateUserID ";
		/// <summary>
		/// Stored procedure name for SearchGuests.
		/// </summary>
		public const string DBSearchGuests = "Exec eb_SearchGuests ";
		/// <summary>
		/// Stored procedure name for GetFlattenWorkItems.
		/// </summary>
		public const string DBGetFlattenWorkItems = "Exec eb_GetFlattenWorkItems ";
		/// <summary>
		/// Stored procedure name for GuestQuestions.
		/// </summary>
		public const string DBGuestQuestions = "Exec eb_GetQuestions ";
		/// <summary>
		/// Stored procedure name for GuestQuestionOptions.
		/// </summary>
		public const string DBGuestQuestionOptions = "Exec eb_GetQuestionOptions ";
		/// <summary>
		/// Stored procedure name for GuestInsertUpdateQuestionAnswers.
		/// </summary>
		public const string DBGuestInsertUpdateQuestionAnswers = "Exec eb_InsertUpdateQuestionAnswers ";
		/// <summary>
		/// Stored procedure name for GuestQuestionAnswers.
		/// </summary>
		public const string DBGuestQuestionAnswers = "Exec eb_GetQuestionAnswers ";
		/// <summary>
		/// Stored procedure name for GetContactNotesUnread.
		/// </summary>
		public const string DBGetContactNotesUnread = "Exec eb_GetContactNotesUnread ";
		/// <summary>
		/// Stored procedure name for GetCustomerRepresentatives.
		/// </summary>
		public const string DBGetCustomerRepresentatives = "Exec eb_GetCustomerRepresentatives ";
		/// <summary>
		/// Stored procedure name for GetResourceStatuses.
		/// </summary>
		public const string DBGetResourceStatuses = "Exec eb_GetResourceStatuses ";
		/// <summary>
		/// Stored procedure name for ForgotPassword.
		/// </summary>
		public const string DBForgotPassword = "Exec eb_ForgotPassword ";
		/// <summary>
		/// Stored procedure name for GetLoginCredentialsRequirements.
		/// </summary>
		public const string DBGetLoginCredentialsRequirements = "Exec eb_GetLoginCredentialsRequirements ";
		/// <summary>
		/// Stored procedure name for UpdateLoginCredentialsRequirements.
		/// </summary>
		public const string DBUpdateLoginCredentialsRequirements = "Exec eb_UpdateLoginCredentialsRequirements ";
		/// <summary>
		/// Stored procedure name for InsertUpdateEvents.
		/// </summary>
		public const string DBInsertUpdateEvents = "Exec eb_InsertUpdateEvents ";
		/// <summary>
		/// Stored procedure name for CheckResourceAvailability.
		/// </summary>
		public const string DBCheckResourceAvailability = "Exec eb_CheckResourceAvailability ";
		/// <summary>
		/// Query for DeleteNote Function.
		/// </summary>
		public const string DBDeleteNote = "Exec eb_DeleteNote ";
		/// <summary>
		/// Query for SetNoteRead Function.
		/// </summary>
		public const string DBSetNodeRead = "Exec eb_SetNoteRead ";
		/// <summary>
		/// Query for ReplyToCalendarMeeting.
		/// </summary>
		public const string DBEventAcceptStatus = "Exec eb_EventAcceptStatus ";
		/// <summary>
		/// Query for AddContactNote.
		/// </summary>
		public const string DBAddContactNote = "Exec eb_AddContactNote ";
		/// <summary>
		/// Query for GetStatusHistory.
		/// </summary>
		public const string DBGetStatusHistory = "Exec eb_GetStatusHistory ";
		/// <summary>
		/// Query for GetAccountContacts.
		/// </summary>
		public const string DBGetAccountContacts = "Exec eb_GetAccountContacts ";
		/// <summary>
		/// Query for InsertUpdateAccountContacts.
		/// </summary>
		public const string DBInsertUpdateAccountContacts = "Exec eb_InsertUpdateAccountContacts ";
		/// <summary>
		/// Query for AddImage.
		/// </summary>
		public const string DBAddImage = "Exec eb_AddImage ";
		/// <summary>
		/// Query for ImagesUpdateMyImages.
		/// </summary>
		public const string DBImagesUpdateMyImages = "Exec eb_ImagesUpdateMyImages ";
		/// <summary>
		/// Query for ImagesRemove.
		/// </summary>
		public const string DBImagesRemove = "Exec eb_ImagesRemove ";
		/// <summary>
		/// Sp for GetMyPictures.
		/// </summary>
		public const string DBGetMyPictures = "Exec eb_GetMyPictures ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBGetOrganizationNotesOptions = "Exec eb_GetOrganizationNotesOptions ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBInsertUpdateOrganizationNotesOptions = "Exec eb_InsertUpdateOrganizationNotesOptions ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBGetContactNotes = "Exec eb_GetContactNotes ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBInsertUpdateNotifications = "Exec eb_InsertUpdateNotifications ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBGetNotifications = "Exec eb_GetNotifications ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBGetPendingNotifications = "Exec eb_GetPendingNotifications ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBOrganizationCreate = "Exec eb_OrganizationCreate ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBInsertUpdateSytariaCustomer = "Exec eb_InsertUpdateSytariaCustomer ";
		/// <summary>
		/// String format.
		/// </summary>
		public const string DBGetSytariaCustomerSys = "Exec eb_GetSytariaCustomerSys 1";
		/// <summary>
		/// String format for getting the work Item log.
		/// </summary>
		public const string DBGetWorkItemLog = "Exec eb_GetWorkItemLog ";
		/// <summary>
		/// String format for getting the work Item Status types.
		/// </summary>
		public const string DBGetWorkItemStatusTypes = "Exec eb_GetWorkItemStatusTypes ";
		/// <summary>
		/// String format for getting organizations.
		/// </summary>
		public const string DBGetOrganizations = "Exec eb_GetOrganizations ";
		/// <summary>
		/// String format for UpdateOrganization.
		/// </summary>
		public const string DBUpdateOrganization = "Exec eb_UpdateOrganization ";
		/// <summary>
		/// String format for UpdateLicenseInformation.
		/// </summary>
		public const string DBUpdateLicenseInformation = "Exec eb_UpdateLicenseInformation ";
		/// <summary>
		/// String format for InsertUpdateResources.
		/// </summary>
		public const string DBInsertUpdateResources = "Exec eb_InsertUpdateResources ";
		/// <summary>
		/// Query for MoveResource.
		/// </summary>
		public const string DBMoveResource = "Exec eb_MoveResource ";
		/// <summary>
		/// String format for GetResourceList.
		/// </summary>
		public const string DBGetResourceList = "Exec eb_GetResourceList ";
		/// <summary>
		/// String format for getting Resource.
		/// </summary>
		public const string DBGetResource = "Exec eb_GetResource ";
		/// <summary>
		/// String format for InsertUpdateOrganizationOperationHours.
		/// </summary>
		public const string DBInsertUpdateOrganizationOperationHours = "Exec eb_InsertUpdateOrganizationOperationHours ";
		/// <summary>
		/// String format for InsertUpdatePagers.
		/// </summary>
		public const string DBInsertUpdatePagers = "Exec eb_InsertUpdatePagers ";
		/// <summary>
		/// String format for GetOrganizationOperationHours.
		/// </summary>
		public const string DBGetOrganizationOperationHours = "Exec eb_GetOrganizationOperationHours ";
		/// <summary>
		/// String format for GetPagers.
		/// </summary>
		public const string DBGetPagers = "Exec eb_GetPagers ";
		/// <summary>
		/// String format for GetMarqueeSettings.
		/// </summary>
		public const string DBGetMarqueeSettings = "Exec eb_GetMarqueeSettings ";
		/// <summary>
		/// String format for InsertUpdateRepresentativeTypes.
		/// </summary>
		public const string DBInsertUpdateRepresentativeTypes = "Exec eb_InsertUpdateRepresentativeTypes ";
		/// <summary>
		/// String format for InsertUpdateAccountReps.
		/// </summary>
		public const string DBInsertUpdateAccountReps = "Exec eb_InsertUpdateAccountReps ";
		/// <summary>
		/// String format for AccountCheckExists.
		/// </summary>
		public const string DBAccountCheckExists = "Exec eb_AccountCheckExists ";
		/// <summary>
		/// String format for InsertUpdateAccounts.
		/// </summary>
		public const string DBInsertUpdateAccounts = "Exec eb_InsertUpdateAccounts ";
		/// <summary>
		/// String format for GetAccountRepresentativeTypes.
		/// </summary>
		public const string DBGetAccountRepresentativeTypes = "Exec eb_GetAccountRepresentativeTypes ";
		/// <summary>
		/// String format for GetAccountRepresentatives.
		/// </summary>
		public const string DBGetAccountRepresentatives = "EXEC eb_GetAccountRepresentatives ";
		/// <summary>
		/// String format for UpdateMarqueeSettings.
		/// </summary>
		public const string DBUpdateMarqueeSettings = "Exec eb_UpdateMarqueeSettings ";
		/// <summary>
		/// String format for InsertUpdateStatuses.
		/// </summary>
		public const string DBInsertUpdateStatuses = "Exec eb_InsertUpdateStatuses ";
		/// <summary>
		/// Query for UpdateWorkItemStatusColor.
		/// </summary>
		public const string DBUpdateWorkItemStatusColor = "Exec [UpdateWorkItemStatusColor] ";
		/// <summary>
		/// String format for UpdateStatusSortOrder.
		/// </summary>
		public const string DBUpdateStatusSortOrder = "Exec eb_UpdateStatusSortOrder ";
		/// <summary>
		/// String format for StatusRemove.
		/// </summary>
		public const string DBStatusRemove = "Exec eb_StatusRemove ";
		/// <summary>
		/// String format for GetGroupContacts.
		/// </summary>
		public const string DBGetGroupContacts = "Exec eb_GetGroupContacts ";
		/// <summary>
		/// String format for OrganizationGroupAdd.
		/// </summary>
		public const string DBOrganizationGroupAdd = "Exec eb_OrganizationGroupAdd ";
		/// <summary>
		/// String format for OrganizationGroupModify.
		/// </summary>
		public const string DBOrganizationGroupModify = "Exec eb_OrganizationGroupModify ";
		/// <summary>
		/// String format for OrganizationGroupRemove.
		/// </summary>
		public const string DBOrganizationGroupRemove = "Exec eb_OrganizationGroupRemove ";
		/// <summary>
		/// String format for OrganizationLocationAdd.
		/// </summary>
		public const string DBOrganizationLocationAdd = "Exec eb_OrganizationLocationAdd ";
		/// <summary>
		/// String format for OrganizationLocationModify.
		/// </summary>
		public const string DBOrganizationLocationModify = "Exec eb_OrganizationLocationModify ";
		/// <summary>
		/// String format for OrganizationLocationRemove.
		/// </summary>
		public const string DBOrganizationLocationRemove = "Exec eb_OrganizationLocationRemove ";
		/// <summary>
		/// String format for eb_CheckUserExists.
		/// </summary>
		public const string DBCheckUserExists = "Exec eb_CheckUserExists ";
		/// <summary>
		/// String format for eb_InsertUpdateUser.
		/// </summary>
		public const string DBInsertUpdateUser = "EXEC eb_InsertUpdateUser ";
		/// <summary>
		/// String format for eb_UsersRemove.
		/// </summary>
		public const string DBUsersRemove = "EXEC eb_UsersRemove ";
		/// <summary>
		/// String format for eb_DeleteUsers.
		/// </summary>
		public const string DBDeleteUsers = "EXEC eb_DeleteUsers ";
		/// <summary>
		/// Query for eb_ContactGroupsRemove.
		/// </summary>
		public const string DBContactGroupsRemove = "EXEC eb_ContactGroupsRemove ";
		/// <summary>
		/// Query for eb_ContactGroupsAdd.
		/// </summary>
		public const string DBContactGroupsAdd = "EXEC eb_ContactGroupsAdd ";
		/// <summary>
		/// Query for UpdateStatusLocation.
		/// </summary>
		public const string DBUpdateStatusLocation = "EXEC UpdateStatusLocation ";
		/// <summary>
		/// Query for eb_UserSecurityGroupsRemove.
		/// </summary>
		public const string DBUserSecurityGroupsRemove = "EXEC eb_UserSecurityGroupsRemove ";
		/// <summary>
		/// Query for eb_UserSecurityGroupsAdd.
		/// </summary>
		public const string DBUserSecurityGroupsAdd = "EXEC eb_UserSecurityGroupsAdd ";
		/// <summary>
		/// Query for eb_GetContactLocation.
		/// </summary>
		public const string DBGetContactLocation = "EXEC eb_GetContactLocation ";
		/// <summary>
		/// Query for eb_GetContactGroups.
		/// </summary>
		public const string DBGetContactGroups = "EXEC eb_GetContactGroups ";
		/// <summary>
		/// Query for GetUserSecurityGroups.
		/// </summary>
		public const string DBGetUserSecurityGroups = "EXEC eb_GetUserSecurityGroups ";
		/// <summary>
		/// Query for GetUserSecurityObjects.
		/// </summary>
		public const string DBGetUserSecurityObjects = "EXEC GetUserSecurityObjects ";
		/// <summary>
		/// Query for GetUserList.
		/// </summary>
		public const string DBGetUserList = "EXEC eb_GetUserList ";
		/// <summary>
		/// Query for eb_GetAvailableSecurityGroups.
		/// </summary>
		public const string DBGetAvailableSecurityGroups = "EXEC eb_GetAvailableSecurityGroups ";
		/// <summary>
		/// Query for GetWorkItemStatusesColors.
		/// </summary>
		public const string DBGetWorkItemStatusesColors = "EXEC [GetWorkItemStatusesColors] ";
		/// <summary>
		/// Query for GetContactList.
		/// </summary>
		public const string DBGetContactList = "Exec dbo.eb_GetContactList ";
		/// <summary>
		/// Query for GetContactInformation.
		/// </summary>
		public const string DBGetContactInformation = "Exec dbo.eb_GetContactInformation ";
		/// <summary>
		/// Query for Getfuturestatuses.
		/// </summary>
		public const string DBGetFutureStatuses = "Exec dbo.eb_GetFutureStatuses ";
		/// <summary>
		/// Query for GetOrganizationGroups.
		/// </summary>
		public const string DBGetOrganizationGroups = "Exec dbo.eb_GetOrganizationGroups ";
		/// <summary>
		/// Query for GetOrganizationLocations.
		/// </summary>
		public const string DBGetOrganizationLocations = "Exec dbo.eb_GetOrganizationLocations ";
		/// <summary>
		/// Query for GetUserStatuses.
		/// </summary>
		public const string DBGetUserStatuses = "Exec dbo.eb_GetUserStatuses ";
		/// <summary>
		/// Query for UpdateSkypeUsername.
		/// </summary>
		public const string DBUpdateSkypeUsername = "Exec dbo.eb_UpdateContactSkypeUsername ";
		/// <summary>
		/// Query for GetStatusTypes.
		/// </summary>
		public const string DBGetStatusTypes = "Exec eb_GetAvailableStatusTypes ";

		/// <summary>
		/// Query for loginCheck.
		/// </summary>
		public const string DBLogOnCheck = "Exec dbo.LoginCheck ";
		/// <summary>
		/// Query for SetStatus.
		/// </summary>
		public const string DBSetStatus = "Exec dbo.eb_SetStatus ";
		/// <summary>
		/// Query for GetTopStatus.
		/// </summary>
		public const string DBGetTopStatus = "Exec dbo.eb_GetTopStatus ";
		/// <summary>
		/// Query for UpdatePhoneStatus.
		/// </summary>
		public const string DBUpdatePhoneStatus = "Exec dbo.eb_UpdatePhoneStatus ";
		/// <summary>
		/// Query for SetFutureStatus.
		/// </summary>
		public const string DBSetFutureStatus = "Exec dbo.eb_SetFutureStatus ";
		/// <summary>
		/// Query for FutureStatusRemove.
		/// </summary>
		public const string DBFutureStatusRemove = "Exec dbo.eb_FutureStatusRemove ";
		/// <summary>
		/// Query for CheckFutureStatus.
		/// </summary>
		public const string DBCheckFutureStatus = "Exec dbo.eb_CheckFutureStatus ";
		/// <summary>
		/// Query for GetAccounts.
		/// </summary>
		public const string DBGetAccounts = "Exec dbo.eb_GetAccounts ";
		/// <summary>
		/// Query for GetMyFriendsList.
		/// </summary>
		public const string DBGetMyFriendsList = "Exec dbo.eb_GetMyFriendsList ";
		/// <summary>
		/// Query for GetContactStatus.
		/// </summary>
		public const string DBGetContactStatus = "Exec dbo.eb_GetContactStatus ";
		/// <summary>
		/// Query for GetCallHistory.
		/// </summary>
		public const string DBGetCallHistory = "Exec dbo.eb_GetCallHistory ";
		/// <summary>
		/// Query for GetCallHistoryByCount.
		/// </summary>
		public const string DBGetCallHistoryByCount = "Exec dbo.eb_GetCallHistoryByCount ";
		/// <summary>
		/// Query for DeleteCallHistory.
		/// </summary>
		public const string DBDeleteCallHistory = "Exec dbo.eb_DeleteCallHistory ";
		/// <summary>
		/// Query for GetCallHistoryNext10.
		/// </summary>
		public const string DBGetCallHistoryNext10 = "Exec dbo.eb_GetCallHistoryNext10 ";
		/// <summary>
		/// Query for SendEmail.
		/// </summary>
		public const string DBSendEmail = "Exec dbo.eb_SendEmail ";
		/// <summary>
		/// Query for SetSession.
		/// </summary>
		public const string DBSetSession = "Exec dbo.SetSession ";
		/// <summary>
		/// Query for VersionCheck.
		/// </summary>
		public const string DBVersionCheck = "Exec dbo.eb_VersionCheck ";
		/// <summary>
		/// Query for UpdateVersions.
		/// </summary>
		public const string UpdateVersions = "EXEC dbo.eb_UpdateVersions ";
		/// <summary>
		/// Query for GetUserSecurityObj.
		/// </summary>
		public const string DBGetUserSecurityObj = "Exec dbo.eb_GetUserSecurity ";
		/// <summary>
		/// Query for MyFriendsAdd.
		/// </summary>
		public const string DBMyFriendsAdd = "Exec dbo.eb_MyFriendsAdd ";
		/// <summary>
		/// Query for MyFriendsRemove.
		/// </summary>
		public const string DBMyFriendsRemove = "EXEC dbo.eb_MyFriendsRemove ";
		/// <summary>
		/// Query for eb_InsertUpdateStaticComment.
		/// </summary>
		public const string DBInsertUpdateStaticComment = "Exec eb_InsertUpdateStaticComment ";
		/// <summary>
		/// Query for GetOrganizationSettings.
		/// </summary>
		public const string DBGetOrganizationSettings = "Exec dbo.eb_GetOrganizationSettings ";
		/// <summary>
		/// Query for GetMobileCarriers.
		/// </summary>
		public const string DBGetMobileCarriers = "Exec dbo.eb_GetMobileCarriers ";
		/// <summary>
		/// Query for UpdateOrganizationSettings.
		/// </summary>
		public const string DBUpdateOrganizationSettings = "Exec dbo.eb_UpdateOrganizationSettings ";
		/// <summary>
		/// Query for eb_UpdateFullOrganizationSettings.
		/// </summary>
		public const string DBUpdateFullOrganizationSettings = "Exec eb_UpdateFullOrganizationSettings ";
		/// <summary>
		/// Query for eb_GetContactSelectionList.
		/// </summary>
		public const string DBGetContactSelectionList = "Exec eb_GetContactSelectionList ";
		/// <summary>
		/// Query for GetDays.
		/// </summary>
		public const string DBGetDays = "Exec dbo.eb_GetDays ";
		/// <summary>
		/// Query for eb_GetOrganizationEmployeeListDetails.
		/// </summary>
		public const string DBProcGetOrganizationEmployeeListDetails = "Exec eb_GetOrganizationEmployeeListDetails ";
		/// <summary>
		/// Query for eb_DeleteOrganizationEmployeeListDetails.
		/// </summary>
		public const string DBProcDeleteOrganizationEmployeeListDetails = "Exec eb_DeleteOrganizationEmployeeListDetails ";
		/// <summary>
		/// Query for eb_InsertOrganizationEmployeeListDetails.
		/// </summary>
		public const string DBProcInsertOrganizationEmployeeListDetails = "Exec eb_InsertOrganizationEmployeeListDetails ";
		/// <summary>
		/// Query for eb_GetOrganizationEmployeeLists.
		/// </summary>
		public const string DBProcGetOrganizationEmployeeLists = "Exec eb_GetOrganizationEmployeeLists ";
		/// <summary>
		/// Query for DeleteOrganizationEmployeeLists.
		/// </summary>
		public const string DBProcDeleteOrganizationEmployeeLists = "Exec eb_DeleteOrganizationEmployeeLists ";
		/// <summary>
		/// Query for eb_InsertUpdateOrganizationEmployeeLists.
		/// </summary>
		public const string DBProcInsertUpdateOrganizationEmployeeLists = "Exec eb_InsertUpdateOrganizationEmployeeLists ";
		/// <summary>
		/// Query for eb_GetTimeCardDetails.
		/// </summary>
		public const string DBProcGetTimeCardDetails = "Exec eb_GetTimeCardDetails ";
		/// <summary>
		/// Query for eb_GetTimeCards.
		/// </summary>
		public const string DBProcGetTimeCards = "Exec eb_GetTimeCards ";
		/// <summary>
		/// Query for eb_GetContactInfoFromList.
		/// </summary>
		public const string DBProcGetContactInfoFromList = "Exec eb_GetContactInfoFromList ";
		/// <summary>
		/// Query for eb_GetPayrollTypes.
		/// </summary>
		public const string DBProcGetPayrollTypes = "Exec eb_GetPayrollTypes ";
		/// <summary>
		/// Query for GetSecurityGroupList.
		/// </summary>
		public const string DBProcGetSecurityGroupList = "Exec GetSecurityGroupList ";
		/// <summary>
		/// Query for GetSecurityObjectList.
		/// </summary>
		public const string DBProcGetSecurityObjectList = "Exec GetSecurityObjectList ";
		/// <summary>
		/// Query for GetSecurityObjectsFoldersList.
		/// </summary>
		public const string DBProcGetSecurityObjectsFoldersList = "Exec GetSecurityObjectsFoldersList ";
		/// <summary>
		/// Query for GetGroupSecurityObjects.
		/// </summary>
		public const string DBProcGetGroupSecurityObjects = "Exec GetGroupSecurityObjects ";
		/// <summary>
		/// Query for TimeCardDelete.
		/// </summary>
		public const string DBProcTimeCardDelete = "Exec eb_TimeCardDelete ";
		/// <summary>
		/// Query for GetContactsLastTimeCard.
		/// </summary>
		public const string DBProcGetContactsLastTimeCard = "Exec eb_GetContactsLastTimeCard ";
		/// <summary>
		/// Query for GetNewTimeCardDetails.
		/// </summary>
		public const string DBProcGetNewTimeCardDetails = "Exec eb_GetNewTimeCardData ";
		/// <summary>
		/// Query for InsertTimeCard.
		/// </summary>
		public const string DBProcInsertTimeCard = "Exec eb_TimeCardCreate ";
		/// <summary>
		/// Query for InsertTimeCardDetail.
		/// </summary>
		public const string DBProcInsertTimeCardDetail = "Exec eb_TimeCardDetailCreate ";
		/// <summary>
		/// Query for UpdateTimeCardDetail.
		/// </summary>
		public const string DBProcUpdateTimeCardDetail = "Exec eb_TimeCardDetailUpdate ";
		/// <summary>
		/// Query for UpdateStatusHistory.
		/// </summary>
		public const string DBProcUpdateStatusHistory = "Exec eb_UpdateStatusHistory ";
		/// <summary>
		/// Query for GetReportTimeAndAttendance.
		/// </summary>
		public const string DBProcGetReportTimeAndAttendance = "Exec eb_GetReportTimeAndAttendance ";
		/// <summary>
		/// Query for GetPreviousStatus.
		/// </summary>
		public const string DBProcGetPreviousStatus = "Exec eb_GetPreviousStatus ";
		/// <summary>
		/// Query for InsertUpdateTemplate.
		/// </summary>
		public const string DBProcInsertUpdateTemplate = "Exec eb_InsertUpdateTimecardTemplate ";
		/// <summary>
		/// Query for GetTemplatePayrollTypes.
		/// </summary>
		public const string DBProcGetTemplatePayrollTypes = "Exec eb_GetTemplatePayrollTypes ";
		/// <summary>
		/// Query for InsertTemplatePayrollTypes.
		/// </summary>
		public const string DBProcInsertTemplatePayrollTypes = "Exec eb_InsertTemplatePayrollTypes ";
		/// <summary>
		/// Query for DeleteTemplatePayrollTypes.
		/// </summary>
		public const string DBProcDeleteTemplatePayrollTypes = "Exec eb_DeleteTemplatePayrollTypes ";
		/// <summary>
		/// Query for InsertUpdatePayrollTypess.
		/// </summary>
		public const string DBProcInsertUpdatePayrollTypess = "Exec eb_InsertUpdatePayrollTypes ";
		/// <summary>
		/// Query for GetPayrollTypeStatuses.
		/// </summary>
		public const string DBProcGetPayrollTypeStatuses = "Exec eb_GetPayrollTypeStatuses ";
		/// <summary>
		/// Query for InsertPayrollTypeStatusess.
		/// </summary>
		public const string DBProcInsertPayrollTypeStatusess = "Exec eb_InsertPayrollTypeStatuses ";
		/// <summary>
		/// Query for DeletePayrollTypeStatuses.
		/// </summary>
		public const string DBProcDeletePayrollTypeStatuses = "Exec eb_DeletePayrollTypeStatuses ";
		/// <summary>
		/// Query for InsertUpdateContactTimecard.
		/// </summary>
		public const string DBProcInsertUpdateContactTimecard = "Exec eb_InsertUpdateContactTimecard ";
		/// <summary>
		/// Query for GetTimeCardTemplate.
		/// </summary>
		public const string DBProcGetTimeCardTemplate = "Exec eb_GetTimeCardTemplate ";
		/// <summary>
		/// Query for SetCommentForTAPI.
		/// </summary>
		public const string DBProcSetCommentForTAPI = "Exec eb_SetCommentForTAPI ";
		/// <summary>
		/// Query for GetUserSettings.
		/// </summary>
		public const string DBProcGetUserSettings = "Exec eb_GetAllUserSettings ";
		/// <summary>
		/// Query for UpdateUserSettings.
		/// </summary>
		public const string DBProcUpdateUserSettings = "Exec eb_UpdateUserSettings ";
		/// <summary>
		/// Query for InsertUpdateOrganizationUserSetting.
		/// </summary>
		public const string DBProcInsertUpdateOrganizationUserSetting = "Exec eb_InsertUpdateOrganizationUserSetting ";
		/// <summary>
		/// Query for DeleteOrganizationUserSetting.
		/// </summary>
		public const string DBProcDeleteOrganizationUserSetting = "Exec eb_DeleteOrganizationUserSetting ";
		/// <summary>
		/// Query for GetSettingGroups.
		/// </summary>
		public const string DBProcGetSettingGroups = "Exec eb_GetSettingGroups ";
		/// <summary>
		/// Query for GetOrganizationUserSettings.
		/// </summary>
		public const string DBProcGetOrganizationUserSettings = "Exec eb_GetOrganizationUserSettings ";
		/// <summary>
		/// Query for GetCalendarHeaders.
		/// </summary>
		public const string DBGetCalendarHeaders = "Exec eb_GetCalendarHeaders ";
		/// <summary>
		/// Query for GetCalendarDetails.
		/// </summary>
		public const string DBGetCalendarDetails = "Exec eb_GetCalendarDetails ";
		/// <summary>
		/// Query for InsertUpdateCalendarHeaders.
		/// </summary>
		public const string DBInsertUpdateCalendarHeaders = "Exec eb_InsertUpdateCalendarHeaders ";
		/// <summary>
		/// Query for InsertUpdateCalendarDetails.
		/// </summary>
		public const string DBInsertUpdateCalendarDetails = "Exec eb_InsertUpdateCalendarDetails ";
		/// <summary>
		/// Query for GetEvents.
		/// </summary>
		public const string DBGetEvents = "Exec eb_GetEvents ";
		/// <summary>
		/// Query for GetCalendarDisplay.
		/// </summary>
		public const string DBGetCalendarDisplay = "Exec eb_GetCalendarDisplay ";
		/// <summary>
		/// Query for eb_GetScheduleOccurrences.
		/// </summary>
		public const string DBGetScheduleOccurrences = "EXEC dbo.eb_GetScheduleOccurrences ";
		/// <summary>
		/// Query for eb_GetLocationStatusUpdateRules.
		/// </summary>
		public const string DBGetLocationStatusUpdateRules = "EXEC dbo.eb_GetLocationStatusUpdateRules ";
		/// <summary>
		/// Query for eb_GetLocationStatusUpdateRuleInfo.
		/// </summary>
		public const string DBGetLocationStatusUpdateRuleInfo = "EXEC dbo.eb_GetLocationStatusUpdateRuleInfo ";
		/// <summary>
		/// Query for eb_InsertUpdateLocationStatusUpdateRules.
		/// </summary>
		public const string DBInsertUpdateLocationStatusUpdateRules = "EXEC dbo.eb_InsertUpdateLocationStatusUpdateRules ";
		/// <summary>
		/// Query for eb_InsertUpdateLocationStatusUpdateRuleInfo.
		/// </summary>
		public const string DBInsertUpdateLocationStatusUpdateRuleInfo = "EXEC dbo.eb_InsertUpdateLocationStatusUpdateRuleInfo ";
		/// <summary>
		/// Query for eb_SwitchLocationStatusUpdateSequences.
		/// </summary>
		public const string DBSwitchLocationStatusUpdateSequences = "EXEC dbo.eb_SwitchLocationStatusUpdateSequences ";
		/// <summary>
		/// Query for GetOrgUserSettingsProfiles.
		/// </summary>
		public const string DBGetOrgUserSettingsProfiles = "EXEC dbo.GetOrgUserSettingsProfiles ";
		/// <summary>
		/// Query for InsertUpdateOrgUserSettingsProfile.
		/// </summary>
		public const string DBInsertUpdateOrgUserSettingsProfile = "EXEC dbo.InsertUpdateOrgUserSettingsProfile ";
		/// <summary>
		/// Query for GetMappedProfiles.
		/// </summary>
		public const string DBGetMappedProfiles = "EXEC dbo.GetMappedProfiles ";
		/// <summary>
		/// Query for InsertUpdateOrgUserSettingsProfileMap.
		/// </summary>
		public const string DBInsertUpdateOrgUserSettingsProfileMap = "EXEC dbo.InsertUpdateOrgUserSettingsProfileMap ";
		/// <summary>
		/// Query for SendTextDirect.
		/// </summary>
		public const string DBSendTextDirect = "EXEC dbo.eb_SendTextDirect ";
		/// <summary>
		/// Query for GenerateVisitorEmailFromCustomTemplate.
		/// </summary>
		public const string DBGenerateVisitorEmailFromCustomTemplate = "EXEC dbo.eb_GenerateVisitorEmailFromCustomTemplate ";
		/// <summary>
		/// Query for SaveCalendarEvents.
		/// </summary>
		public const string DBSaveCalendarEvents = "EXEC dbo.eb_SaveCalendarEvents ";
		/// <summary>
		/// Query for da_GetAzureADUser.
		/// </summary>
		public const string DBda_GetAzureADUser = "EXEC dbo.da_GetAzureADUser ";
		/// <summary>
		/// Query for eb_DeleteChatHistory.
		/// </summary>
		public const string DBDeleteChatHistory = "Exec dbo.eb_DeleteChatHistory ";
		/// <summary>
		/// Query for eb_DeleteChatOfflineMessages.
		/// </summary>
		public const string DBDeleteChatOfflineMessages = "Exec dbo.eb_DeleteChatOfflineMessages ";
		/// <summary>
		/// Query for eb_GetChatOfflineMessages.
		/// </summary>
		public const string DBGetChatOfflineMessages = "Exec dbo.eb_GetChatOfflineMessages ";
		/// <summary>
		/// Query for eb_InsertChatHistory.
		/// </summary>
		public const string DBInsertChatHistory = "Exec dbo.eb_InsertChatHistory ";
		/// <summary>
		/// Query for eb_InsertChatHistoryContacts.
		/// </summary>
		public const string DBInsertChatHistoryContacts = "Exec dbo.eb_InsertChatHistoryContacts ";
		/// <summary>
		/// Query for eb_InsertChatHistoryRecipients.
		/// </summary>
		public const string DBInsertChatHistoryRecipients = "Exec dbo.eb_InsertChatHistoryRecipients ";
		/// <summary>
		/// Query for eb_InsertChatOfflineMessages.
		/// </summary>
		public const string DBInsertChatOfflineMessages = "Exec dbo.eb_InsertChatOfflineMessages ";
		/// <summary>
		/// Query for eb_SearchChatHistory.
		/// </summary>
		public const string DBSearchChatHistory = "Exec dbo.eb_SearchChatHistory ";
		/// <summary>
		/// Query for eb_GetLastChatMessages.
		/// </summary>
		public const string DBGetLastChatMessages = "Exec dbo.eb_GetLastChatMessages ";
		/// <summary>
		/// Query for eb_InsertCallHistory.
		/// </summary>
		public const string DBInsertCallHistory = "Exec dbo.eb_InsertCallHistory ";
		/// <summary>
		/// Query for eb_UpdateCallHistory.
		/// </summary>
		public const string DBUpdateCallHistory = "EXEC dbo.eb_UpdateCallHistory ";
		/// <summary>
		/// SQL for eb_DeleteColumnCategories.
		/// </summary>
		public const string DBDeleteColumnCategories = "EXEC dbo.eb_DeleteColumnCategories ";
		/// <summary>
		/// SQL for eb_DeleteContactColumnValues.
		/// </summary>
		public const string DBDeleteContactColumnValues = "EXEC dbo.eb_DeleteContactColumnValues ";
		/// <summary>
		/// SQL for eb_DeleteCustomColumnOptions.
		/// </summary>
		public const string DBDeleteCustomColumnOptions = "EXEC dbo.eb_DeleteCustomColumnOptions ";
		/// <summary>
		/// SQL for eb_DeleteCustomColumns.
		/// </summary>
		public const string DBDeleteCustomColumns = "EXEC dbo.eb_DeleteCustomColumns ";
		/// <summary>
		/// SQL for eb_DeleteDataTypeFormats.
		/// </summary>
		public const string DBDeleteDataTypeFormats = "EXEC dbo.eb_DeleteDataTypeFormats ";
		/// <summary>
		/// SQL for eb_GetColumnCategories.
		/// </summary>
		public const string DBGetColumnCategories = "EXEC dbo.eb_GetColumnCategories ";
		/// <summary>
		/// SQL for eb_GetContactColumnValues.
		/// </summary>
		public const string DBGetContactColumnValues = "EXEC dbo.eb_GetContactColumnValues ";
		/// <summary>
		/// SQL for eb_GetCustomColumnOptions.
		/// </summary>
		public const string DBGetCustomColumnOptions = "EXEC dbo.eb_GetCustomColumnOptions ";
		/// <summary>
		/// SQL for eb_GetCustomColumns.
		/// </summary>
		public const string DBGetCustomColumns = "EXEC dbo.eb_GetCustomColumns ";
		/// <summary>
		/// SQL for eb_GetDataTypeFormats.
		/// </summary>
		public const string DBGetDataTypeFormats = "EXEC dbo.eb_GetDataTypeFormats ";
		/// <summary>
		/// SQL for eb_InsertUpdateColumnCategories.
		/// </summary>
		public const string DBInsertUpdateColumnCategories = "EXEC dbo.eb_InsertUpdateColumnCategories ";
		/// <summary>
		/// SQL for eb_InsertUpdateContactColumnValues.
		/// </summary>
		public const string DBInsertUpdateContactColumnValues = "EXEC dbo.eb_InsertUpdateContactColumnValues ";
		/// <summary>
		/// SQL for eb_InsertUpdateCustomColumnOptions.
		/// </summary>
		public const string DBInsertUpdateCustomColumnOptions = "EXEC dbo.eb_InsertUpdateCustomColumnOptions ";
		/// <summary>
		/// SQL for eb_UpdateCustomColumnOptionSortOrder.
		/// </summary>
		public const string DBUpdateCustomColumnOptionSortOrder = "EXEC dbo.eb_UpdateCustomColumnOptionSortOrder ";
		/// <summary>
		/// SQL for eb_InsertUpdateCustomColumns.
		/// </summary>
		public const string DBInsertUpdateCustomColumns = "EXEC dbo.eb_InsertUpdateCustomColumns ";
		/// <summary>
		/// SQL for eb_InsertUpdateDataTypeFormats.
		/// </summary>
		public const string DBInsertUpdateDataTypeFormats = "EXEC dbo.eb_InsertUpdateDataTypeFormats ";
		/// <summary>
		/// SQL for eb_DeleteFutureStatusColumnValues.
		/// </summary>
		public const string DBDeleteFutureStatusColumnValues = "EXEC dbo.eb_DeleteFutureStatusColumnValues ";
		/// <summary>
		/// SQL for eb_GetFutureStatusColumnValues.
		/// </summary>
		public const string DBGetFutureStatusColumnValues = "EXEC dbo.eb_GetFutureStatusColumnValues ";
		/// <summary>
		/// SQL for eb_InsertUpdateFutureStatusColumnValues.
		/// </summary>
		public const string DBInsertUpdateFutureStatusColumnValues = "EXEC dbo.eb_InsertUpdateFutureStatusColumnValues ";
		/// <summary>
		/// SQL for eb_InsertWorkItems.
		/// </summary>
		public const string DBInsertWorkItems = "EXEC dbo.eb_InsertWorkItems ";
		/// <summary>
		/// SQL for eb_DeleteWorkItems.
		/// </summary>
		public const string DBDeleteWorkItems = "EXEC dbo.eb_DeleteWorkItems ";
		/// <summary>
		/// SQL for eb_InsertUpdateWorkItemColumnValues.
		/// </summary>
		public const string DBInsertUpdateWorkItemColumnValues = "EXEC dbo.eb_InsertUpdateWorkItemColumnValues ";
		/// <summary>
		/// SQL to delete the StatusHistoryColumnValues.
		/// </summary>
		public const string DBDeleteStatusHistoryColumnValues = "EXEC dbo.eb_DeleteStatusHistoryColumnValues ";
		/// <summary>
		/// SQL for eb_GetStatusHistoryColumnValues.
		/// </summary>
		public const string DBGetStatusHistoryColumnValues = "EXEC dbo.eb_GetStatusHistoryColumnValues ";
		/// <summary>
		/// SQL for eb_InsertUpdateStatusHistoryColumnValues.
		/// </summary>
		public const string DBInsertUpdateStatusHistoryColumnValues = "EXEC dbo.eb_InsertUpdateStatusHistoryColumnValues ";
		/// <summary>
		/// SQL for eb_SearchColumnCategories.
		/// </summary>
		public const string DBSearchColumnCategories = "EXEC dbo.eb_SearchColumnCategories ";
		/// <summary>
		/// SQL for eb_SearchContactColumnValues.
		/// </summary>
		public const string DBSearchContactColumnValues = "EXEC dbo.eb_SearchContactColumnValues ";
		/// <summary>
		/// SQL for eb_SearchCustomColumnOptions.
		/// </summary>
		public const string DBSearchCustomColumnOptions = "EXEC dbo.eb_SearchCustomColumnOptions ";
		/// <summary>
		/// SQL for eb_SearchCustomColumns.
		/// </summary>
		public const string DBSearchCustomColumns = "EXEC dbo.eb_SearchCustomColumns ";
		/// <summary>
		/// SQL for eb_SearchDataTypeFormats.
		/// </summary>
		public const string DBSearchDataTypeFormats = "EXEC dbo.eb_SearchDataTypeFormats ";
		/// <summary>
		/// SQL for eb_SearchFutureStatusColumnValues.
		/// </summary>
		public const string DBSearchFutureStatusColumnValues = "EXEC dbo.eb_SearchFutureStatusColumnValues ";
		/// <summary>
		/// SQL for eb_SearchWorkItemColumnValues.
		/// </summary>
		public const string DBSearchWorkItemColumnValues = "EXEC dbo.eb_SearchWorkItemColumnValues ";
		/// <summary>
		/// SQL for eb_SearchStatusHistoryColumnValues.
		/// </summary>
		public const string DBSearchStatusHistoryColumnValues = "EXEC dbo.eb_SearchStatusHistoryColumnValues ";
		/// <summary>
		/// SQL for DischargePatient.
		/// </summary>
		public const string DBDischargePatient = "EXEC dbo.DischargePatient ";
		/// <summary>
		/// SQL for eb_GetContactAllColumnValuesFormatted.
		/// </summary>
		public const string DBGetContactAllColumnValuesFormatted = "EXEC dbo.eb_GetContactAllColumnValuesFormatted ";
		/// <summary>
		/// SQL for eb_InsertUpdatePendingNotificationsNormal.
		/// </summary>
		public const string DBInsertUpdatePendingNotificationsNormal = "EXEC dbo.eb_InsertUpdatePendingNotificationsNormal ";
		/// <summary>
		/// SQL for eb_SetPendingNotificationRead.
		/// </summary>
		public const string DBSetPendingNotificationRead = "EXEC dbo.eb_SetPendingNotificationRead ";
		/// <summary>
		/// SQL for eb_DeletePendingNotifications.
		/// </summary>
		public const string DBDeletePendingNotifications = "EXEC dbo.eb_DeletePendingNotifications ";
		/// <summary>
		/// SQL for eb_SearchPendingNotifications.
		/// </summary>
		public const string DBSearchPendingNotifications = "EXEC dbo.eb_SearchPendingNotifications ";
		/// <summary>
		/// SQL for eb_SearchUsers.
		/// </summary>
		public const string DBSearchUsers = "EXEC dbo.eb_SearchUsers ";
		/// <summary>
		/// SQL for eb_DeleteOrganizationFilterDetails.
		/// </summary>
		public const string DBDeleteOrganizationFilterDetails = "EXEC dbo.eb_DeleteOrganizationFilterDetails ";
		/// <summary>
		/// SQL for eb_DeleteOrganizationFilters.
		/// </summary>
		public const string DBDeleteOrganizationFilters = "EXEC dbo.eb_DeleteOrganizationFilters ";
		/// <summary>
		/// SQL for eb_GetFilterDataTypes.
		/// </summary>
		public const string DBGetFilterDataTypes = "EXEC dbo.eb_GetFilterDataTypes ";
		/// <summary>
		/// SQL for eb_GetOrganizationFilterDetails.
		/// </summary>
		public const string DBGetOrganizationFilterDetails = "EXEC dbo.eb_GetOrganizationFilterDetails ";
		/// <summary>
		/// SQL for eb_GetOrganizationFilters.
		/// </summary>
		public const string DBGetOrganizationFilters = "EXEC dbo.eb_GetOrganizationFilters ";
		/// <summary>
		/// SQL for eb_InsertOrganizationFilterDetails.
		/// </summary>
		public const string DBInsertOrganizationFilterDetails = "EXEC dbo.eb_InsertOrganizationFilterDetails ";
		/// <summary>
		/// SQL for eb_InsertUpdateOrganizationFilters.
		/// </summary>
		public const string DBInsertUpdateOrganizationFilters = "EXEC dbo.eb_InsertUpdateOrganizationFilters ";
		/// <summary>
		/// SQL for eb_DeleteOrganizationFilterCustomColumns.
		/// </summary>
		public const string DBDeleteOrganizationFilterCustomColumns = "EXEC dbo.eb_DeleteOrganizationFilterCustomColumns ";
		/// <summary>
		/// SQL for eb_GetOrganizationFilterCustomColumns.
		/// </summary>
		public const string DBGetOrganizationFilterCustomColumns = "EXEC dbo.eb_GetOrganizationFilterCustomColumns ";
		/// <summary>
		/// SQL for eb_InsertUpdateOrganizationFilterCustomColumns.
		/// </summary>
		public const string DBInsertUpdateOrganizationFilterCustomColumns = "EXEC dbo.eb_InsertUpdateOrganizationFilterCustomColumns ";
		/// <summary>
		/// SQL for eb_InsertUpdateOrganizationMessages.
		/// </summary>
		public const string DBInsertUpdateOrganizationMessage = "EXEC dbo.eb_InsertUpdateOrganizationMessages ";
		/// <summary>
		/// SQL for eb_DeleteOrganizationMessage.
		/// </summary>
		public const string DBDeleteOrganizationMessage = "EXEC dbo.eb_DeleteOrganizationMessage ";
		/// <summary>
		/// SQL for SecurityGroupInsertUpdate.
		/// </summary>
		public const string DBInsertUpdateSecurityGroup = "EXEC dbo.SecurityGroupInsertUpdate ";
		/// <summary>
		/// SQL for SecurityGroupDelete.
		/// </summary>
		public const string DBDeleteSecurityGroup = "EXEC dbo.SecurityGroupDelete ";
		/// <summary>
		/// SQL for ClearSecurityGroupObjects.
		/// </summary>
		public const string DBClearSecurityGroupObjects = "EXEC dbo.ClearSecurityGroupObjects ";
		/// <summary>
		/// SQL for InsertUpdateSecurityGroupObjects.
		/// </summary>
		public const string DBInsertUpdateSecurityGroupObjects = "EXEC dbo.InsertUpdateSecurityGroupObjects ";
		/// <summary>
		/// SQL for eb_GetOrganizationMessages.
		/// </summary>
		public const string DBGetOrganizationMessage = "EXEC dbo.eb_GetOrganizationMessages ";
		/// <summary>
		/// SQL for eb_UpdateOrganizationMessageSortOrder.
		/// </summary>
		public const string DBUpdateOrganizationMessageSortOrder = "EXEC dbo.eb_UpdateOrganizationMessageSortOrder ";
		/// <summary>
		/// SQL for eb_DeleteQuestionGroupHeaders.
		/// </summary>
		public const string DBDeleteQuestionGroupHeaders = "EXEC dbo.eb_DeleteQuestionGroupHeaders ";
		/// <summary>
		/// SQL for eb_DeleteQuestions.
		/// </summary>
		public const string DBDeleteQuestions = "EXEC dbo.eb_DeleteQuestions ";
		/// <summary>
		/// SQL for eb_GetQuestionAnswers.
		/// </summary>
		public const string DBGetQuestionAnswers = "EXEC dbo.eb_GetQuestionAnswers ";
		/// <summary>
		/// SQL for eb_GetQuestionGroupHeaders.
		/// </summary>
		public const string DBGetQuestionGroupHeaders = "EXEC dbo.eb_GetQuestionGroupHeaders ";
		/// <summary>
		/// SQL for eb_GetQuestions.
		/// </summary>
		public const string DBGetQuestions = "EXEC dbo.eb_GetQuestions ";
		/// <summary>
		/// SQL for eb_GetQuestionDecisions.
		/// </summary>
		public const string DBGetQuestionDecisions = "EXEC dbo.eb_GetQuestionDecisions ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestionAnswers.
		/// </summary>
		public const string DBInsertUpdateQuestionAnswers = "EXEC dbo.eb_InsertUpdateQuestionAnswers ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestionGroupDetails.
		/// </summary>
		public const string DBInsertUpdateQuestionGroupDetails = "EXEC dbo.eb_InsertUpdateQuestionGroupDetails ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestionGroupHeaders.
		/// </summary>
		public const string DBInsertUpdateQuestionGroupHeaders = "EXEC dbo.eb_InsertUpdateQuestionGroupHeaders ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestions.
		/// </summary>
		public const string DBInsertUpdateQuestions = "EXEC dbo.eb_InsertUpdateQuestions ";
		/// <summary>
		/// SQL for eb_UpdateQuestionSortOrder.
		/// </summary>
		public const string DBUpdateQuestionSortOrder = "EXEC dbo.eb_UpdateQuestionSortOrder ";
		/// <summary>
		/// SQL for eb_GetFlattenQuestionAnswers.
		/// </summary>
		public const string DBGetFlattenQuestionAnswers = "EXEC dbo.eb_GetFlattenQuestionAnswers ";
		/// <summary>
		/// SQL for eb_UpdateGuestLog.
		/// </summary>
		public const string DBUpdateGuestLog = "EXEC dbo.eb_UpdateGuestLog ";
		/// <summary>
		/// SQL for eb_GetTags.
		/// </summary>
		public const string DBGetTagList = "Exec eb_GetTags ";
		/// <summary>
		/// SQL for eb_GetRFTagTypes.
		/// </summary>
		public const string DBGetRFCodeTagTypeList = "Exec eb_GetRFTagTypes ";
		/// <summary>
		/// SQL for eb_GetRFLocations.
		/// </summary>
		public const string DBGetRFCodeLocationList = "Exec eb_GetRFLocations ";
		/// <summary>
		/// SQL for eb_GetContactTagHistory.
		/// </summary>
		public const string DBGetContactTagHistory = "Exec eb_GetContactTagHistory ";
		/// <summary>
		/// SQL for eb_InsertContactTagHistory.
		/// </summary>
		public const string DBInsertContactTagHistory = "Exec eb_InsertContactTagHistory ";
		/// <summary>
		/// SQL for eb_GetResourceTagHistory.
		/// </summary>
		public const string DBGetResourceTagHistory = "Exec eb_GetResourceTagHistory ";
		/// <summary>
		/// SQL for eb_InsertResourceTagHistory.
		/// </summary>
		public const string DBInsertResourceTagHistory = "Exec eb_InsertResourceTagHistory ";
		/// <summary>
		/// SQL for eb_AssignUserTag.
		/// </summary>
		public const string DBAssignUserTag = "Exec eb_AssignUserTag ";
		/// <summary>
		/// SQL for eb_AssignResourceTag.
		/// </summary>
		public const string DBAssignResourceTag = "Exec eb_AssignResourceTag ";
		/// <summary>
		/// SQL for eb_GetTagHistory.
		/// </summary>
		public const string DBGetRFCodeTagHistory = "Exec eb_GetTagHistory ";
		/// <summary>
		/// SQL for eb_UpdateRollCallStatus.
		/// </summary>
		public const string DBUpdateRollCallStatus = "Exec eb_UpdateRollCallStatus ";
		/// <summary>
		/// SQL for eb_InsertUpdateTags.
		/// </summary>
		public const string DBInsertUpdateTags = "Exec eb_InsertUpdateTags ";
		/// <summary>
		/// SQL for DBUpdateColumnCategoryPosition.
		/// </summary>
		public const string DBUpdateColumnCategoryPosition = "EXEC dbo.eb_UpdateColumnCategoryPosition ";
		/// <summary>
		/// SQL for eb_UpdateCustomColumnPosition.
		/// </summary>
		public const string DBUpdateCustomColumnPosition = "EXEC dbo.eb_UpdateCustomColumnPosition ";
		/// <summary>
		/// SQL for eb_DeleteFiles.
		/// </summary>
		public const string DBDeleteFiles = "EXEC dbo.eb_DeleteFiles ";
		/// <summary>
		/// SQL for eb_GetFiles.
		/// </summary>
		public const string DBGetFiles = "EXEC dbo.eb_GetFiles ";
		/// <summary>
		/// SQL for eb_InsertUpdateFiles.
		/// </summary>
		public const string DBInsertUpdateFiles = "EXEC dbo.eb_InsertUpdateFiles ";
		/// <summary>
		/// SQL for eb_UpdateCustomColumnFile.
		/// </summary>
		public const string DBUpdateCustomColumnFile = "EXEC dbo.eb_UpdateCustomColumnFile ";
		/// <summary>
		/// SQL for eb_GetContactGroupMoveAlerts.
		/// </summary>
		public const string DBGetContactGroupMoveAlerts = "EXEC dbo.eb_GetContactGroupMoveAlerts ";
		/// <summary>
		/// SQL for eb_InsertUpdateContactGroupMoveAlerts.
		/// </summary>
		public const string DBInsertUpdateContactGroupMoveAlerts = "EXEC dbo.eb_InsertUpdateContactGroupMoveAlerts ";
		/// <summary>
		/// SQL for eb_DeleteContactGroupMoveAlerts.
		/// </summary>
		public const string DBDeleteContactGroupMoveAlerts = "EXEC dbo.eb_DeleteContactGroupMoveAlerts ";
		/// <summary>
		/// SQL for eb_GetRollCallHeaders.
		/// </summary>
		public const string DBGetRollCallHeaders = "EXEC dbo.eb_GetRollCallHeaders ";
		/// <summary>
		/// SQL for eb_GetRollCallDetails.
		/// </summary>
		public const string DBGetRollCallDetails = "EXEC dbo.eb_GetRollCallDetails ";
		/// <summary>
		/// SQL for eb_InsertUpdateRollCallHeaders.
		/// </summary>
		public const string DBInsertUpdateRollCallHeaders = "EXEC dbo.eb_InsertUpdateRollCallHeaders ";
		/// <summary>
		/// SQL for eb_InsertUpdateRollCallDetails.
		/// </summary>
		public const string DBInsertUpdateRollCallDetails = "EXEC dbo.eb_InsertUpdateRollCallDetails ";
		/// <summary>
		/// SQL for eb_GetLocales.
		/// </summary>
		public const string DBGetLocales = "EXEC dbo.eb_GetLocales ";
		/// <summary>
		/// SQL for eb_GetCustomColumnOptionLocalization.
		/// </summary>
		public const string DBGetCustomColumnOptionLocalization = "EXEC dbo.eb_GetCustomColumnOptionLocalization ";
		/// <summary>
		/// SQL for eb_GetQuestionLocalization.
		/// </summary>
		public const string DBGetQuestionLocalization = "EXEC dbo.eb_GetQuestionLocalization ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestionLocalization.
		/// </summary>
		public const string DBInsertUpdateQuestionLocalization = "EXEC dbo.eb_InsertUpdateQuestionLocalization ";
		/// <summary>
		/// SQL for eb_GetQuestionProfiles.
		/// </summary>
		public const string DBGetQuestionProfiles = "EXEC dbo.eb_GetQuestionProfiles ";
		/// <summary>
		/// SQL for eb_InsertUpdateQuestionProfile.
		/// </summary>
		public const string DBInsertUpdateQuestionProfile = "EXEC dbo.eb_InsertUpdateQuestionProfile ";
		/// <summary>
		/// SQL for eb_DeleteQuestionProfile.
		/// </summary>
		public const string DBDeleteQuestionProfile = "EXEC dbo.eb_DeleteQuestionProfile ";
		/// <summary>
		/// SQL for eb_CloneQuestionProfile.
		/// </summary>
		public const string DBCloneQuestionProfile = "EXEC dbo.eb_CloneQuestionProfile ";
		/// <summary>
		/// SQL for eb_GetExportColumns.
		/// </summary>
		public const string DBGetExportColumns = "EXEC dbo.eb_GetExportColumns ";
		/// <summary>
		/// SQL for eb_InsertUpdateExportColumn.
		/// </summary>
		public const string DBInsertUpdateExportColumn = "EXEC dbo.eb_InsertUpdateExportColumn ";
		/// <summary>
		/// SQL for eb_DeleteExportColumn.
		/// </summary>
		public const string DBDeleteExportColumns = "EXEC dbo.eb_DeleteExportColumn ";
		/// <summary>
		/// SQL for DeleteImagesLibraries.
		/// </summary>
		public const string DBDeleteImagesLibraries = "EXEC dbo.DeleteImagesLibraries ";
		/// <summary>
		/// SQL for eb_InsertUpdateImages.
		/// </summary>
		public const string DBInsertUpdateImages = "EXEC dbo.eb_InsertUpdateImages ";
		/// <summary>
		/// SQL for GetImagesLibraries.
		/// </summary>
		public const string DBGetImagesLibraries = "EXEC dbo.GetImagesLibraries ";
		/// <summary>
		/// SQL for GetNextUnusedImage.
		/// </summary>
		public const string DBGetNextUnusedImage = "EXEC dbo.GetNextUnusedImage ";
		/// <summary>
		/// SQL for InsertUpdateImagesLibraries.
		/// </summary>
		public const string DBInsertUpdateImagesLibraries = "EXEC dbo.InsertUpdateImagesLibraries ";
		/// <summary>
		/// SQL for eb_GetImages.
		/// </summary>
		public const string DBGetImages = "EXEC dbo.eb_GetImages ";
		/// <summary>
		/// SQL for eb_AddImage.
		/// </summary>
		public const string BDProcAddImage = "Exec eb_AddImage ";
		/// <summary>
		/// SQL for eb_GetMyPictures.
		/// </summary>
		public const string BDProcGetMyPictures = "Exec eb_GetMyPictures ";
		/// <summary>
		/// SQL for eb_ImagesUpdateMyImages.
		/// </summary>
		public const string BDProcUpdateImages = "Exec eb_ImagesUpdateMyImages ";
		/// <summary>
		/// SQL for eb_ImagesRemove.
		/// </summary>
		public const string BDProcImagesRemove = "Exec eb_ImagesRemove ";
		/// <summary>
		/// SQL for GetReportTemplateList.
		/// </summary>
		public const string DBGetReportTemplateList = "EXEC dbo.GetReportTemplateList ";
		/// <summary>
		/// SQL for GetReportTemplate.
		/// </summary>
		public const string DBGetReportTemplate = "EXEC dbo.GetReportTemplate ";
		/// <summary>
		/// SQL for InsertUpdateReportTemplate.
		/// </summary>
		public const string DBInsertUpdateReportTemplate = "EXEC dbo.InsertUpdateReportTemplate ";
		/// <summary>
		/// SQL for DeleteQuestionExtendedProperties.
		/// </summary>
		public const string DBDeleteQuestionExtendedProperties = "EXEC dbo.DeleteQuestionExtendedProperties ";
		/// <summary>
		/// SQL for DeleteQuestionProfileExtendedProperties.
		/// </summary>
		public const string DBDeleteQuestionProfileExtendedProperties = "EXEC dbo.DeleteQuestionProfileExtendedProperties ";
		/// <summary>
		/// SQL for DeleteCustomColumnExtendedProperties.
		/// </summary>
		public const string DBDeleteCustomColumnExtendedProperties = "EXEC dbo.DeleteCustomColumnExtendedProperties ";
		/// <summary>
		/// SQL for GetQuestionExtendedProperties.
		/// </summary>
		public const string DBGetQuestionExtendedProperties = "EXEC dbo.GetQuestionExtendedProperties ";
		/// <summary>
		/// SQL for GetCustomColumnExtendedProperties.
		/// </summary>
		public const string DBGetCustomColumnExtendedProperties = "EXEC dbo.GetCustomColumnExtendedProperties ";
		/// <summary>
		/// SQL for GetQuestionProfileExtendedProperties.
		/// </summary>
		public const string DBGetQuestionProfileExtendedProperties = "EXEC dbo.GetQuestionProfileExtendedProperties ";
		/// <summary>
		/// SQL for InsertUpdateQuestionExtendedProperties.
		/// </summary>
		public const string DBInsertUpdateQuestionExtendedProperties = "EXEC dbo.InsertUpdateQuestionExtendedProperties ";
		/// <summary>
		/// SQL for InsertUpdateQuestionProfileExtendedProperties.
		/// </summary>
		public const string DBInsertUpdateQuestionProfileExtendedProperties = "EXEC dbo.InsertUpdateQuestionProfileExtendedProperties ";
		/// <summary>
		/// SQL for InsertUpdateCustomColumnExtendedProperties.
		/// </summary>
		public const string DBInsertUpdateCustomColumnExtendedProperties = "EXEC dbo.InsertUpdateCustomColumnExtendedProperties ";
		/// <summary>
		/// SQL for GetExtendedProperties.
		/// </summary>
		public const string DBGetExtendedProperties = "EXEC dbo.GetExtendedProperties ";
		/// <summary>
		/// SQL for GetResourcesCurrentStatus.
		/// </summary>
		public const string DBGetResourcesCurrentStatus = "EXEC dbo.GetResourcesCurrentStatus ";
		/// <summary>
		/// SQL for GetResourceStatusesList.
		/// </summary>
		public const string DBGetResourceStatusesList = "EXEC dbo.GetResourceStatusesList ";
		/// <summary>
		/// SQL for GetResourceStatusTypes.
		/// </summary>
		public const string DBGetResourceStatusTypes = "EXEC dbo.GetResourceStatusTypes ";
		/// <summary>
		/// SQL for SetResourcesStatus.
		/// </summary>
		public const string DBSetResourcesStatus = "EXEC dbo.SetResourcesStatus ";
		/// <summary>
		/// SQL for AddPasswordResetRequest.
		/// </summary>
		public const string DBAddPasswordResetRequest = "EXEC dbo.eb_InsertPasswordResetRequest ";
		/// <summary>
		/// SQL for LoadUserIntegrations.
		/// </summary>
		public const string DBda_LoadUserIntegrations = "EXEC dbo.da_LoadUserIntegrations ";
		/// <summary>
		/// SQL for LoadUserIntegrationSyncTypes.
		/// </summary>
		public const string DBda_LoadUserIntegrationSyncTypes = "EXEC dbo.da_LoadUserIntegrationSyncTypes ";
		/// <summary>
		/// SQL for LoadAdminUsers.
		/// </summary>
		public const string DBda_LoadAdminUsers = "EXEC da_LoadAdminUsers ";
		/// <summary>
		/// Comm error.
		/// </summary>
		public const string ErrDBCommunication = "Error when loading or saving data.  Click 'Details' for more information.";
		/// <summary>
		/// Log on first.
		/// </summary>
		public const string ErrLogOnFirst = "You must log on first.";
		/// <summary>
		/// Status first.
		/// </summary>
		public const string ErrStatusFirst = "You must select status first.";
		/// <summary>
		/// Invalid User.
		/// </summary>
		public const string ErrInvalidUser = "Invalid User Name or Password.";
		/// <summary>
		/// Invalid auto log on.
		/// </summary>
		public const string ErrInvalidAutoLogOn = "Invalid User Name and Password for auto log on.";
		/// <summary>
		/// Empty User.
		/// </summary>
		public const string ErrEmptyUser = "User Name or Password can not be empty.";
		/// <summary>
		/// error in status hitory view.
		/// </summary>
		public const string ErrInvalidDate = "Invalid date, End Date cannot be before Start Date.";
		/// <summary>
		/// Invalid value.
		/// </summary>
		public const string ErrInvalidValue = "Invalid value.";
		/// <summary>
		/// Restart Outlook.
		/// </summary>
		public const string ErrRestartOutlook = "New settings will be applied after you restart your Outlook application.";
		/// <summary>
		/// Min Refresh Interval.
		/// </summary>
		public const string ErrMinRefreshInterval = "The refresh interval must be at least 30 seconds.";
		/// <summary>
		/// Min Mini Column Number.
		/// </summary>
		public const string ErrMinMiniColumnNumber = "The minimum number of columns is one.";
		/// <summary>
		/// Invalid outlook version.
		/// </summary>
		public const string ErrInvalidOutlookVersion = "This operation cannot work on this version of Outlook.";
		/// <summary>
		/// Invalid connection during test connection.
		/// </summary>
		public const string ErrConnectionFailed = "Test connection failed.";
		/// <summary>
		/// Invalid authentication.
		/// </summary>
		public const string ErrAuthenticationFailed = "Test authentication failed.";
		/// <summary>
		/// Must at least select one column.
		/// </summary>
		public const string ErrAtLeastOneColumn = "You must at least select one column.";
		/// <summary>
		/// Must at least select one item to refresh.
		/// </summary>
		public const string ErrAtLeastOneItem = "You must select at least one item.";
		/// <summary>
		/// Invalid button ammount.
		/// </summary>
		public const string ErrButtonAmount = "The number of Days, Hours or Minites must be greater than 0.";
		/// <summary>
		/// Invalid sync day.
		/// </summary>
		public const string ErrSyncDay = "The Synchronization days must be greater than 0.";
		/// <summary>
		/// Invalid sync interval.
		/// </summary>
		public const string ErrSyncInterval = "The Synchronization interval must be greater than 0.";
		/// <summary>
		/// Invalid chat server port.
		/// </summary>
		public const string ErrChatServerPort = "The chat server port must be greater than 0.";
		/// <summary>
		/// Invalid columns number.
		/// </summary>
		public const string ErrMinMiniColumnNumberFormat = "Invalid Columns number.";
		/// <summary>
		/// Invalid Refresh Interval.
		/// </summary>
		public const string ErrMinRefreshIntervalFormat = "The Refresh Interval specified on the Views tab is invalid. Please enter a value between 30 and 999 seconds.";
		/// <summary>
		/// Two buttons with the same value.
		/// </summary>
		public const string ErrButtonWithSameValue = "Sorry, you cannot configure two buttons to have the same duration.";
		/// <summary>
		/// Expired version.
		/// </summary>
		public const string ErrExpired = "Your current version is expired{0}.\r\nGo to this link to upgrade your version https://product.example/Releases";
		/// Error loading CurVer key.
		public const string ErrOutlookNotInstalledProperly = "There was an error attempting to read the current version of Outlook installed.  Please verify that the registry key “HKEY_CLASSES_ROOT\\Outlook.Application\\CurVer” has a “(Default)” REG_SZ entry with a value such as “Outlook.Application.11”.  If this does not exist and Outlook is installed, you may need to repair the installation to fix the problem.";
		/// Error both programs not running as the same integrity level.
		public const string ErrSyncInterfaceNotRunningInSameIntegrityLevel = "Either Workplace is running as the Administrator while {0} is running as the Current User, or Workplace is running as the Current User and {0} is running as the Administrator. Both programs need to be running as the Current User, or both programs need to be running as the Administrator.";
		/// <summary>
		/// Outlook is not installed.
		/// </summary>
		public const string ErrOutlookNotInstalled = "Outlook is not installed.";
		/// <summary>
		/// GroupWise is not installed.
		/// </summary>
		public const string ErrGroupWiseNotInstalled = "GroupWise is not installed.";
		/// <summary>
		/// GroupWise is not allowed inside Outlook.
		/// </summary>
		public const string ErrGroupWiseNotAllowedFromOutlook = "GroupWise is not allowed inside Outlook.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeAdd = "Error in adding Payroll Type.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeEdit = "Error in editing payroll Type.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeDelete = "Error in deleting payroll Type.";
		/// <summary>
		/// List error.
		/// </summary>
		public const string ErrEmployeelistEdit = "Error in editing employee list.";
		/// <summary>
		/// List error.
		/// </summary>
		public const string ErrEmployeeListAdd = "Error in Adding employee list.";
		/// <summary>
		/// List error.
		/// </summary>
		public const string ErrEmployeeListDelete = "Error in deleting employee list.";
		/// <summary>
		/// Timecard error.
		/// </summary>
		public const string ErrNoContactHasTimecard = "\nNone of selected contact(s) has timecard.";
		/// <summary>
		/// Windows authentication error.
		/// </summary>
		public const string ErrInvalidWinAuthOnInternet = "Windows Authentication is not available for Cloud Customers";
		/// <summary>
		/// Auto update error.
		/// </summary>
		public const string ErrCannotEditAutoUpdate = "Modifing Auto Update settings is not allowed for Cloud Customers";
		/// <summary>
		/// Status change from kiosk only error.
		/// </summary>
		public const string ErrOnlyAllowStatusUpdatesFromKiosk = "Changing status is prevented from this application according to your company settings, you can change it from Kiosk only.";
		/// <summary>
		/// Select contact.
		/// </summary>
		public const string MsgSelectContact = "You must select a contact or more.";
		/// <summary>
		/// Please wait chat message not sent yet.
		/// </summary>
		public const string MsgPleaseWaitSendingChats = "Please wait while sending previous messages.";
		/// <summary>
		/// Export location error.
		/// </summary>
		public const string MsgExportLocation = "You insert an export location.";
		/// <summary>
		/// export extenstion error.
		/// </summary>
		public const string MsgExtenstion = "You must insert a file extension.";
		/// <summary>
		/// select employee error.
		/// </summary>
		public const string MsgSelectEmployee = "You must select an employee first.";
		/// <summary>
		/// Template Name Message Required
		/// </summary>
		public const string MsgSelectTemplatePayrollTypes = "You must select a template name first.";
		/// <summary>
		/// select payroll type error.
		/// </summary>
		public const string MsgSelectPayrollTypes = "You must select a payroll type first.";
		/// <summary>
		/// Missing data error.
		/// </summary>
		public const string MsgDataMissing = "\nPlease fill the required fields.";
		/// <summary>
		/// Template name error.
		/// </summary>
		public const string MsgEnterTemplateName = "\nYou must enter a template name.";
		/// <summary>
		/// Timecard template error.
		/// </summary>
		public const string ErrTemplatePayrollTypesAdd = "Error in adding Timecard Template.";
		/// <summary>
		/// Timecard template error.
		/// </summary>
		public const string ErrTemplatePayrollTypesEdit = "Error in editing TimeCard Template.";
		/// <summary>
		/// Timecard template error.
		/// </summary>
		public const string ErrTemplatePayrollTypesDelete = "Error in deleting TimeCard Template.";
		/// <summary>
		/// Select Payroll Type error.
		/// </summary>
		public const string MsgSelectPayrollTypeStatuses = "You must select a payroll from the list.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeStatusessAdd = "Error in adding Payroll Type.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeStatusessEdit = "Error in editing Payroll Type.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeStatuses = "Error in deleting Payroll Type.";
		/// <summary>
		/// contact Timecard error.
		/// </summary>
		public const string ErrContactTimecardAdd = "Error in adding contact time card.";
		/// <summary>
		/// contact Timecard error.
		/// </summary>
		public const string ErrContactTimecardEdit = "Error in Editing contact time card.";
		/// <summary>
		/// Timecard error.
		/// </summary>
		public const string ErrTimeCardDelete = "Error in Deleting TimeCard.";
		/// <summary>
		/// Timecard error.
		/// </summary>
		public const string ErrGetContactTimeCards = "Error in loading contact timeCard.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeName = "\nYou must insert payroll type name.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollNeedOneStatus = "\nPayroll must have at least one status.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrAfterPerWeek = " The after hour per week is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrAfterPerWeekFormat = "The after hour per week is not in the correct format.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMaxPerWeek = " The maximum hour per week is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMaxPerWeekFormat = "The maximum hour per week is not in the correct format.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrAfterPerDay = " The after hour per day is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrAfterPerDayFormat = "The after hour per day is not in the correct format.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMaxPerDay = " The maximum hour per day is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMaxPerDayFormat = "The maximum hour per day is not in the correct format.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrNoWeekdaysChecked = "You must check at least one weekday to include in this payroll type.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMinutesForLunch = "The minutes to deduct is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrMinutesForLunchFormat = "The minutes to deduct is not in the correct format.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrShiftLength = "The length of shift for automatic deduction is required.";
		/// <summary>
		/// Payroll Type Error.
		/// </summary>
		public const string ErrShiftLengthFormat = "The length of shift is not in the correct format.";
		/// <summary>
		/// List name error.
		/// </summary>
		public const string ErrListName = "List name is required.";
		/// <summary>
		/// Time in minutes error.
		/// </summary>
		public const string ErrTimeInMinutes = "you must enter valid time from 1 to 60 minutes.";
		/// <summary>
		/// Select status error.
		/// </summary>
		public const string ErrSelectStatus = "You must select status.";
		/// <summary>
		/// Status history error.
		/// </summary>
		public const string ErrStatusHistory = "Error modifing status history.";
		/// <summary>
		/// select contact status.
		/// </summary>
		public const string ErrSelectContact = "\nPlease select a contact.";
		/// <summary>
		/// pending operation error.
		/// </summary>
		public const string ErrPendingOperation = "\nPlease save or cancel pending operation.";
		/// <summary>
		/// select time card error.
		/// </summary>
		public const string ErrSelectTimeCard = "\nPlease select a timecard.";
		/// <summary>
		/// select payroll type error.
		/// </summary>
		public const string ErrSelectPayrollType = "Please select a payroll type.";
		/// <summary>
		/// Payroll template error.
		/// </summary>
		public const string ErrSelectPayrollTemplate = "\nPlease select a payroll template.";
		/// <summary>
		/// select valid date.
		/// </summary>
		public const string ErrValidDateTime = "Please select valid date.";
		/// <summary>
		/// status history permission error.
		/// </summary>
		public const string ErrStatusHistoryModificationsDisabled = "You do not have the permission to modify the Status History.";
		/// <summary>
		/// permission error.
		/// </summary>
		public const string ErrSorryYouDontHavePermission = "Sorry, you do not have the permission.";
		/// <summary>
		/// resources check in/out permission error.
		/// </summary>
		public const string ErrPermissionCheckInOutResources = "Sorry, you do not have permission to check in/out resources.";
		/// <summary>
		/// select timecard to delete.
		/// </summary>
		public const string MsgSelectTimecardToDelete = "Please select a timecard to delete.";
		/// <summary>
		/// error must select contacts.
		/// </summary>
		public const string ErrSelectContacts = "\nYou must select some contacts in order to save timecard list.";
		/// <summary>
		/// Error must select an export template.
		/// </summary>
		public const string ErrSelectExportTemplate = "\nPlease select an export template.";
		/// <summary>
		/// Error must select an export folder.
		/// </summary>
		public const string ErrSelectFolderExport = "\nPlease select a valid folder to export to.";
		/// <summary>
		/// Error must enter a valid folder path.
		/// </summary>
		public const string ErrInvalidFolderPath = "\nPlease enter a valid folder path.";
		/// <summary>
		/// Payroll error.
		/// </summary>
		public const string ErrPayrollTypeAddDuplication = "\nError in adding Payroll Type, the payroll type name or Payroll type export header is already exist";
		/// <summary>
		/// Employee list duplication error.
		/// </summary>
		public const string ErrEmployeeListAddDuplication = "Error in adding employee list, the list name is already exist";
		/// <summary>
		/// Timecard template duplication error.
		/// </summary>
		public const string ErrTimeCardtemplateAddDublication = "The template name already exists. Please specify a different template name or select the existing template and edit it.";
		/// <summary>
		/// Missing data error.
		/// </summary>
		public const string ErrMissingDate = "\nThere are a missing or error in data";
		/// <summary>
		/// Delete status error.
		/// </summary>
		public const string ErrDeleteStatus = "\nYou can only delete a non deleted status";
		/// <summary>
		/// Edit status error.
		/// </summary>
		public const string ErrEditStatus = "\nYou can only edit a non deleted status";
		/// <summary>
		/// Chat disabled.
		/// </summary>
		public const string ErrChatDisabledForOrg = "Sorry, chat is currently disabled for your organization.";
		/// <summary>
		/// cannot update status.
		/// </summary>
		public const string ErrPreviousStatusEdit = "You cannot edit previous status.\nPlease select the day before to edit it.";
		/// <summary>
		/// Unhandled exception.
		/// </summary>
		public const string ErrUnhandledException = "Sorry for the inconvenience. Please contact your administrator about this problem.";
		/// <summary>
		/// Unhandled exception.
		/// </summary>
		public const string ErrUnhandledExceptionTerminating = "Sorry for the inconvenience. Save your work because the application is closing.\r\nPlease contact your administrator about this problem.";
		/// <summary>
		/// Outlook Busy.
		/// </summary>
		public const string ErrOutlookBusy = "Workplace application cannot access the Outlook because it is busy, please try again later.";
		/// <summary>
		/// Feature not licensed.
		/// </summary>
		public const string ErrAddonIsNotLicensed = "Sorry, this feature is not licensed, please contact sales.";
		/// <summary>
		/// Feature not licensed with link.
		/// </summary>
		public const string ErrAddonIsNotLicensedWithLink = "Sorry, this feature is not licensed, please contact sales.\r\nhttps://www.workplace.example/contact/";

		/// <summary>
		/// Skype username required.
		/// </summary>
		public const string ErrSkypeUsernameRequired = "Skype Username is required.";
		/// <summary>
		/// Skype password required.
		/// </summary>
		public const string ErrSkypePasswordRequired = "Skype Password is required.";
		/// <summary>
		/// Cannot dial my number.
		/// </summary>
		public const string ErrCannotDailMyNumber = "You cannot dial your own phone number.";
		/// <summary>
		/// User Id must be numeric.
		/// </summary>
		public const string ErrUserIdMustBeNumeric = "User ID must be numeric value.";
		/// <summary>
		/// Error when viewing log
		/// </summary>
		public const string ErrViewLog = "Error when attempting to load the logs.";
		/// <summary>
		/// Error while setting status.
		/// </summary>
		public const string ErrSetStatus = "Error when setting status.";
		/// <summary>
		/// Error when closing application
		/// </summary>
		public const string ErrCloseApp = "Error when closing Workplace.";
		/// <summary>
		/// Error when saving
		/// </summary>
		public const string ErrSave = "Error when saving.";
		/// <summary>
		/// Error when refreshing grid.
		/// </summary>
		public const string ErrGrid = "Error when loading or refreshing the grid.";
		/// <summary>
		/// Error correcting web address.
		/// </summary>
		public const string ErrWebAddress = "Error when attempting to correct the web address.";
		/// <summary>
		/// Error close a form.
		/// </summary>
		public const string ErrCloseForm = "Error when closing the form.";
		/// <summary>
		/// Error loading or playing a sound file.
		/// </summary>
		public const string ErrSoundFile = "Error when loading or playing a sound file.";
		/// <summary>
		/// Microsoft Authentication Failed.
		/// </summary>
		public const string ErrMicrosoftAuthenticationFailed = "Microsoft authentication failed.";
		/// <summary>
		/// Error header.
		/// </summary>
		public const string ErrErrorHeader = "Workplace Error";
		/// <summary>
		/// Warning Header.
		/// </summary>
		public const string ErrWarningHeader = "Workplace Warning";
		/// <summary>
		/// Info header.
		/// </summary>
		public const string ErrInfoHeader = "Workplace Info";
		/// <summary>
		/// Question header.
		/// </summary>
		public const string ErrQuestionHeader = "Workplace Question";
		/// <summary>
		/// Sync finished.
		/// </summary>
		public const string MsgSyncFinished = "Synchronization Finished.";
		/// <summary>
		/// Confirmed connection succeeded.
		/// </summary>
		public const string MsgConnectionSucceeded = "Test connection succeeded.";
		/// <summary>
		/// Confirmed authentication succeeded.
		/// </summary>
		public const string MsgAuthenticationSucceeded = "Test Authentication succeeded.";
		/// <summary>
		///  Helpdesk message.
		/// </summary>
		public const string MsgHelpdesk = "You have successfully submitted a help desk request.\r\nWe will address your concerns as quickly as possible.";
		/// <summary>
		/// Workplace application is in tray.
		/// </summary>
		public const string MsgProgramInTray = "Workplace application is already running, please check your system tray.";
		/// <summary>
		/// Update message.
		/// </summary>
		public const string MsgUpdating = "Updating...";
		/// <summary>
		/// Please dismiss update dialog.
		/// </summary>
		public const string MsgDismissUpdateForm = "Please dismiss the update dialog first to be able to login.";
		/// <summary>
		/// Press apply to load status image.
		/// </summary>
		public const string MsgPressApply = "Press Apply to refresh Status items.";
		/// <summary>
		/// Saved title.
		/// </summary>
		public const string MsgSavedTitle = "Saved";
		/// <summary>
		/// Update succeeded.
		/// </summary>
		public const string MsgUserUpdatedSucceeded = "User Information updated successfully!";
		/// <summary>
		/// Update succeeded.
		/// </summary>
		public const string MsgUserUpdatedSucceededTitle = "Successful Update!";
		/// <summary>
		/// Add succeeded.
		/// </summary>
		public const string MsgUserInsertedSucceded = "User added successfully!";
		/// <summary>
		/// Add succeeded.
		/// </summary>
		public const string MsgUserInsertedSuccededTitle = "Successfully Added User";
		/// <summary>
		/// Enable confirmation.
		/// </summary>
		public const string MsgEnableUserTitle = "Confirm Enable";
		/// <summary>
		/// Disable confirmation.
		/// </summary>
		public const string MsgDisableUserTitle = "Confirm Disable";
		/// <summary>
		/// Message title.
		/// </summary>
		public const string MsgDeleteTitle = "Confirm Delete";
		/// <summary>
		/// Delete confirmation.
		/// </summary>
		public const string MsgDeleteConfirmation = "Are you sure you want to delete this list?";
		/// <summary>
		/// Delete confirmation.
		/// </summary>
		public const string MsgDeletePayrollConfirmation = "Are you sure you want to delete this payroll type: ";
		/// <summary>
		/// Delete confirmation.
		/// </summary>
		public const string MsgDeletePayrollTemplateConfirmation = "Are you sure you want to delete this payroll template: ";
		/// <summary>
		/// No timecard created.
		/// </summary>
		public const string MsgNoTimecardCreated = "No timecard is created";
		/// <summary>
		/// Delete status confirmation.
		/// </summary>
		public const string MsgDeleteStatusConfirmation = "Are you sure you want to delete the selected status?";
		/// <summary>
		/// Print fail.
		/// </summary>
		public const string MsgFailPrintSheet = "Failed to contact the printer.";
		/// <summary>
		/// Confirm delete timecards.
		/// </summary>
		public const string MsgConfirmDeleteTimeCards = "Are you sure you want to delete all selected time cards?";
		/// <summary>
		/// Confirm Process timecards.
		/// </summary>
		public const string MsgConfirmProcessTimeCards = "Are you sure you wish to process selected timecards?";
		/// <summary>
		/// Confirm rebuild payroll results.
		/// </summary>
		public const string MsgConfirmRebuildPayrollResult = "Would you like to rebuild the payroll results?";
		/// <summary>
		/// Confirm Overwrite file.
		/// </summary>
		public const string MsgConfirmOverwriteFile = "Export file already exists.\nDo you want to overwrite the existing file?";
		/// <summary>
		/// Query for eb_GetDoors.
		/// </summary>
		public const string DBGetDoors = "EXEC dbo.eb_GetDoors ";
		/// <summary>
		/// Query for eb_InsertUpdateDoors.
		/// </summary>
		public const string DBInsertUpdateDoors = "EXEC dbo.eb_InsertUpdateDoors ";
		/// <summary>
		/// Query for eb_DeleteDoor.
		/// </summary>
		public const string DBDeleteDoor = "EXEC dbo.eb_DeleteDoor ";

		/// <summary>
		/// Com operation aborted.
		/// </summary>
		public const string ComErrOperationAborted = "-2147467260";
		/// <summary>
		/// Com unknown error.
		/// </summary>
		public const string ComErrUnknown = "-2146827864";
		/// <summary>
		/// Com app busy.
		/// </summary>
		public const string ComBusyApp = "-2147417846";
		/// <summary>
		/// Help Pages.
		/// </summary>
		public static class HelpPage
		{
			/// <summary>
			/// EIOBoard.
			/// </summary>
			public const string EIOBoard = "Introduction.htm";
			/// <summary>
			/// Introduction.
			/// </summary>
			public const string Intro = "Intro.htm";
			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStarted = "Getting_Started.htm";

			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedExistingUsers = "Existing_Users.htm";
			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedExistingUsersAuthentication = "Existing_Users.htm#Authentication";
			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedExistingUsersCongratulations = "Existing_Users.htm#ExistingusersCongratulations";

			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedFreeTrial = "Free_Trial.htm";
			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedFreeTrialRegisterforaTrial = "Free_Trial.htm#RegisterforaTrial";
			/// <summary>
			/// Getting started.
			/// </summary>
			public const string GettingStartedFreeTrialCongratulations = "Free_Trial.htm#TrialusersCongratulations";

			/// <summary>
			/// Log on to EIOBoard
			/// </summary>
			public const string LogintoEIOBoard = "Login.htm";
			/// <summary>
			/// Forgot Password
			/// </summary>
			public const string ForgotPassword = "Login.htm#Forgotyourpassword";

			/// <summary>
			/// Update license key.
			/// </summary>
			public const string LogintoEIOBoardUpdateLicenseKey = "Login.htm#UpdateLicenseKey";
			/// <summary>
			/// EIOBoard Navigation.
			/// </summary>
			public const string EIOBoardNavigation = "EIOBoard_Navigation.htm";
			/// <summary>
			/// Description of the view.
			/// </summary>
			public const string TypeofViews = "Views.htm";
			/// <summary>
			/// Standard View.
			/// </summary>
			public const string EIOBoardNavigationStandardView = "Views.htm#TheStandardview";
			/// <summary>
			/// Mini View.
			/// </summary>
			public const string EIOBoardNavigationMiniView = "Views.htm#TheMiniview";
			/// <summary>
			/// right-click options.
			/// </summary>
			public const string ReceptionistComment = "Right-Click_Options.htm";
			/// <summary>
			/// Customer View.
			/// </summary>
			public const string EIOBoardNavigationCustomersView = "Customers.htm";
			/// <summary>
			/// Resources View.
			/// </summary>
			public const string EIOBoardNavigationResourcesView = "Resources2.htm";
			/// <summary>
			/// Guest View.
			/// </summary>
			public const string EIOBoardNavigationGuestsView = "Guests.htm";
			/// <summary>
			/// Guests Assign User ID.
			/// </summary>
			public const string AssignUserID = "Guests.htm#AssignuserID";
			/// <summary>
			/// Guests Sign in.
			/// </summary>
			public const string GuestSignIn = "Guests.htm#GuestSignIn";
			/// <summary>
			/// Guest Enter Your Compnay.
			/// </summary>
			public const string GuestEnterYourCompany = "Guests.htm#EnterYourCompany";
			/// <summary>
			/// Guests Who are you here to see.
			/// </summary>
			public const string GuestWhoAreYouHereToSee = "Guests.htm#WhoAreYouHereToSee";
			/// <summary>
			/// Guests Enter Your ID.
			/// </summary>
			public const string GuestPleaseEnterYourID = "Guests.htm#PleaseEnterYourID";
			/// <summary>
			/// Guest Confirmation.
			/// </summary>
			public const string GuestConfirmation = "Guests.htm#Confirmation";

			/// <summary>
			/// EIOBoard Navigation Toolbar.
			/// </summary>
			public const string EIOBoardNavigationToolbar = "Introduction.htm";
			/// <summary>
			/// ContactDetails.
			/// </summary>
			public const string ContactDetails = "Contact_Details.htm";
			/// <summary>
			/// Status History.
			/// </summary>
			public const string ContactDetailsStatusHistory = "Contact_Details.htm#StatusHistory";
			/// <summary>
			/// Future Statuses.
			/// </summary>
			public const string ContactDetailsFutureStatuses = "Contact_Details.htm#FutureStatus";
			/// <summary>
			/// Notes.
			/// </summary>
			public const string ContactDetailsNotes = "Contact_Details.htm#Notes";
			/// <summary>
			/// Edit Contact Info.
			/// </summary>
			public const string EditContactInfo = "Contact_Details.htm#EditContactInfo";
			/// <summary>
			/// Update Status.
			/// </summary>
			public const string UpdateStatus = "Status.htm";
			/// <summary>
			/// Update Future Status.
			/// </summary>
			public const string UpdateFutureStatus = "Status.htm#FutureStatus";
			/// <summary>
			/// Search page.
			/// </summary>
			public const string Search = "Search.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string Settings = "Settings.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsGeneralTab = "General_Settings.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsViewsTab = "View.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsToolbarTab = "Toolbar.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsDefaultStatusTab = "Default_Status.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsUpdateStatusTab = "Update_Status.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsChatTab = "chat_settings.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsCalendarSyncTab = "Calendar_Sync.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsAutoSyncTab = "Auto_Sync.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsNotesTab = "Notes2.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsAlertsTab = "AlertsSettings.htm";
			/// <summary>
			/// Settings page.
			/// </summary>
			public const string SettingsIntegrationTab = "Integration.htm";
			/// <summary>
			/// Update EIOBoard.
			/// </summary>
			public const string UpdateEIOBoard = "Settings.htm#CheckforUpdate";
			/// <summary>
			/// Administrator page.
			/// </summary>
			public const string Admin = "Administrator.htm";
			/// <summary>
			/// Administrator page for organizations.
			/// </summary>
			public const string Organizations = "Organizations.htm";
			/// <summary>
			/// Administrator Users page.
			/// </summary>
			public const string AdminUsers = "Users.htm";
			/// <summary>
			/// Administrator Users Information.
			/// </summary>
			public const string AdminUserInformation = "Users.htm#UserInformation";
			/// <summary>
			/// Administrator Users Pictures.
			/// </summary>
			public const string ContactImages = "Users.htm#Pictures";
			/// <summary>
			/// Administrator Import page.
			/// </summary>
			public const string UserImport = "Users.htm#Overview";
			/// <summary>
			/// Administrator Import page.
			/// </summary>
			public const string UserImportFrom = "Users.htm#ImportFrom";
			/// <summary>
			///Administrator Import page.
			/// </summary>
			public const string UserImportMatchColumns = "Users.htm#MatchColumns";
			/// <summary>
			/// Administrator Import page.
			/// </summary>
			public const string UserImportConfirm = "Users.htm#ConfirmImport";
			/// <summary>
			/// Administrator Import summary.
			/// </summary>
			public const string UserImportSummery = "Users.htm#Summary";
			/// <summary>
			/// Administrator Fields page.
			/// </summary>
			public const string AdminFields = "Fields.htm";
			/// <summary>
			///Administrator Groups and locations.
			/// </summary>
			public const string AdminGroupsLocations = "Manage_Groups___Locations.htm";
			/// <summary>
			///Administrator Groups and locations.
			/// </summary>
			public const string AdminGroupsLocationsMembers = "Manage_Groups___Locations.htm#Members";
			/// <summary>
			///Administrator Status page.
			/// </summary>
			public const string AdminStatuses = "Status_Management.htm";
			/// <summary>
			///Administrator Status page.
			/// </summary>
			public const string StatusColor = "Status_Management.htm#StatusColor";
			/// <summary>
			///Administrator Organizational page.
			/// </summary>
			public const string AdminCompanySettings = "Company_Settings.htm";
			/// <summary>
			///Administrator Organizational page.
			/// </summary>
			public const string AdminCompanyUserSettings = "company_user_settings.htm";
			/// <summary>
			///Administrator Operation Hours page.
			/// </summary>
			public const string AdminHoursOfOperations = "Hours_Of_Operation.htm";
			/// <summary>
			///Administrator Resources page.
			/// </summary>
			public const string AdminResources = "Resources_Administrator.htm";
			/// <summary>
			///Administrator representatives page.
			/// </summary>
			public const string AdminCustomers = "My_Customers.htm";
			/// <summary>
			/// Administrator Edit Customer Types.
			/// </summary>
			public const string EditContactTypes = "My_Customers.htm#EditContactType";
			/// <summary>
			///Administrator Edit Customers.
			/// </summary>
			public const string AdminCustomersEdit = "My_Customers.htm#AddEditDeleteACustomer";
			/// <summary>
			///Administrator Customer Contacts.
			/// </summary>
			public const string CustomerContacts = "My_Customers.htm#Contacts";
			/// <summary>
			///Administrator Timecard page.
			/// </summary>
			public const string AdminTimecard = "Timecard.htm";
			/// <summary>
			///Administrator Payroll Types.
			/// </summary>
			public const string AdminPayrollTypes = "Timecard.htm#PayrollTypes";
			/// <summary>
			///Administrator Export Payroll Templates.
			/// </summary>
			public const string AdminExportPayrollTemplates = "Timecard.htm#ExportPayrollTemplates";
			/// <summary>
			///Administrator Telephony page.
			/// </summary>
			public const string AdminTelephone = "Telephone.htm";
			/// <summary>
			///Administrator Marquee page.
			/// </summary>
			public const string AdminMarquee = "Marquee.htm";
			/// <summary>
			///Administrator Notes page.
			/// </summary>
			public const string AdminNotes = "Notes.htm";
			/// <summary>
			///Administrator Filters page.
			/// </summary>
			public const string AdminFilters = "filters.htm";
			/// <summary>
			///Administrator Quick Pick Messages page.
			/// </summary>
			public const string AdminQuickPickMessages = "quick_pick_messages.htm";

			/// <summary>
			/// More page.
			/// </summary>
			public const string More = "More.htm";

			/// <summary>
			/// Group Status page.
			/// </summary>
			public const string GroupStatus = "GroupStatus.htm";
			/// <summary>
			/// Chat page.
			/// </summary>
			public const string Chat = "Chat.htm";
			/// <summary>
			/// Chat History page.
			/// </summary>
			public const string ChatHistory = "Chat_History.htm";
			/// <summary>
			/// Send Test Message page.
			/// </summary>
			public const string SendTextMessage = "Text_Message.htm";
			/// <summary>
			/// Send Note.
			/// </summary>
			public const string SendNote = "Send_Note.htm";
			/// <summary>
			/// Normal.
			/// </summary>
			public const string SendNoteNormal = "Send_Note.htm#Normal";
			/// <summary>
			/// Send Note WYWO page.
			/// </summary>
			public const string SendNoteWYWO = "Send_Note.htm#WYWO";
			/// <summary>
			/// Read Notes page.
			/// </summary>
			public const string ReadNotes = "Read_Notes.htm";
			/// <summary>
			/// Note Details.
			/// </summary>
			public const string NoteDetails = "Read_Notes.htm#NoteDetails";
			/// <summary>
			/// Calendar page.
			/// </summary>
			public const string Calendar = "Calendar.htm";
			/// <summary>
			/// Calendar page.
			/// </summary>
			public const string CalendarManagement = "Calendar.htm#CalendarManagement";
			/// <summary>
			/// Resource Calendar View.
			/// </summary>
			public const string CalendarResources = "Calendar.htm#ResourceCalendar";
			/// <summary>
			/// Filter Resources.
			/// </summary>
			public const string CalendarFilterResources = "Calendar.htm#FilterResources";
			/// <summary>
			/// Calendar report.
			/// </summary>
			public const string CalendarReport = "Calendar.htm#PrintAppointment";
			/// <summary>
			/// Synchronize page.
			/// </summary>
			public const string Synchronize = "Synchronize.htm";
			/// <summary>
			/// Contact Sync.
			/// </summary>
			public const string SynchronizeContact = "Synchronize.htm#ContactSync";
			/// <summary>
			/// Single Contact Sync.
			/// </summary>
			public const string SynchronizeSingleContact = "Synchronize.htm#SyncaSingleContactInfo";
			/// <summary>
			/// Resource wizard page
			/// </summary>
			public const string ResourceWizard = "ResourcesWizard.htm";
			/// <summary>
			/// Resource wizard page
			/// </summary>
			public const string ResourceWizardSelectTimeAndResources = "ResourcesWizard.htm#SelectTimeandResources";
			/// <summary>
			/// Resource wizard page
			/// </summary>
			public const string ResourceWizardSelectContacts = "ResourcesWizard.htm#SelectContacts";
			/// <summary>
			/// Resource wizard page
			/// </summary>
			public const string ResourceWizardAdv = "ResourcesWizard.htm#AdvancedConfirmation";
			/// <summary>
			///Resource wizard check modify future status message
			/// </summary>
			public const string ResourceWizardModifyFSMessage = "ResourcesWizard.htm#ModifyFutureStatusMessage";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string Timesheets = "Timesheets.htm";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimeRecords = "Review_Time.htm";
			/// <summary>
			/// Status History page.
			/// </summary>
			public const string StatusHistoryReview = "Review_Time.htm#StatusHistoryReview";
			/// <summary>
			/// Status History page.
			/// </summary>
			public const string EditStatusHistory = "Review_Time.htm#AddEditStatus";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecards = "Create_Timecards.htm";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecards = "Review_Timecards.htm";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecardsContactSelection = "Create_Timecards.htm#ContactSelection";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecardsPayrollOptions = "Create_Timecards.htm#PayrollOptions";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecardsExportFile = "Create_Timecards.htm#ExportFile";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecardsPayPeriod = "Create_Timecards.htm#PayPeriod";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string CreateTimecardsPreviewCreatedTimecard = "Create_Timecards.htm#PreviewCreatedTimecard";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecardsContactSelection = "Review_Timecards.htm#ContactSelection";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecardsPayrollOptions = "Review_Timecards.htm#PayrollOptions";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecardsExportFile = "Review_Timecards.htm#ExportFile";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecardsPayPeriod = "Review_Timecards.htm#PayPeriod";
			/// <summary>
			/// Time and attendance page.
			/// </summary>
			public const string ReviewTimecardsPreviewCreatedTimecard = "Review_Timecards.htm#PreviewCreatedTimecard";
			/// <summary>
			/// Reports page.
			/// </summary>
			public const string Reports = "Reports.htm";
			/// <summary>
			/// View Log page.
			/// </summary>
			public const string ViewLog = "View_Log.htm";
			/// <summary>
			/// Help and support page.
			/// </summary>
			public const string HelpandSupport = "Help.htm";
			/// <summary>
			/// Notification page.
			/// </summary>
			public const string Alerts = "Alerts.htm";
			/// <summary>
			/// Warning tray page.
			/// </summary>
			public const string WarningTray = "Introduction.htm";
		}

		/// <summary>
		/// Get copyright.
		/// </summary>
		public static string Copyright
		{
			get
			{
				// The end year comes from the local clock each time the property is read, so the
				// string changes at the start of each new year without a rebuild.
				return "Copyright 2007-" + System.DateTime.Today.ToString("yyyy");
			}
		}
		/// <summary>
		/// Date time format.
		/// </summary>
		public static string DateTimeEBFormat
		{
			get
			{
				// Built fresh from the current thread culture on every read, so a culture change
				// while running is picked up the next time the property is read, and a cached
				// value would miss it.
				string strDateTimeFormat =System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern;
				// Drops the seconds field by deleting the culture's time separator followed by
				// "ss", for example "h:mm:ss tt" becomes "h:mm tt" with the "en-US" separator ":".
				// A pattern that writes seconds some other way, such as "s" or with a different
				// separator, is returned unchanged and still shows seconds.
				strDateTimeFormat = strDateTimeFormat.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator +"ss","");
				// The short date pattern comes first, then one space, then the time pattern
				// without seconds. For "en-US" the result is "M/d/yyyy h:mm tt".
				strDateTimeFormat = System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern + " " + strDateTimeFormat;
				return strDateTimeFormat;
			}
		}
		/// <summary>
		/// Date format.
		/// </summary>
		public static string DateEBFormat
		{
			get
			{
				// Follows the current culture rather than a fixed layout. For values written to
				// the database, DateDBFormat gives a culture-independent form.
				return System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
			}
		}
		/// <summary>
		/// Time format.
		/// </summary>
		public static string TimeEBFormat
		{
			get
			{
				// Applies the same seconds-removal rule as DateTimeEBFormat, so time-only and
				// date-time displays agree. For example "HH:mm:ss" becomes "HH:mm".
				return System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern.Replace(System.Globalization.DateTimeFormatInfo.CurrentInfo.TimeSeparator +"ss","");
			}
		}
		/// <summary>
		/// Get App data path.
		/// </summary>
		public static string AppDataPath
		{
			get
			{
				// LocalUserAppDataPath ends in company, product and version folders and creates
				// that folder when it is read. Cutting off the last segment gives a folder that
				// stays the same across versions.
				string strAppDataPath =Application.LocalUserAppDataPath;
				// The check is "> 0", not ">= 0", so a path with no backslash, or whose only
				// backslash is at index 0, is returned whole and Substring never gets a zero or
				// negative length.
				if(strAppDataPath.LastIndexOf('\\') > 0)
				{
					strAppDataPath= strAppDataPath.Substring(0,strAppDataPath.LastIndexOf('\\'));
				}

				return strAppDataPath;
			}
		}
		/// <summary>
		/// Get status color
		/// </summary>
		/// <param name="t">WorkItemStatusTypes.</param>
		/// <returns></returns>
		public static Color GetWorkLisStatusColor(WorkItemStatusTypes t)
		{
			// Maps each work-item status to its grid color.
			switch (t)
			{
				// A None status is painted White, the same as an empty grid cell, while
				// Transparent is kept for values that have no case.
				case WorkItemStatusTypes.None:
					return (Color.White);
				case WorkItemStatusTypes.NotStarted:
					return (Color.Red);
				case WorkItemStatusTypes.Started:
					return (Color.Yellow);
				case WorkItemStatusTypes.Completed:
					return (Color.Green);
				case WorkItemStatusTypes.Cancelled:
					return (Color.Purple);
			}

			// A status value with no case above, such as an unnamed integer cast to the enum, gets
			// Transparent, so a new status shows no fill until a case is added for it.
			return (Color.Transparent);
		}
		/// <summary>
		/// Get RollCall status color
		/// </summary>
		/// <param name="t">RollCallStatusTypes.</param>
		/// <returns></returns>
		public static Color GetRollCallStatusColor(RollCallStatusTypes? t)
		{
			// A null status means no roll-call answer has been recorded. It is shown in gray so it
			// stands apart from both answered states.
			if (t == null)
				return (Color.Gray);

			switch (t)
			{
				// Only the two named states get their own color.
				case RollCallStatusTypes.NotPresent:
					return (Color.Red);
				case RollCallStatusTypes.Present:
					return (Color.DarkSeaGreen);
			}

			// A status that is not null but has no case above gets White, which is different from
			// the Gray used for null.
			return (Color.White);
		}
		/// <summary>
		/// Get RollCall status name.
		/// </summary>
		/// <param name="t">RollCallStatusTypes.</param>
		/// <returns></returns>
		public static string GetRollCallStatusName(RollCallStatusTypes? t)
		{
			// Null gives "Unknown", to match the gray color that GetRollCallStatusColor returns
			// for null.
			if (t == null)
				return ("Unknown");


			switch (t)
			{
				case RollCallStatusTypes.NotPresent:
					return ("Not Present");
				case RollCallStatusTypes.Present:
					return ("Present");
			}

			// A status that is not null but has no case above returns an empty string, not
			// "Unknown", so callers see a blank label. Add a case here together with one in
			// GetRollCallStatusColor when the enum grows.
			return ("");
		}
	}
}
