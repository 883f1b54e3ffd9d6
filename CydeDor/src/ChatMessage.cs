/*
 * Models one chat or telephony-event message and converts it to and from the wire text that chat
 * peers exchange. Outgoing messages are built with Create or FillWithMyUserInfo. Generate then
 * picks a layout from ChatVersion: version 2 and above goes through XmlSerializer wrapper types,
 * optionally zipped and Base64-encoded, while older versions and connection requests use the
 * pipe-delimited GenerateV1 layout. Either result is wrapped in MSG_STRING tags with a mode tag
 * and, when IsEncrypted is set, an encrypted section. Extract reverses this for input that may
 * carry several messages, dispatching to XmlSerializer or ExtractV1 and inferring actions for
 * senders below version 2. Static serializers and one shared encryption instance are reused by
 * every call.
 */
#define TRACE
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Net.Sockets;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

using System.Xml;
using System.Xml.Serialization;

using HelperLibrary;
using CydeDor;
using GlobalTAPICommon;

namespace CydeDor
{
	/// <summary>
	/// The serialized root is ChatMsg in the EBChat namespace, and Extract deserializes every
	/// XML-mode message through this type. Properties marked XmlIgnore travel through mirror
	/// properties such as ChatFontColorARGB, TicksOffset and STimeStamp.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class  ChatMessage: ICloneable
	{
		#region Clone
        /// <summary>
        /// Builds a new message field by field. Value types are copied, and versions, GUIDs, time
        /// values and colour are rebuilt from their values. The user and recipient lists become new
        /// lists holding the same entries, and the TAPI address status is reconstructed through its
        /// full constructor. Data and Tag are assigned by reference, so both messages share those
        /// objects. Fields not assigned here keep the defaults that the constructor and Clear give
        /// them.
        /// </summary>
        public Object Clone()
        {
            var ret = new ChatMessage();
            ret.ApplicationName = ApplicationName == null ? null : ApplicationName.Substring(0);
            ret.ApplicationVersion = ApplicationVersion == null ? null : new Version(ApplicationVersion.ToString());
            ret.ChatFontColor = Color.FromArgb(ChatFontColor.ToArgb());
            ret.ChatFontName = ChatFontName == null ? null : ChatFontName.Substring(0);
            ret.ChatFontSize = ChatFontSize;
            ret.ChatFontStyle = ChatFontStyle;
            ret.ChatMessageAction = ChatMessageAction;
            ret.ChatMessageType = ChatMessageType;
            ret.ChatVersion = new Version(ChatVersion.ToString());
            ret.ContentType = ContentType;
            ret.Data = Data;
            ret.Ext = Ext == null ? null : Ext.Substring(0);
            ret.FromContactSys = FromContactSys;
            ret.FromFullName = FromFullName == null ? null : FromFullName.Substring(0);
            ret.FromUserName = FromUserName == null ? null : FromUserName.Substring(0);
            ret.HasHeaderAndFooter = HasHeaderAndFooter;
            ret.IsAckEnabled = IsAckEnabled;
            ret.IsEncrypted = IsEncrypted;
            ret.Message = Message == null ? null : Message.Substring(0);
            ret.MessageID = new Guid(MessageID.ToByteArray());
            ret.OfflineUser = OfflineUser == null ? null : new ArrayList<UserInfo>(OfflineUser);
            ret.Offset = new TimeSpan(Offset.Ticks);
            ret.OnlineUser = OnlineUser == null ? null : new ArrayList<UserInfo>(OnlineUser);
            ret.OrganizationName = OrganizationName == null ? null : OrganizationName.Substring(0);
            ret.OrganizationSys = OrganizationSys;
            ret.RawMessage = RawMessage == null ? null : RawMessage.Substring(0);
            ret.Tag = Tag;
            // Only a non-null status is rebuilt; otherwise the copy keeps a null status.
            if (TapiAddressStatus != null)
                ret.TapiAddressStatus = new GlobalTAPICommon.AddressStatusChangedEventArgs(TapiAddressStatus.CallId, TapiAddressStatus.Extension,
                    TapiAddressStatus.ChangeType, TapiAddressStatus.IsActive, TapiAddressStatus.IsCaller, TapiAddressStatus.RemotePartyName, TapiAddressStatus.CallOrigin,
                    TapiAddressStatus.CallReason, TapiAddressStatus.CallState, TapiAddressStatus.CallerId, TapiAddressStatus.CallerName, TapiAddressStatus.CalledId,
                    TapiAddressStatus.CalledName, TapiAddressStatus.CallCount);

            ret.TimeStamp = new DateTime(TimeStamp.Ticks);
            ret.ToUserName = ToUserName == null ? null : new ArrayList<string>(ToUserName);
            ret.WindowID = new Guid(WindowID.ToByteArray());
            ret.IsOfflineMessage = IsOfflineMessage;
			return ret;
        }
        /// <summary>
        /// Typed wrapper over Clone for callers that want a ChatMessage without casting.
        /// </summary>
        public ChatMessage Clone2Msg()
        {
            return (ChatMessage)this.Clone();
        }
        #endregion

        #region Message Constants
        /// <summary>
        /// Envelope and field markers of the wire format. Generate writes StartTag, an optional
        /// mode tag, an optional EncryptedTag, the body, then EndTag. Extract splits on StartTag
        /// and EndTag and strips the other markers in the same order.
        /// </summary>
        public const string StartTag = "<MSG_STRING>";
		public const string EndTag = "</MSG_STRING>";
		public const string EncryptedTag = "<ENCRYPTED>";
		public const string MessageSeparator = "|";
		/// <summary>
		/// ExtractV1 treats both MessageSeparator and MessageDataSeparator as split points, so the
		/// legacy body follows the last field as '|&lt;=&gt;text'.
		/// </summary>
		public const string MessageDataSeparator = "<=>";
		/// <summary>
		/// ToSeparator joins recipients in ToUserNameStr and also the three fields of each user in
		/// the web chat block, where SubToSeparator separates one user from the next.
		/// </summary>
		public const string ToSeparator = "^";
		public const string SubToSeparator = "*%*";
		/// <summary>
		/// ChatSessionSeparator opens the web chat window block in legacy field 12. The window GUID
		/// follows it, then the OnlineSeparator and OfflineSeparator user lists.
		/// </summary>
		public const string ChatSessionSeparator = "<==>";
		public const string OnlineSeparator = "<ON>";
		public const string OfflineSeparator = "<OFF>";
		/// <summary>
		/// Extract compares the two connection texts case-insensitively against the text of legacy
		/// Server messages to infer ChatMessageAction. The two admin names are matched exactly
		/// against FromFullName.
		/// </summary>
		public const string ConnectionAccepted = "Connection Accepted.";
		public const string ConnectionRefused = "Connection Refused";
		public const string ServerAdmin = "ServerAdmin";
		public const string AdminMessage = "Admin Message";
		/// <summary>
		/// Joins the fields of legacy TAPI messages inside Message.
		/// </summary>
		public const string TAPISeparator = "#$#";
        /// <summary>
        /// Mode tags follow StartTag: ModeXML marks plain XML, ModeXMLCompressed marks Base64 zip
        /// data, and no tag means the legacy layout. ModeXMLCompressed does not begin with ModeXML,
        /// so Extract's prefix tests cannot confuse the two.
        /// </summary>
        public const string ModeXML = "<XML>";
        public const string ModeXMLCompressed = "<XMLCom>";
        #endregion Message Constants

        /// <summary>
        /// Arbitrary payload; Clone shares this object rather than duplicating it.
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// Create sets this to Text whenever Message is non-empty, and Extract does the same for
        /// legacy messages.
        /// </summary>
        public ContectType ContentType { get; set; }
        [XmlAttribute(AttributeName = "IsOfflineMessage")]
        public bool IsOfflineMessage { get; set; }

		#region Chat Properties

		#region ChatMessageAction

		/// <summary>
		/// Backing field for the ChatMessageType property declared further down; Clear writes it
		/// directly and GenerateV1 switches on it.
		/// </summary>
		private ChatMessageType chatMessageType;

		[XmlElement(ElementName = "Action")]
		public ChatMessageAction ChatMessageAction { get; set; }

		#endregion

		#region Font properties

		[XmlAttribute(AttributeName = "FontName")]
		public string ChatFontName { get; set; }

		[XmlAttribute(AttributeName = "FontStyle")]
		public FontStyle ChatFontStyle { get; set; }

		[XmlIgnore]
		public Color ChatFontColor { get; set; }

		/// <summary>
		/// XmlSerializer does not carry a Color, so the colour travels as its ARGB integer, and
		/// deserialization rebuilds the Color through this setter.
		/// </summary>
		[XmlAttribute(AttributeName = "FontColor")]
		public int ChatFontColorARGB {
			get {
				return ChatFontColor.ToArgb();
			}
			set {
				ChatFontColor = Color.FromArgb(value);
			}
		}
		
		[XmlAttribute(AttributeName = "FontSize")]
		public float ChatFontSize { get; set; }
		
		[XmlIgnore]
		public Font ChatFont 
		{
			// Returns the application default font from DASettings when no name is set or the size
			// is zero or negative. It also returns that default when Font construction throws,
			// after logging the failure through Trace. TRACE is defined at the top of the file, so
			// these Trace calls are compiled in.
			get 
            {
				if (string.IsNullOrEmpty(ChatFontName) || ChatFontSize <= 0) return EIOBoardData.DASettings.ChatFont;
				try
                    {
                        return new Font(ChatFontName, ChatFontSize, ChatFontStyle);
                    }
				catch(Exception ex)
                    {
                        Trace.WriteLine(new Exception("[Handled Exception]: Not supported font: " + ChatFontName + ", size: " + ChatFontSize + ", style: " + ChatFontStyle, ex).ToStringRecursive());
                        return EIOBoardData.DASettings.ChatFont;
                    }
			}
			// Stores only the name, style and size. The Font object itself is not kept, so the
			// getter builds a new Font on every read.
			set 
            {
				ChatFontName = value.Name;
				ChatFontStyle = value.Style;
				ChatFontSize = value.Size;
			}
		}
		
		#endregion

		#region Message ID

		private Guid messageID;

		/// <summary>
		/// Create assigns a fresh GUID; Clear leaves this value unchanged.
		/// </summary>
		[XmlAttribute(AttributeName = "MsgID")]
		public Guid MessageID {
			get { return messageID; }
			set { messageID = value; }
		}
		
		#endregion

		#region Ext
		private string ext;
		
		public string Ext {
			get { return ext; }
			set { ext = value; }
		}
        #endregion Ext

        #region Monitor Extension
        /// <summary>
        /// FillWithMyUserInfo fills this and MonitorDefaultExtension from DASettings only when a
        /// current user exists.
        /// </summary>
        public string ExtensionMonitored { get; set; }

		public bool MonitorDefaultExtension { get; set; }
        #endregion

        #region Has Header and Footer

        private bool headerAndFooter;

		public bool HasHeaderAndFooter {
			get { return headerAndFooter; }
			set { headerAndFooter = value; }
		}
		
		#endregion

		#region Encrypted

		private bool encrypted;

		[XmlAttribute(AttributeName = "Encrypted")]
		public bool IsEncrypted {
			get { return encrypted; }
			set { encrypted = value; }
		}
		
		#endregion

		#region Online/Offline Users

		/// <summary>
		/// The lists start empty, so OnlineUserToStr, OfflineUserToStr and ExtractV1 can iterate or
		/// add without creating them. A null assigned through the setter is kept, and Clone carries
		/// it across as null.
		/// </summary>
		private ArrayList<UserInfo> offlineUser = new ArrayList<UserInfo>();
		[XmlElement(ElementName = "OfflineUser")]
		public ArrayList<UserInfo> OfflineUser {
			get { return offlineUser; }
			set { offlineUser = value; }
		}
		
		private ArrayList<UserInfo> onlineUser = new ArrayList<UserInfo>();
		[XmlElement(ElementName = "OnlineUser")]
		public ArrayList<UserInfo> OnlineUser {
			get { return onlineUser; }
			set { onlineUser = value; }
		}
		
		#endregion

		#region Window ID

		/// <summary>
		/// Guid.Empty means no web chat window. GenerateV1 then omits the window block, and
		/// ExtractV1 sets a value only when field 12 contains ChatSessionSeparator.
		/// </summary>
		private Guid windowID;

		public Guid WindowID {
			get { return windowID; }
			set { windowID = value; }
		}
		
		#endregion

		/// <summary>
		/// GenerateV1 writes a value of zero or below as an empty field for Message and Server
		/// types, and ExtractV1 reads an empty field back as zero.
		/// </summary>
		private int organizationSys;

		public int OrganizationSys {
			get { return organizationSys; }
			set { organizationSys = value; }
		}


		#region From Contact Sys

		private int fromContactSys;

		public int FromContactSys {
			get { return fromContactSys; }
			set { fromContactSys = value; }
		}
		
		#endregion

		#region Organization Name

		private string organizationName;

		public string OrganizationName {
			get { return organizationName; }
			set { organizationName = value; }
		}
		
		#endregion


		/// <summary>
		/// Holds the full enveloped text. Generate stores its result here, and Extract writes the
		/// field directly with the envelope rebuilt around the split piece, which is why the setter
		/// can stay protected.
		/// </summary>
		private string rawMessage;

		[XmlIgnore]
		public string RawMessage {
			get { return rawMessage; }
			protected set { rawMessage = value; }
		}

		#region Chat Message Type

		[XmlAttribute(AttributeName = "Type")]
		public ChatMessageType ChatMessageType {
			get { return chatMessageType; }
			set { chatMessageType = value; }
		}
		
		#endregion

		#region Offset

		private TimeSpan offset;

		[XmlIgnore]
		public TimeSpan Offset {
			get { return offset; }
			set { offset = value; }
		}

		/// <summary>
		/// Serialized form of Offset as a tick count. For example, a two-hour offset is
		/// 72,000,000,000 ticks.
		/// </summary>
		[XmlAttribute(AttributeName = "Offset")]
		public long TicksOffset {
			get { return Offset.Ticks; }
			set { Offset = new TimeSpan(value); }
		}

		#endregion

		#region Tag
		
		private object tag = null;
		
		/// <summary>
		/// Local-only attachment. The serializer skips it, and Clone shares the reference.
		/// </summary>
		[XmlIgnore]
		public object Tag {
			get { return tag; }
			set { tag = value; }
		}
		
		#endregion

		#region Chat & Application Version

		private string applicationName;

		[XmlElement(ElementName = "AppName")]
		public string ApplicationName{
		    get{ return applicationName; }
			set{ applicationName = value; }
		}

		/// <summary>
		/// The major version selects the format in Generate, SetTAPIMessages and GetTAPIMessages. A
		/// major of 2 or above means XML and the TapiAddressStatus object; below 2 means the legacy
		/// text layouts.
		/// </summary>
		Version chatVersion;

		[XmlIgnore]
		public Version ChatVersion {
		    get{ return chatVersion; }
		    set{ chatVersion = value; }
		}

		Version applicationVersion;

		[XmlIgnore]
		public Version ApplicationVersion {
		    get{ return applicationVersion; }
		    set{ applicationVersion = value; }
		}

		/// <summary>
		/// A null ChatVersion serializes as an empty string. Empty input sets 1.0, the same value
		/// Clear gives a new message. Any other text goes through the Version constructor, which
		/// throws on malformed input.
		/// </summary>
		[XmlAttribute(AttributeName = "ChatVer")]
		public string ChatVersionString {
			get {
				if (ChatVersion != null) return ChatVersion.ToString();
				return string.Empty;
			}
			set {
				ChatVersion = string.IsNullOrEmpty(value) ? new Version(1,0) : new Version(value);
			}
		}

		/// <summary>
		/// Empty input gives new Version(), which is 0.0. A null version serializes as an empty
		/// string.
		/// </summary>
		[XmlElement(ElementName = "AppVer")]
		public string ApplicationVersionString {
			get {
				if (ApplicationVersion != null) return ApplicationVersion.ToString();
				return string.Empty;
			}
			set {
				ApplicationVersion = string.IsNullOrEmpty(value) ? new Version() : new Version(value);
			}
		}
		#endregion

	    #region IsAckEnabled

	    private bool isAckEnabled;

	    /// <summary>
	    /// Create enables acknowledgement for every type except Pong. Legacy messages parsed by
	    /// Extract always have it off.
	    /// </summary>
	    [XmlAttribute(AttributeName = "AckEnabled")]
	    public bool IsAckEnabled {
	        get { return isAckEnabled; }
	        set { isAckEnabled = value; }
	    }

		#endregion

		#region Message date time


		private DateTime timeStamp;
		[XmlIgnore]
        public DateTime TimeStamp {
			get { return timeStamp; }
			set { timeStamp = value; }
		}

		/// <summary>
		/// TimeStamp is serialized as ticks after passing through DABoard.DateOffset with true.
		/// Deserialized ticks go back through DateOffset with false, so the two directions stay
		/// paired.
		/// </summary>
		[XmlAttribute(AttributeName = "STimeStamp")]
		public long STimeStamp {
			get { return EIOBoardData.DABoard.DateOffset(TimeStamp, true).Ticks; }
			set { TimeStamp = EIOBoardData.DABoard.DateOffset(new DateTime(value),false); }
		}

		#endregion

		#region From User Name

		private string fromFullName;

		public string FromFullName {
			get { return fromFullName; }
			set { fromFullName = value; }
		}
		
		#endregion

		#region From User

		private string fromUserName;

		[XmlElement(ElementName = "FromUserNameSys")]
		public string FromUserName {
			get { 
				return fromUserName; 
			}
			set { 
				fromUserName = value; 
			}
		}
		
		/// <summary>
		/// Appends userSys to the name unless it is null or zero. For example, ('user', 42) gives
		/// 'user42', while ('user', 0) and ('user', null) give 'user'. The field is written
		/// directly, and a null userName contributes nothing to the format.
		/// </summary>
		public void SetFromUserName(string userName, int? userSys) 
		{
			fromUserName = string.Format("{0}{1}", userName, (!userSys.HasValue || (userSys.Value == 0) ? string.Empty : userSys.Value.ToString()));
		}
		
		private ArrayList<string> toUserName = new ArrayList<string>();

		[XmlElement(ElementName = "ToUserNameSys")]
		public ArrayList<string> ToUserName {
			get { return toUserName; }
			set { toUserName = value; }
		}
		
		[XmlIgnore]
		public string ToUserNameStr 
		{
			// Joins recipients with ToSeparator, so ['a','b','c'] gives 'a^b^c'. An empty list
			// returns null. Because the test is on the running result, leading empty names are
			// dropped until a non-empty one starts the string.
			get{
				string res = null;
				foreach(string name in toUserName)
					if(string.IsNullOrEmpty(res))
						res = name;
					else
						res += string.Format("{0}{1}", ToSeparator, name);
				return res;
			}
		}
		
		[XmlIgnore]
		public string OnlineUserToStr 
		{
			// Writes each user as UserNameSys^chat name^ContactSys and joins users with
			// SubToSeparator. Two users give 'u1^Name1^5*%*u2^Name2^6', which ExtractV1 splits on
			// both separators and reads in groups of three. An empty list yields an empty string.
			get {
				string res = string.Empty;
				foreach(UserInfo userInfo in onlineUser)
				{
					if(res != string.Empty)
						res += SubToSeparator;
					res += string.Format("{1}{0}{2}{0}{3}", "^", userInfo.UserNameSys, userInfo.GetChatName(), userInfo.ContactSys);
				}
				return res;
			}
		}
		
		[XmlIgnore]
		public string OfflineUserToStr {
			// Same layout as OnlineUserToStr, applied to the offline list; GenerateV1 places it
			// after OfflineSeparator.
			get {
				string res = string.Empty;
				foreach(UserInfo userInfo in offlineUser)
				{
					if(res != string.Empty)
						res += SubToSeparator;
					res += string.Format("{1}{0}{2}{0}{3}", "^", userInfo.UserNameSys, userInfo.GetChatName(), userInfo.ContactSys);
				}
				return res;
			}
		}
		
		#endregion

		#region Message

		private string message;
		
		[XmlIgnore]
		public string Message {
			get { return message; }
			set { message = value; }
		}

		/// <summary>
		/// UTF-8 byte mirror of Message; null maps to null in both directions.
		/// </summary>
		public byte[] MessageUTF {
		    get {
		        return Message == null ? null : Encoding.UTF8.GetBytes(Message);
		    }

		    set {
		        Message = value == null ? null : new string(Encoding.UTF8.GetChars(value));
		    }
		}

		#endregion

		#region TAPI Messages

		private AddressStatusChangedEventArgs tapiAddressStatus;

		/// <summary>
		/// Used directly for version 2 messages. For older versions, SetTAPIMessages and
		/// GetTAPIMessages pack the same data into Message instead.
		/// </summary>
		public AddressStatusChangedEventArgs TapiAddressStatus {
			get { return tapiAddressStatus; }
			set { tapiAddressStatus = value; }
		}

		private GlobalTAPICommon.NewCallEventArgsClass tapiNewCall;

		public GlobalTAPICommon.NewCallEventArgsClass TapiNewCall {
			get { return tapiNewCall; }
			set { tapiNewCall = value; }
		}

		private GlobalTAPICommon.CallStateChangedEventArgsClass tapiCallState;

		public GlobalTAPICommon.CallStateChangedEventArgsClass TapiCallState {
			get { return tapiCallState; }
			set { tapiCallState = value; }
		}

		private TAPIRequestType tapiRequestType;

		public TAPIRequestType TapiRequestType {
			get { return tapiRequestType; }
			set { tapiRequestType = value; }
		}

		private TAPIResponseType tapiResponseType;

		public TAPIResponseType TapiResponseType {
			get { return tapiResponseType; }
			set { tapiResponseType = value; }
		}

		private string errorMessage;

		public string ErrorMessage {
			get { return errorMessage; }
			set { errorMessage = value; }
		}

		private string errorDetails;

		public string  ErrorDetails {
			get { return errorDetails; }
			set { errorDetails = value; }
		}

        /// <summary>
        /// UTF-8 byte mirrors of the error texts, with the same null handling as MessageUTF.
        /// </summary>
        public byte[] ErrorMessageUTF {
            get {
                return ErrorMessage == null ? null : Encoding.UTF8.GetBytes(ErrorMessage);
            }

            set {
                ErrorMessage = value == null ? null : new string(Encoding.UTF8.GetChars(value));
            }
        }

        public byte[] ErrorDetailsUTF {
            get {
                return ErrorDetails == null ? null : Encoding.UTF8.GetBytes(ErrorDetails);
            }

            set {
                ErrorDetails = value == null ? null : new string(Encoding.UTF8.GetChars(value));
            }
        }

		private string tapiNum1;

		public string  TapiNum1 {
			get { return tapiNum1; }
			set { tapiNum1 = value; }
		}

		private string tapiNum2;

		public string  TapiNum2 {
			get { return tapiNum2; }
			set { tapiNum2 = value; }
		}

		private string tapiNumTo;

		public string  TapiNumTo {
			get { return tapiNumTo; }
			set { tapiNumTo = value; }
		}
		private int tapiCallId;

		public int  TapiCallId {
			get { return tapiCallId; }
			set { tapiCallId = value; }
		}

        /// <summary>
        /// Joins the parts into Message with TAPISeparator and treats null parts as empty, so
        /// ['101', null, 'x'] gives '101#$##$#x'. A null or empty list sets Message to an empty
        /// string, which GetTAPIMessagesV1 turns back into an empty list.
        /// </summary>
        protected void SetTAPIMessagesV1(ArrayList<string> msgs)
		{
			if(msgs == null || msgs.Count == 0)
			{
				Message = string.Empty;
				return;
			}
			int count = 0;
			string str;
			foreach(string msg in msgs)
			{
				if(msg == null)	str = string.Empty;
				else	str = msg;
				if(count == 0)
					Message = str;
				else
					Message = string.Format("{0}{1}{2}", Message, TAPISeparator , str);
				count++;
			}
		}
		
		/// <summary>
		/// ChatVersion must be set before this call, because the version decides the layout. For
		/// version 2 and above the event object is stored as is and Message is untouched. Otherwise
		/// six fields are written in a fixed order that GetTAPIMessages reads by index: extension,
		/// change type name, IsActive, IsCaller, remote party name and call id.
		/// </summary>
		public void SetTAPIMessages(AddressStatusChangedEventArgs  data)
        {
			if(ChatVersion.Major >= 2)
			{
				TapiAddressStatus = data;
                return;
			}
            ArrayList<string> strData = new ArrayList<string>();
            strData.Add(Convert.ToString(data.Extension));
            strData.Add(data.ChangeType.ToString());
            strData.Add(data.IsActive.ToString());
            strData.Add(data.IsCaller.ToString());
            strData.Add(Convert.ToString(data.RemotePartyName));
			strData.Add(data.CallId.ToString());
			SetTAPIMessagesV1(strData);
        }

        /// <summary>
        /// Mirror of SetTAPIMessages. For legacy messages it splits Message and fills a new event
        /// object by position; an empty Message returns a default object.
        /// '101#$#StatusChanged#$#True#$#False#$#Desk#$#7' gives extension 101, StatusChanged,
        /// active, not caller, remote 'Desk' and call id 7. A change type name outside the three
        /// listed leaves ChangeType at its default. A non-numeric call id or unknown enum name
        /// throws.
        /// </summary>
        public AddressStatusChangedEventArgs GetTAPIMessages()
        {
            if (ChatVersion.Major >= 2)
            {
                return TapiAddressStatus;
            }
            ArrayList<string> strData = GetTAPIMessagesV1();
            AddressStatusChangedEventArgs tapiAddressStatusData = new AddressStatusChangedEventArgs();
            if (strData.Count > 0)
            {
                tapiAddressStatusData.Extension = strData[0];
                switch (strData[1])
                {
                    case "NoChange":
                        tapiAddressStatusData.ChangeType = GlobalTAPICommon.Enums.AddressStatusChangeType.NoChange;
                        break;
                    case "StatusChanged":
                        tapiAddressStatusData.ChangeType = GlobalTAPICommon.Enums.AddressStatusChangeType.StatusChanged;
                        break;
                    case "RemotePartyChanged":
                        tapiAddressStatusData.ChangeType = GlobalTAPICommon.Enums.AddressStatusChangeType.RemotePartyChanged;
                        break;
                }
                tapiAddressStatusData.IsActive = Convert.ToBoolean(strData[2]);
                tapiAddressStatusData.IsCaller = Convert.ToBoolean(strData[3]);
                tapiAddressStatusData.RemotePartyName = strData[4];
                tapiAddressStatusData.CallId = int.Parse(strData[5]);
                // Call state and party details are read only when at least twelve parts exist.
                // SetTAPIMessages writes six, so messages it built skip this branch.
                if (strData.Count > 11)
                {
                    tapiAddressStatusData.CallState = (GlobalTAPICommon.Enums.CallState)Enum.Parse(typeof(GlobalTAPICommon.Enums.CallState), strData[6]);
                    tapiAddressStatusData.CallReason = (GlobalTAPICommon.Enums.CallReasons)Enum.Parse(typeof(GlobalTAPICommon.Enums.CallReasons), strData[7]);
                    tapiAddressStatusData.CallerId = strData[8];
                    tapiAddressStatusData.CallerName = strData[9];
                    tapiAddressStatusData.CalledId = strData[10];
                    tapiAddressStatusData.CalledName = strData[11];
                }
            }
            return tapiAddressStatusData;
        }

		/// <summary>
		/// Splits Message on TAPISeparator and keeps empty parts, so positions match those written
		/// by SetTAPIMessagesV1. A null or empty Message gives an empty list.
		/// </summary>
		protected ArrayList<string> GetTAPIMessagesV1()
		{
			ArrayList<string> msgs = new ArrayList<string>();
			if(!string.IsNullOrEmpty(Message))
				foreach(string msg in Message.Split(new string[] { TAPISeparator }, StringSplitOptions.None))
					msgs.Add(msg);
			return msgs;
		}

        #endregion Tapi Messages
        #endregion

        #region generators
		/// <summary>
		/// HasHeaderAndFooter starts true and IsEncrypted false. Clear then sets the version to
		/// 1.0, so a bare new message generates the legacy layout until a caller sets version 2 or
		/// later.
		/// </summary>
		public ChatMessage()
		{
			HasHeaderAndFooter = true;
			IsEncrypted = false;
			Clear();
		}

		/// <summary>
		/// Resets type, sender, recipients, text, organization and window to empty values. It
		/// stamps the current time and the client time zone offset from DABoard, and drops the
		/// version back to 1.0. MessageID, flags, font, user lists and TAPI fields are left as they
		/// were.
		/// </summary>
		public void Clear()
		{
			chatMessageType = ChatMessageType.None;
			offset = EIOBoardData.DABoard.ClientTimeZoneOffset;
			timeStamp = DateTime.Now;
			organizationSys = fromContactSys = 0;
			fromFullName = fromUserName = message = rawMessage = organizationName = string.Empty;
			toUserName.Clear();
			windowID = Guid.Empty;
			ChatVersion = new Version(1, 0);
		}

		/// <summary>
		/// One serializer per wire shape, built once and reused. generalSer reads every XML message
		/// as ChatMessage, while the X* wrapper types shape what Generate writes for each message
		/// type.
		/// </summary>
		protected static XmlSerializer generalSer = new XmlSerializer(typeof(ChatMessage));
        protected static XmlSerializer messageSer = new XmlSerializer(typeof(XChatMsgMessage));
        protected static XmlSerializer serverSer = new XmlSerializer(typeof(XChatMsgServer));
        protected static XmlSerializer pingPongSer = new XmlSerializer(typeof(XChatMsg));
        protected static XmlSerializer connectionRequestSer = new XmlSerializer(typeof(XChatMsgConnectionRequest));
        protected static XmlSerializer tapiSer = new XmlSerializer(typeof(XChatMsgTAPI));
        protected static XmlSerializer metaDataSer = new XmlSerializer(typeof(XChatMsgMetaData));
        protected static XmlSerializer tapiRequestSer = new XmlSerializer(typeof(XChatMsgTAPIRequest));
        /// <summary>
        /// Shared by Extract and Generate, which both call its string methods with false.
        /// </summary>
        protected static EBLP.ChatEncryption enc = new EBLP.ChatEncryption();
        /// <summary>
        /// Parses a string holding any number of enveloped messages, in order. Splitting on both
        /// tags with empty entries removed turns
        /// '&lt;MSG_STRING&gt;A&lt;/MSG_STRING&gt;&lt;MSG_STRING&gt;B&lt;/MSG_STRING&gt;' into 'A'
        /// and 'B'. Null or empty input gives an empty list. A decryption or parse failure throws
        /// PException and nothing is returned, so messages already parsed from the same input are
        /// lost to the caller.
        /// </summary>
        public static ArrayList<ChatMessage> Extract(string rawMessages) {
			var ret = new ArrayList<ChatMessage>();
		    if (!string.IsNullOrEmpty(rawMessages)) {
                MemoryStream os = null;
                MemoryStream msMemMsg = null;
                ChatMessage msg;
                string fixedMsg;
                string printMsg;
				try {
                    foreach (var msgStr in rawMessages.Split(new string[] { StartTag, EndTag }, StringSplitOptions.RemoveEmptyEntries)) {
                        var enrypted = false;               // Encrypted data
                        var compressed = false;
                        var serialized = false;
                        // Rebuilds the envelope that the split removed, for RawMessage and for
                        // error reports.
                        printMsg = $"{StartTag}{msgStr}{EndTag}";
                        // With neither mode tag, the piece is legacy text and goes to ExtractV1.
                        if (msgStr.StartsWith(ModeXML)) {
                            serialized = true;
                            fixedMsg = msgStr.Substring(ModeXML.Length);
                        } else if (msgStr.StartsWith(ModeXMLCompressed)) {
                            compressed = serialized = true;
                            fixedMsg = msgStr.Substring(ModeXMLCompressed.Length);
                        } else {
                            fixedMsg = msgStr;
                        }

                        // The encrypted marker comes after the mode tag, matching Generate.
                        // Decryption therefore happens before Base64 decoding or XML parsing, and
                        // the decrypted text replaces the piece.
                        if (fixedMsg.StartsWith(EncryptedTag)) {
                            enrypted = true;
                            fixedMsg = fixedMsg.Substring(EncryptedTag.Length);
                            try {
                                fixedMsg = enc.DecryptStr(fixedMsg, false);
                            } catch (Exception ex) {
                                throw new PException("Failed to decrypt chat message", new PException(fixedMsg, ex));
                            }
                        }
                        if (serialized) {
                            try { //Deserialize
                                // Closes any streams left from an earlier piece before creating
                                // new ones.
                                if (os != null) {
                                    os.Close();
                                    os = null;
                                }
                                if (msMemMsg != null) {
                                    msMemMsg.Close();
                                    msMemMsg = null;
                                }
                                // A compressed body is Base64 text of a zip archive. It is
                                // decoded, then unzipped into os, which Decompress rewinds to
                                // position 0 so deserialization reads from the start. A plain body
                                // is the XML itself, encoded as UTF-8.
                                if (compressed) {
                                    msMemMsg = new MemoryStream(Convert.FromBase64String(fixedMsg));
                                    os = new MemoryStream();
                                    Decompress(msMemMsg, os);
                                } else {
                                    os = new MemoryStream(Encoding.UTF8.GetBytes(fixedMsg));
                                }
                                msg = (ChatMessage)generalSer.Deserialize(os);
                            } catch (Exception ex) {
                                throw new PException("Failed to parse chat message", new PException(printMsg, ex));
                            } finally {
                                if (os != null) {
                                    os.Close();
                                    os = null;
                                }
                                if (msMemMsg != null) {
                                    msMemMsg.Close();
                                    msMemMsg = null;
                                }
                            }
                        } else
                        {
                            // A legacy piece starts from a fresh message with acknowledgements off
                            // and version 1.0. ExtractV1 may raise the version from field 14.
                            msg = new ChatMessage();
                            msg.IsAckEnabled = false;
                            msg.ChatVersion = new Version(1, 0);
                            ExtractV1(fixedMsg, ref msg);
                        }
                        
                        // Senders below version 2 carry no Action element, so the action is
                        // inferred. Server text containing 'Connection Accepted.' or 'Connection
                        // Refused', in any case, becomes Accepted or Refused. Otherwise a Server
                        // message from either admin name becomes Broadcasting.
                        if (msg.ChatVersion.Major < 2) {
                            if (msg.ChatMessageType == ChatMessageType.Server) {
                                if (msg.Message.ToLower().Contains(ConnectionAccepted.ToLower()))
                                    msg.ChatMessageAction = ChatMessageAction.Accepted;
                                else if (msg.Message.ToLower().Contains(ConnectionRefused.ToLower()))
                                    msg.ChatMessageAction = ChatMessageAction.Refused;
                                else if (msg.FromFullName == AdminMessage || msg.FromFullName == ServerAdmin)
                                    msg.ChatMessageAction = ChatMessageAction.Broadcasting;
                            }
                            if (!string.IsNullOrEmpty(msg.Message))
                                msg.ContentType = ContectType.Text;

                            // This runs after the Server checks, so only admin-name messages still
                            // without an action, Server or not, become RecipientOffline.
                            if (msg.FromFullName == ChatMessage.AdminMessage && msg.ChatMessageAction == ChatMessageAction.None)
                                msg.ChatMessageAction = ChatMessageAction.RecipientOffline;
                        }
                        // Written through the field because the setter is protected. IsEncrypted
                        // reflects whether the piece carried the encrypted marker and overrides
                        // any value read from the XML.
                        msg.rawMessage = printMsg;
                        msg.IsEncrypted = enrypted;
                        ret.Add(msg);
                    }
				} finally {
					if (os != null) {
						os.Close();
						os = null;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Reads the pipe layout written by GenerateV1. Both separators split, so for a Message the
		/// parts are: 0 type, 1 send time, 2 offset minutes, 3 user name, 4 full name, 5 contact
		/// sys, 6 recipients, 7 organization sys, 8 organization name, 9 to 11 empty, 12 web chat
		/// block, 13 extension, 14 chat version, 15 empty, 16 text. Each field is read only when
		/// enough parts exist, so shorter input leaves later fields at their defaults.
		/// </summary>
		protected static void ExtractV1(string msg, ref ChatMessage chatMessage) 
		{
			string[] chatParts = msg.Split(new string[] { MessageSeparator, MessageDataSeparator }, StringSplitOptions.None);
			#region Parse Each Chat Part
			if (chatParts.Length > 0) {
				// Type names are compared in upper case, matching GenerateV1's ToUpper output. An
				// unknown name leaves the type unchanged.
				var type = chatParts[0].ToUpper();
				//---Chat Message Type---
				if(type == ChatMessageType.ConnectionRequest.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.ConnectionRequest;
				else if(type == ChatMessageType.Message.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.Message;
				else if(type == ChatMessageType.Ping.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.Ping;
				else if(type == ChatMessageType.Pong.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.Pong;
				else if(type == ChatMessageType.Server.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.Server;
				else if(type == ChatMessageType.TAPI.ToString().ToUpper())
					chatMessage.ChatMessageType = ChatMessageType.TAPI;
			}
			
			// The text is always taken from the last part, which is why GenerateV1 places it after
			// the data separator at the end. 'PING|' splits into two parts and yields empty text.
			if (chatParts.Length > 1) {
				chatMessage.Message = chatParts[chatParts.Length - 1];
			}
			
			// The send time in part 1 is not parsed; the time of receipt is used instead.
			if(chatParts.Length > 3)
            {
                try
                {
                    //---Current time stamp---
                    chatMessage.TimeStamp = DateTime.Now;
                }
                catch (Exception ex) 
                {
                    Trace.WriteLine(ex.PrintExceptionRec());
                }
                // Part 2 is normally whole minutes, since GenerateV1 writes TotalMinutes, so '120'
                // becomes a two-hour offset. Other text is tried as a TimeSpan, and failure falls
                // back to a zero offset instead of aborting the parse.
                try
                {
                    //---Time Zone Offset---
                    if (int.TryParse(chatParts[2], out int iOff))
                    {
                        chatMessage.Offset = new TimeSpan(0, iOff, 0);
                    }
                    else
                    {
                        chatMessage.Offset = TimeSpan.Parse(chatParts[2]);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.PrintExceptionRec());
                    chatMessage.Offset = TimeSpan.Zero;
                }
            }
			// SetFromUserName with null keeps part 3 exactly as sent. An empty part 5 reads as
			// contact zero; other non-numeric text throws from Convert.ToInt32.
			if(chatParts.Length > 5)
			{
			   //---From---
				chatMessage.SetFromUserName(chatParts[3], null);
				chatMessage.FromFullName = chatParts[4];
				chatMessage.FromContactSys = chatParts[5] == string.Empty ? 0 : Convert.ToInt32(chatParts[5]);
			}
			// Recipients are split on ToSeparator with empty names removed. They are added to the
			// existing list rather than replacing it.
			if(chatParts.Length > 6)
			{
				//---To---
				foreach(string to in chatParts[6].Split(new string[] { ToSeparator }, StringSplitOptions.RemoveEmptyEntries))
				{
					if(!string.IsNullOrEmpty(to))
						chatMessage.ToUserName.Add(to);
				}
			}
			// An empty organization sys reads as zero, the value GenerateV1 writes as an empty
			// field.
			if(chatParts.Length > 8)
			{
				//---OrgId--
				chatMessage.OrganizationSys = chatParts[7] == string.Empty ? 0 : Convert.ToInt32(chatParts[7]);
				//---OrgName---
				chatMessage.OrganizationName = chatParts[8];
			}
			// Only the text after the last ChatSessionSeparator counts. It splits into window
			// GUID, online users and offline users. Each user list splits on both SubToSeparator
			// and ToSeparator into a flat array read in triples of user name sys, chat name and
			// contact sys. For example, 'u1^Name1^5*%*u2^Name2^6' gives six items and two users. A
			// list with fewer than three items is skipped.
			if(chatParts.Length > 12)
			{
				int index = chatParts[12].LastIndexOf(ChatSessionSeparator);
				if(index >= 0)
				{
					string[] webChatParts = chatParts[12].Substring(index + ChatSessionSeparator.Length).Split(new string[] { CydeDor.ChatMessage.OnlineSeparator, CydeDor.ChatMessage.OfflineSeparator }, StringSplitOptions.None);
					if(webChatParts.Length >= 1)
						chatMessage.WindowID = new Guid(webChatParts[0]);
					if(webChatParts.Length >= 2)
					{
						string[] user1Data = webChatParts[1].Split(new string[] { CydeDor.ChatMessage.SubToSeparator, CydeDor.ChatMessage.ToSeparator }, StringSplitOptions.None);
						if(user1Data.Length >= 3)
							for(int i = 0 ; i < user1Data.Length; i+=3)
								chatMessage.OnlineUser.Add(CydeDor.UserInfo.Create(user1Data[i], user1Data[i + 1], Convert.ToInt32(user1Data[i+2])));
					}
					if(webChatParts.Length >= 3)
					{
						string[] user2Data = webChatParts[2].Split(new string[] { CydeDor.ChatMessage.SubToSeparator, CydeDor.ChatMessage.ToSeparator }, StringSplitOptions.None);
						if(user2Data.Length >= 3)
							for(int i = 0 ; i < user2Data.Length; i+=3)
								chatMessage.OfflineUser.Add(CydeDor.UserInfo.Create(user2Data[i], user2Data[i + 1], Convert.ToInt32(user2Data[i+2])));
					}
				}
			}
			if(chatParts.Length > 13)
			{
				chatMessage.Ext = chatParts[13];
			}
            // The version is taken from part 14 only when at least sixteen parts exist, which both
            // GenerateV1 layouts produce. Shorter input is treated as 1.0.
            if (chatParts.Length > 15)
            {
                chatMessage.ChatVersionString = chatParts[14];
            }
            else
            {
                chatMessage.ChatVersion = new Version(1, 0);
            }
			#endregion
		}
		
		/// <summary>
		/// Decodes with Encoding.Default, the same encoding GenerateBytes uses to encode.
		/// </summary>
		public static ArrayList<ChatMessage> Extract(byte[] rawMessages)
		{
			return Extract(new string(System.Text.Encoding.Default.GetChars(rawMessages)));
		}

		/// <summary>
		/// Builds the enveloped wire text and records it in RawMessage. Version 2 or later, except
		/// for connection requests, serializes a type-specific wrapper to XML. Everything else uses
		/// GenerateV1 with no mode tag, and an empty legacy result returns at once without an
		/// envelope or a RawMessage update.
		/// </summary>
		public string Generate() {
			string res = null;
			string mode=null;
			if (this.ChatMessageType != CydeDor.ChatMessageType.ConnectionRequest && this.ChatVersion.Major >= 2) {
				MemoryStream msReg = null;
				MemoryStream msMemMsg = null;
				try {
					msReg = new MemoryStream();
					// A type missing from this switch leaves the stream empty, so res stays null
					// and the envelope holds only the mode tag.
					switch(this.ChatMessageType) {
						case ChatMessageType.Message:
							messageSer.Serialize(msReg, new XChatMsgMessage(this));
							break;
						case ChatMessageType.Server:
							serverSer.Serialize(msReg, new XChatMsgServer(this));
							break;
						case ChatMessageType.Ping:
						case ChatMessageType.Pong:
							pingPongSer.Serialize(msReg, new XChatMsg(this));
							break;
						case ChatMessageType.ConnectionRequest:
						case ChatMessageType.ConnectionRequestInfo:
							connectionRequestSer.Serialize(msReg, new XChatMsgConnectionRequest(this));
							break;
						case ChatMessageType.TAPI:
							tapiSer.Serialize(msReg, new XChatMsgTAPI(this));
							break;
						case ChatMessageType.MetaData:
							metaDataSer.Serialize(msReg, new XChatMsgMetaData(this));
							break;
						case ChatMessageType.TAPIRequest:
							tapiRequestSer.Serialize(msReg, new XChatMsgTAPIRequest(this));
							break;
					}
					mode = ModeXML;
					if (msReg != null && msReg.CanRead && msReg.Length > 0) {
						msReg.Position = 0;
						var buf = new byte[msReg.Length];
						int count;
						count = msReg.Read(buf, 0, (int)msReg.Length);
						res = new string(Encoding.UTF8.GetChars(buf, 0, count ));
						// Compression is tried only for bodies over 4096 bytes and kept only if
						// the Base64 text is shorter than the plain XML. A 10,000-byte body that
						// zips to 2,000 bytes becomes 2,668 Base64 characters and is sent with
						// ModeXMLCompressed.
						if (buf.Length > 4096) {
							msReg.Position = 0;
							msMemMsg = new MemoryStream();
							Compress(msReg, msMemMsg);
							byte[] buf2 = new byte[msMemMsg.Length];
							msMemMsg.Position = 0;
							int count2;
							count2 = msMemMsg.Read(buf2, 0, (int)msMemMsg.Length);
							var str = Convert.ToBase64String(buf2, 0, count2);
							if (str.Length < res.Length) {
								mode = ModeXMLCompressed;
								res = str;
							}
						}
					}
				} finally {
					if (msReg != null) {
						msReg.Close();
						msReg = null;
					}
					if (msMemMsg != null) {
						msMemMsg.Close();
						msMemMsg = null;
					}
				}
            } else {
				res = GenerateV1();
				if (string.IsNullOrEmpty(res))
					return res;
				mode = string.Empty;
			}
            
            // Encryption wraps only the body after the mode is chosen, so the mode tag stays
            // readable outside the encrypted part, which is the order Extract relies on.
            if(enc != null && IsEncrypted)
            {
                res = $"{StartTag}{mode}{EncryptedTag}{enc.EncryptStr(res, false)}{EndTag}";
            }
            else { 
               
                res = $"{StartTag}{mode}{res}{EndTag}";
            }            
            RawMessage = res;            
            return res;
		}

        /// <summary>
        /// Writes the pipe layout read by ExtractV1. Message and Server carry recipients and, when
        /// WindowID is set, the block '&lt;==&gt;guid&lt;ON&gt;online&lt;OFF&gt;offline' in field
        /// 12. Both layouts send the current time, the client offset in minutes and
        /// ChatVersionString in field 14, followed by '|&lt;=&gt;' and the text. Ping and Pong send
        /// only 'PING|' or 'PONG|', and any other type gives an empty string.
        /// </summary>
        protected string GenerateV1()
		{
		    string res;
		    string strWebChat=null;
            switch(chatMessageType)
            {
                case ChatMessageType.Message:
                case ChatMessageType.Server:
                    if(windowID != Guid.Empty)
                        strWebChat = string.Format("{0}{1}{2}{3}{4}{5}", CydeDor.ChatMessage.ChatSessionSeparator, windowID.ToString(), CydeDor.ChatMessage.OnlineSeparator,  OnlineUserToStr, CydeDor.ChatMessage.OfflineSeparator, OfflineUserToStr);
		            res = string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}{0}{15}{0}{16}{17}",
                        CydeDor.ChatMessage.MessageSeparator,
                        chatMessageType.ToString().ToUpper(), DateTime.Now.ToString(), EIOBoardData.DABoard.ClientTimeZoneOffset.TotalMinutes.ToString(),
                        fromUserName, fromFullName, (fromContactSys <= 0) ? string.Empty : fromContactSys.ToString(),
                        ToUserNameStr, (organizationSys <= 0) ? string.Empty : organizationSys.ToString(), organizationName, 
                        string.Empty, string.Empty, string.Empty, strWebChat, ext, ChatVersionString,
                        CydeDor.ChatMessage.MessageDataSeparator, message );
					break;
				case ChatMessageType.ConnectionRequest:
		            // Recipients and field 12 stay empty here. Only a zero contact or organization
		            // sys becomes an empty field, so a negative value is written as a number,
		            // unlike the Message and Server layout.
		            res = string.Format("{0}{1}{2}{1}{3}{1}{4}{1}{5}{1}{6}{1}{1}{7}{1}{8}{1}{1}{1}{1}{1}{9}{1}{10}{1}{11}{12}",
                        chatMessageType.ToString().ToUpper(), CydeDor.ChatMessage.MessageSeparator,
                        DateTime.Now.ToString(),
                        EIOBoardData.DABoard.ClientTimeZoneOffset.TotalMinutes.ToString(),
                        fromUserName, fromFullName, (fromContactSys == 0 ? string.Empty : fromContactSys.ToString()),
                        (organizationSys == 0 ? string.Empty : organizationSys.ToString()), organizationName, ext,
                        ChatVersionString, CydeDor.ChatMessage.MessageDataSeparator, message);
					break;
				case ChatMessageType.Ping:
				case ChatMessageType.Pong:
					res = string.Format("{0}{1}", chatMessageType.ToString().ToUpper(), CydeDor.ChatMessage.MessageSeparator);
					break;
				default:
					res = string.Empty;
					break;
			}
						
			return res;
		}

		/// <summary>
		/// Encodes with Encoding.Default, the same encoding Extract(byte[]) decodes with.
		/// </summary>
		public byte[] GenerateBytes()
		{
			return System.Text.Encoding.Default.GetBytes(Generate());
		}
		#endregion

		#region fill
		
		/// <summary>
		/// Stamps sender details and version 2.2 onto an existing message, so Generate then takes
		/// the XML path. Sender fields are set only when DABoard has a current user; otherwise only
		/// the application name, application version and chat version change. A UserSys of zero is
		/// left off the user name by SetFromUserName.
		/// </summary>
		public void FillWithMyUserInfo(){
			ApplicationName = EIOBoardData.Actions.ApplicationName;
			ApplicationVersionString = EIOBoardData.DASettings.Version;
		    ChatVersionString = "2.2";
			if (EIOBoardData.DABoard.CurrentUser != null) {
				SetFromUserName(EIOBoardData.DABoard.CurrentUser.UserName, Convert.ToInt32(EIOBoardData.DABoard.CurrentUser.UserSys));
				FromFullName = string.Format("{0} {1}", EIOBoardData.DABoard.CurrentUser.FirstName, EIOBoardData.DABoard.CurrentUser.LastName).Trim();
				FromContactSys = EIOBoardData.DABoard.CurrentUser.ContactSys;
				OrganizationSys = EIOBoardData.DABoard.CurrentUser.OrganizationSys;
				OrganizationName = EIOBoardData.DABoard.CurrentUser.OrgName;
				Ext = EIOBoardData.DABoard.CurrentUser.Ext;
				if (EIOBoardData.DASettings != null)
                {
					MonitorDefaultExtension = EIOBoardData.DASettings.MonitorDefaultExtension;
					ExtensionMonitored = EIOBoardData.DASettings.ExtensionMonitored;
				}
			}
		}
		
		/// <summary>
		/// Builds a new version 2.2 message with a fresh MessageID and the current time.
		/// Acknowledgement is requested for every type except Pong, and ContentType becomes Text
		/// only for non-empty text. The shorter overloads pass empty strings, a null user sys and
		/// contact zero, so Create(ChatMessageType.Ping) yields a message with an empty user name.
		/// </summary>
		public static ChatMessage Create(ChatMessageType type, int? fromUserSys, int fromContactSys, string fromFullName, string fromUserName, string message)
		{
			var ret = new ChatMessage();
			ret.ChatMessageType = type;
			ret.FromFullName = fromFullName;
			ret.SetFromUserName(fromUserName, fromUserSys);
			ret.FromContactSys = fromContactSys;
			ret.Message = message;
			ret.MessageID = Guid.NewGuid();
			ret.IsAckEnabled = (ret.ChatMessageType != CydeDor.ChatMessageType.Pong);
			ret.TimeStamp = DateTime.Now;
		    ret.ChatVersionString = "2.2";
			
			if(!string.IsNullOrEmpty(message))
				ret.ContentType = ContectType.Text;
			
			return ret;
		}
		
		public static ChatMessage Create(ChatMessageType type, int? fromUserSys, int fromContactSys, string fromFullName, string fromUserName){
			return ChatMessage.Create(type, fromUserSys, fromContactSys, fromFullName, fromUserName, string.Empty);
		}
		
		public static ChatMessage Create(ChatMessageType type){
			return ChatMessage.Create(type, null, 0, string.Empty, string.Empty, string.Empty);
		}
		
		/// <summary>
		/// Parses a stored history's raw text, which may hold several envelopes, into messages in
		/// their stored order.
		/// </summary>
		public static ArrayList<ChatMessage> Create(CydeDor.ChatHistory chatHistory)
		{
			return ChatMessage.Extract(chatHistory.RawMessage);
		}
		
		/// <summary>
		/// Same as the history overload, applied to the raw text of stored offline messages.
		/// </summary>
		public static ArrayList<ChatMessage> Create(CydeDor.ChatOfflineMessages chatOfflineMessages)
		{
			return ChatMessage.Extract(chatOfflineMessages.RawMessage);
		}

        /// <summary>
        /// Reads inStream from its start and writes a one-entry zip archive at level 9 into
        /// outStream. IsStreamOwner is cleared before closing, so disposing the zip stream leaves
        /// outStream open. outStream is then rewound so the caller can read the archive straight
        /// away. The last loop pass writes zero bytes and ends the copy.
        /// </summary>
        public static void Compress(Stream inStream, Stream outStream)
        {
            using (var zipStream = new ZipOutputStream(outStream))
            {
                zipStream.SetLevel(9);

                byte[] buffer = new byte[4096];
                ZipEntry entry = new ZipEntry("compress")
                {
                    DateTime = DateTime.Now
                };
                zipStream.PutNextEntry(entry);

                // Always read from beginning
                inStream.Position = 0;
                int sourceBytes;
                do
                {
                    sourceBytes = inStream.Read(buffer, 0, buffer.Length);
                    zipStream.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);

                zipStream.Finish();
                zipStream.IsStreamOwner = false;
                zipStream.Close();
            }

            // Rewind for next read.
            outStream.Position = 0;
        }

        /// <summary>
        /// Unzips every entry of inStream into outStream in 2048-byte chunks, appending entries one
        /// after another. outStream is then rewound so deserialization can start at position 0.
        /// </summary>
        public static void Decompress(Stream inStream, Stream outStream)
        {
            using (var zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(inStream))
            {
                while (zipStream.GetNextEntry() != null)
                {
                    int size = 2048;
                    byte[] data = new byte[2048];
                    while (true)
                    {
                        size = zipStream.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            outStream.Write(data, 0, size);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            outStream.Position = 0;
        }
        #endregion fill
    }
}
