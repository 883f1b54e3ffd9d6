/*
 * XML-serialization views over a ChatMessage: each class wraps one message and forwards every
 * property get and set to it. Serializing a wrapper writes the message's fields, and deserializing
 * writes them back into the message. The subclasses expose different subsets of fields, but all
 * share the root element ChatMsg in the EBChat namespace, so the wrapper type the caller picks
 * decides which fields appear. Properties with no attribute become elements named after the
 * property.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using CydeDor;
using GlobalTAPICommon;
using HelperLibrary;

namespace CydeDor
{
	/// <summary>
	/// IsNullable lets a null root be written as a nil ChatMsg element.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsg
	{
		/// <summary>
		/// The wrapped message that every property reads and writes. Wrappers built on the same
		/// message see the same data.
		/// </summary>
		protected ChatMessage msg;

		/// <summary>
		/// XmlSerializer needs parameterless constructors to create instances. They leave msg
		/// unset, so properties work only once a message has been supplied.
		/// </summary>
		public XChatMsg()
		{ }

		public XChatMsg(ChatMessage msg) : this()
		{
			this.msg = msg;
		}

		/// <summary>
		/// Type, Encrypted and MsgID are on the base class, so every wrapper carries them.
		/// </summary>
		[XmlAttribute(AttributeName = "Type")]
		public ChatMessageType ChatMessageType { get { return this.msg.ChatMessageType; } set { this.msg.ChatMessageType = value; } }

		[XmlAttribute(AttributeName = "Encrypted")]
		public bool IsEncrypted { get { return this.msg.IsEncrypted; } set { this.msg.IsEncrypted = value; } }

		[XmlAttribute(AttributeName = "MsgID")]
		public Guid MessageID { get { return this.msg.MessageID; } set { this.msg.MessageID = value; } }
		/// <summary>
		/// Byte arrays become elements holding base64 text.
		/// </summary>
		public byte[] ErrorMessageUTF { get { return this.msg.ErrorMessageUTF; } set { this.msg.ErrorMessageUTF = value; } }
		public byte[] ErrorDetailsUTF { get { return this.msg.ErrorDetailsUTF; } set { this.msg.ErrorDetailsUTF = value; } }
	}


	/// <summary>
	/// Adds the sender, version and acknowledgement fields shared by every specific wrapper below.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgCommon : XChatMsg
	{
		public XChatMsgCommon()
		{ }

		public XChatMsgCommon(ChatMessage msg) : base(msg)
		{ }

		[XmlAttribute(AttributeName = "ChatVer")]
		public string ChatVersionString { get { return this.msg.ChatVersionString; } set { this.msg.ChatVersionString = value; } }

		[XmlAttribute(AttributeName = "STimeStamp")]
		public long STimeStamp { get { return this.msg.STimeStamp; } set { this.msg.STimeStamp = value; } }

		[XmlAttribute(AttributeName = "AckEnabled")]
		public bool IsAckEnabled { get { return this.msg.IsAckEnabled; } set { this.msg.IsAckEnabled = value; } }

		[XmlAttribute(AttributeName = "IsOfflineMessage")]
		public bool IsOfflineMessage { get { return this.msg.IsOfflineMessage; } set { this.msg.IsOfflineMessage = value; } }

		/// <summary>
		/// The element is named FromUserNameSys although the property is FromUserName.
		/// </summary>
		[XmlElement(ElementName = "FromUserNameSys")]
		public string FromUserName { get { return this.msg.FromUserName; } set { this.msg.FromUserName = value; } }
		public int FromContactSys { get { return this.msg.FromContactSys; } set { this.msg.FromContactSys = value; } }
		public string FromFullName { get { return this.msg.FromFullName; } set { this.msg.FromFullName = value; } }

		[XmlElement(ElementName = "Action")]
		public ChatMessageAction ChatMessageAction
		{
			get
			{
				// A Nudge is reported as None for messages whose ChatVersion is below 2.1:
				// versions 1.9 and 2.0 give None, while 2.1 and 3.0 give Nudge. Only the getter
				// does this, so serialized output carries the downgraded value while the message
				// itself keeps Nudge.
				if (this.msg.ChatMessageAction == ChatMessageAction.Nudge)
				{
					if (this.msg.ChatVersion.Major < 2 || (this.msg.ChatVersion.Major == 2 && this.msg.ChatVersion.Minor < 1))
					{
						return ChatMessageAction.None;
					}
				}
				return this.msg.ChatMessageAction;
			}
			// The setter stores any action unchanged, including a Nudge on an older version.
			set { this.msg.ChatMessageAction = value; }
		}
	}

	/// <summary>
	/// Variant with the common fields plus recipients and window ID, but no message body.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgMetaData : XChatMsgCommon
	{
		public XChatMsgMetaData()
		{ }

		public XChatMsgMetaData(ChatMessage msg) : base(msg)
		{
		}

		[XmlElement(ElementName = "ToUserNameSys")]
		public ArrayList<string> ToUserName { get { return this.msg.ToUserName; } set { this.msg.ToUserName = value; } }
		public Guid WindowID { get { return this.msg.WindowID; } set { this.msg.WindowID = value; } }
	}

	/// <summary>
	/// Variant that carries the message body with application and font details.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgServer : XChatMsgCommon
	{
		public XChatMsgServer()
		{ }

		public XChatMsgServer(ChatMessage msg) : base(msg)
		{ }

		public byte[] MessageUTF { get { return this.msg.MessageUTF; } set { this.msg.MessageUTF = value; } }
		public ContectType ContentType { get { return this.msg.ContentType; } set { this.msg.ContentType = value; } }

		[XmlElement(ElementName = "AppName")]
		public string ApplicationName { get { return this.msg.ApplicationName; } set { this.msg.ApplicationName = value; } }

		[XmlElement(ElementName = "AppVer")]
		public string ApplicationVersionString { get { return this.msg.ApplicationVersionString; } set { this.msg.ApplicationVersionString = value; } }

		[XmlAttribute(AttributeName = "FontName")]
		public string ChatFontName { get { return this.msg.ChatFontName; } set { this.msg.ChatFontName = value; } }

		[XmlAttribute(AttributeName = "FontStyle")]
		public FontStyle ChatFontStyle { get { return this.msg.ChatFontStyle; } set { this.msg.ChatFontStyle = value; } }

		/// <summary>
		/// The color is carried as one 32-bit ARGB integer: opaque blue, 0xFF0000FF, is written as
		/// -16776961.
		/// </summary>
		[XmlAttribute(AttributeName = "FontColor")]
		public int ChatFontColorARGB { get { return this.msg.ChatFontColor.ToArgb(); } set { this.msg.ChatFontColor = Color.FromArgb(value); } }

		[XmlAttribute(AttributeName = "FontSize")]
		public float ChatFontSize { get { return this.msg.ChatFontSize; } set { this.msg.ChatFontSize = value; } }
	}

	/// <summary>
	/// Variant with extension, organisation, time offset and application details.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgConnectionRequest : XChatMsgCommon
	{
		public XChatMsgConnectionRequest()
		{ }

		public XChatMsgConnectionRequest(ChatMessage msg) : base(msg)
		{ }

		public string Ext { get { return this.msg.Ext; } set { this.msg.Ext = value; } }
		public string ExtensionMonitored { get { return this.msg.ExtensionMonitored; } set { this.msg.ExtensionMonitored = value; } }
		public bool MonitorDefaultExtension { get { return this.msg.MonitorDefaultExtension; } set { this.msg.MonitorDefaultExtension = value; } }
		public int OrganizationSys { get { return this.msg.OrganizationSys; } set { this.msg.OrganizationSys = value; } }
		public string OrganizationName { get { return this.msg.OrganizationName; } set { this.msg.OrganizationName = value; } }

		/// <summary>
		/// The TimeSpan is written as its tick count at 10,000,000 ticks per second, so 1.5 seconds
		/// is written as 15000000.
		/// </summary>
		[XmlAttribute(AttributeName = "Offset")]
		public long TicksOffset { get { return this.msg.Offset.Ticks; } set { this.msg.Offset = new TimeSpan(value); } }

		[XmlElement(ElementName = "AppName")]
		public string ApplicationName { get { return this.msg.ApplicationName; } set { this.msg.ApplicationName = value; } }

		[XmlElement(ElementName = "AppVer")]
		public string ApplicationVersionString { get { return this.msg.ApplicationVersionString; } set { this.msg.ApplicationVersionString = value; } }
	}

	/// <summary>
	/// Chat text variant. Of the wrappers, only this one lists online and offline users and carries
	/// a Data object.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgMessage : XChatMsgCommon
	{
		public XChatMsgMessage() { }

		/// <summary>
		/// This does not chain to base(msg). The implicit parameterless base constructor runs, then
		/// msg is assigned here, which ends in the same state as the other wrappers.
		/// </summary>
		public XChatMsgMessage(ChatMessage msg)
		{
			this.msg = msg;
		}

		[XmlAttribute(AttributeName = "FontName")]
		public string ChatFontName { get { return this.msg.ChatFontName; } set { this.msg.ChatFontName = value; } }

		[XmlAttribute(AttributeName = "FontStyle")]
		public FontStyle ChatFontStyle { get { return this.msg.ChatFontStyle; } set { this.msg.ChatFontStyle = value; } }

		[XmlAttribute(AttributeName = "FontColor")]
		public int ChatFontColorARGB { get { return this.msg.ChatFontColor.ToArgb(); } set { this.msg.ChatFontColor = Color.FromArgb(value); } }

		[XmlAttribute(AttributeName = "FontSize")]
		public float ChatFontSize { get { return this.msg.ChatFontSize; } set { this.msg.ChatFontSize = value; } }

		[XmlElement(ElementName = "OfflineUser")]
		public ArrayList<UserInfo> OfflineUser { get { return this.msg.OfflineUser; } set { this.msg.OfflineUser = value; } }

		[XmlElement(ElementName = "OnlineUser")]
		public ArrayList<UserInfo> OnlineUser { get { return this.msg.OnlineUser; } set { this.msg.OnlineUser = value; } }
		public Guid WindowID { get { return this.msg.WindowID; } set { this.msg.WindowID = value; } }

		[XmlElement(ElementName = "ToUserNameSys")]
		public ArrayList<string> ToUserName { get { return this.msg.ToUserName; } set { this.msg.ToUserName = value; } }
		public ContectType ContentType { get { return this.msg.ContentType; } set { this.msg.ContentType = value; } }

	
		public byte[] MessageUTF { get { return this.msg.MessageUTF; } set { this.msg.MessageUTF = value; } }

		/// <summary>
		/// Typed as object, so XmlSerializer must know the value's runtime type, such as a string
		/// or a number, or serialization throws.
		/// </summary>
		public object Data { get { return this.msg.Data; } set { this.msg.Data = value; } }
	}

	/// <summary>
	/// Variant carrying a TAPIResponseType and the address, new-call and call-state event objects
	/// as elements.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgTAPI : XChatMsgCommon
	{
		public XChatMsgTAPI()
		{ }

		public XChatMsgTAPI(ChatMessage msg) : base(msg)
		{ }

		public TAPIResponseType TapiResponseType { get { return this.msg.TapiResponseType; } set { this.msg.TapiResponseType = value; } }

		public AddressStatusChangedEventArgs TapiAddressStatus { get { return this.msg.TapiAddressStatus; } set { this.msg.TapiAddressStatus = value; } }
		public NewCallEventArgsClass TapiNewCall { get { return this.msg.TapiNewCall; } set { this.msg.TapiNewCall = value; } }
		public CallStateChangedEventArgsClass TapiCallState { get { return this.msg.TapiCallState; } set { this.msg.TapiCallState = value; } }
	}

	/// <summary>
	/// Request variant: a request type, three number strings and a call id, each as an element
	/// named after its property.
	/// </summary>
	[XmlRoot(Namespace = "EBChat", IsNullable = true, ElementName = "ChatMsg", DataType = "ChatMsg")]
	public class XChatMsgTAPIRequest : XChatMsgCommon
	{
		public XChatMsgTAPIRequest()
		{ }

		public XChatMsgTAPIRequest(ChatMessage msg) : base(msg)
		{ }

		public TAPIRequestType TapiRequestType { get { return this.msg.TapiRequestType; } set { this.msg.TapiRequestType = value; } }
		public string TapiNum1 { get { return this.msg.TapiNum1; } set { this.msg.TapiNum1 = value; } }
		public string TapiNum2 { get { return this.msg.TapiNum2; } set { this.msg.TapiNum2 = value; } }
		public string TapiNumTo { get { return this.msg.TapiNumTo; } set { this.msg.TapiNumTo = value; } }
		public int TapiCallId { get { return this.msg.TapiCallId; } set { this.msg.TapiCallId = value; } }
	}
}
