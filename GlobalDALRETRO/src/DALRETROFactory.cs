using HelperLibrary;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace GlobalDALRETRO
{
	/// <summary>
	/// GoToMeeting Factory
	/// https://developer.citrixonline.com/docs/go-to-meeting-rest-api-for-g2m/1609226/111131214373337111
	/// </summary>
	public static class DALRETROFactory
	{
		// The service's addresses; the setting DALRETROServiceAddress (the program's .config) replaces their host.
		private static readonly string API_BASE_URL = ServiceAddress("https://api.getgo.com") + "/G2M/rest";
		private static readonly string API_AUTH_BASE_URL = ServiceAddress("https://api.getgo.com");
		private static readonly string API_DALRETRO_BASE_URL = ServiceAddress("https://global.gotomeeting.com");
		private const string DALRETRO_APP_COMMAND_NAME = "g2mcomm.exe";
		private const string DALRETRO_APP_PROCESS_NAME = "g2mcomm";
		private const string DALRETRO_PROCESS_PREFIX = "g2m";
		private const string DALRETRO_SESSION_PROCESS_NAME = "g2msessioncontrol";
		private const string DALRETRO_DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss.fK";

		static string ServiceAddress(string fixedAddress)
		{
			string address = System.Configuration.ConfigurationManager.AppSettings["DALRETROServiceAddress"];
			return string.IsNullOrEmpty(address) ? fixedAddress : address.TrimEnd('/');
		}

		/// <summary>
		/// Create Meeting API
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <param name="subject">Meeting name</param>
		/// <param name="startTime">Meeting Start time is UTC format [YYYY-MM-DDTHH:mm:ssZ]</param>
		/// <param name="endTime">Meeting End time is UTC format [YYYY-MM-DDTHH:mm:ssZ]</param>
		/// <param name="passwordRequired">Password is required to join a meeting</param>
		/// <param name="dalretroAudioMode">Conference Call Information which need to be send to the meeting attendees.</param>
		/// <param name="customConferenceCallInfo">TC call details. Maximum 1024 characters.</param>
		/// <param name="timeZoneKey">Meeting time zone Timezone id defined by the GoToMeeting service Time Zone List in the [GoToMeeting REST API Reference](http://developer.citrixonline.com/node/49343).</param>
		/// <param name="meetingType">Meeting type</param>
		/// <returns></returns>
		public static DALRETROMeetingResponse CreateMeeting(
			string authenticationKey,
			string subject,
			DateTime startTime,
			DateTime endTime,
			bool passwordRequired,
			DALRETROAudioModes dalretroAudioMode,
			string customConferenceCallInfo,
			string timeZoneKey,
			DALRETROMeetingTypes meetingType
			)
		{
			if (meetingType == DALRETROMeetingTypes.None)
			{
				throw new HelperLibrary.PException("Invalid meeting type.");
			}

			DALRETROMeetingResponse[] createMeetingResponseArray = null;
			DALRETROCreateMeetingRequest request = null;
			HttpWebRequest webRequest = null;
			string jsonString;
			byte[] encodingString = null;
			Stream stream = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;
			string responseString = string.Empty;

			try
			{
				// Runs before any request is built, so a missing client or empty token fails
				// without network traffic.
				CheckGoToMeetingService(authenticationKey);

				request = new DALRETROCreateMeetingRequest();
				request.subject = subject;
				request.StartTime = startTime;
				request.EndTime = endTime;
				request.PasswordRequired = passwordRequired;
				request.DALRETROAudioMode = dalretroAudioMode;
				// The custom call-in text is only sent for the Custom audio mode; null becomes
				// empty so the property is never serialized as null.
				if (dalretroAudioMode == DALRETROAudioModes.Custom)
				{
					request.conferencecallinfo = customConferenceCallInfo ?? string.Empty;
				}
				request.timezonekey = timeZoneKey;
				request.MeetingType = meetingType;

				jsonString = JsonConvert.SerializeObject(request);
				encodingString = System.Text.Encoding.UTF8.GetBytes(jsonString);

				webRequest = WebRequest.Create(new Uri(string.Format("{0}/meetings", API_BASE_URL))) as HttpWebRequest;
				webRequest.Method = "POST";
				webRequest.Headers.Clear();
				webRequest.ContentType = "application/json";
				webRequest.Headers.Add("Authorization", "OAuth oauth_token=" + authenticationKey);
				// Must match the UTF-8 byte count, not the string length, or the request body is
				// cut short or the write throws for non-ASCII subjects.
				webRequest.ContentLength = encodingString.Length;

				Trace.WriteLine(string.Format("[GoToMeeting] Create Meeting: {0}", webRequest.RequestUri.ToString()));

				stream = webRequest.GetRequestStream();
				stream.Write(encodingString, 0, encodingString.Length);

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());

				responseString = strmRdr.ReadToEnd();

				// The service answers with an array even for one created meeting; only the first
				// element is used.
				createMeetingResponseArray = JsonConvert.DeserializeObject<DALRETROMeetingResponse[]>(responseString);

				if (createMeetingResponseArray != null && createMeetingResponseArray.Length > 0)
				{
					// Copies the requested values into the response so callers see subject, times
					// and type alongside the server-assigned fields.
					createMeetingResponseArray[0].FillInfo(request);
					return createMeetingResponseArray[0];
				}
				else
				{
					// The raw response is kept as the inner exception so the server's reason stays
					// visible.
					throw new HelperLibrary.PException("Could not create a new meeting.", new HelperLibrary.PException(responseString ?? string.Empty));
				}
			}
			finally
			{
				createMeetingResponseArray = null;
				request = null;
				webRequest = null;
				jsonString = null;
				responseString = null;
				encodingString = null;
				// Reader is closed before the response and the request stream last; the response
				// stream belongs to the response, so order matters little, but every object is
				// released even when GetResponse throws.
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
				if (stream != null) { stream.Close(); stream.Dispose(); stream = null; }
			}
		}

		/// <summary>
		/// Get All Meetings API
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <returns></returns>
		public static DALRETROMeetingResponse[] GetAllMeetings(string authenticationKey)
		{
			// Defaults to scheduled meetings only, with no history flag and no date range.
			return GetAllMeetings(authenticationKey, true, null, null, null);
		}

		/// <summary>
		/// Get All Meetings API
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <param name="scheduled">Shows all future and unstarted meetings for the current user. You cannot use this with history.</param>
		/// <param name="history">Shows previous meetings for the current user. Must be combined with startDate or endDate.  You cannot use this with scheduled.</param>
		/// <param name="startDate">Shows meetings in the specified date range. If neither startDate or endDate are specified, the two defaults are the current date as the startDate and the next 24 hours as the endDate.</param>
		/// <param name="endDate">Shows meetings in the specified date range. If neither startDate or endDate are specified, the two defaults are the current date as the startDate and the next 24 hours as the endDate.</param>
		/// <returns></returns>
		public static DALRETROMeetingResponse[] GetAllMeetings(
			string authenticationKey,
			bool scheduled,
			bool? history,
			DateTime? startDate,
			DateTime? endDate)
		{
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;

			try
			{
				CheckGoToMeetingService(authenticationKey);

				webRequest = WebRequest.Create(
					new Uri(string.Format("{0}/meetings?scheduled={1}{2}{3}{4}",
					API_BASE_URL,
					scheduled.ToString().ToLower(),
					history.HasValue ? string.Format("&history={0}", history.Value.ToString().ToLower()) : string.Empty,
					startDate.HasValue ? string.Format("&startDate={0}", Uri.EscapeDataString(startDate.Value.ToString(DALRETRO_DATE_FORMAT, CultureInfo.InvariantCulture))) : string.Empty,
					endDate.HasValue ? string.Format("&endDate={0}", Uri.EscapeDataString(endDate.Value.ToString(DALRETRO_DATE_FORMAT, CultureInfo.InvariantCulture))) : string.Empty)))
					as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers.Clear();
				webRequest.ContentType = "application/json";
				webRequest.Headers.Add("Authorization", "OAuth oauth_token=" + authenticationKey);
				webRequest.ContentLength = 0;

				Trace.WriteLine(string.Format("[GoToMeeting] Get All Meetings: {0}", webRequest.RequestUri.ToString()));

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());

				return JsonConvert.DeserializeObject<DALRETROMeetingResponse[]>(strmRdr.ReadToEnd());
			}
			finally
			{
				webRequest = null;
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
			}
		}

		/// <summary>
		/// Get a Meeting by join Url
		/// </summary>
		/// <param name="authenticationKey"></param>
		/// <param name="joinURL"></param>
		/// <returns></returns>
		public static DALRETROMeetingResponse GetMeeting(string authenticationKey, string joinURL)
		{
			return GetMeeting(authenticationKey, GetMeetingIDFromJoinURL(joinURL));
		}

		/// <summary>
		/// Get a Meeting By ID Api
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <param name="meetingID">Meeting ID</param>
		/// <returns></returns>
		public static DALRETROMeetingResponse GetMeeting(string authenticationKey, long meetingID)
		{
			DALRETROMeetingResponse[] getAllMeetingResponseArray = null;
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;

			try
			{
				CheckGoToMeetingService(authenticationKey);
				webRequest = WebRequest.Create(new Uri(string.Format("{0}/meetings/{1}", API_BASE_URL, meetingID))) as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.Headers.Clear();
				webRequest.ContentType = "application/json";
				webRequest.Headers.Add("Authorization", "OAuth oauth_token=" + authenticationKey);
				webRequest.ContentLength = 0;

				Trace.WriteLine(string.Format("[GoToMeeting] Get One Meeting: {0}", webRequest.RequestUri.ToString()));

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());

				// A single-meeting lookup also returns an array; an empty array gives null rather
				// than an exception.
				getAllMeetingResponseArray = JsonConvert.DeserializeObject<DALRETROMeetingResponse[]>(strmRdr.ReadToEnd());
				if (getAllMeetingResponseArray != null && getAllMeetingResponseArray.Length > 0)
				{
					return getAllMeetingResponseArray[0];
				}
				else
				{
					return null;
				}
			}
			finally
			{
				getAllMeetingResponseArray = null;
				webRequest = null;
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
			}
		}

		/// <summary>
		/// Get Meeting Join URL
		/// </summary>
		/// <param name="meetingID"></param>
		/// <returns></returns>
		public static string GetMeetingJoinURL(long meetingID)
		{
			return API_DALRETRO_BASE_URL + "/join/" + meetingID.ToString();
		}

		/// <summary>
		/// Get Current Meeting Api
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <returns></returns>
		public static DALRETROMeetingResponse GetCurrentMeeting(string authenticationKey)
		{
			DALRETROMeetingResponse[] getNotStartedMeetingResponseArray = GetAllMeetings(authenticationKey);

			if (getNotStartedMeetingResponseArray != null)
			{
				foreach (DALRETROMeetingResponse possibleResponse in getNotStartedMeetingResponseArray)
				{
					// The first Active meeting in the scheduled list is treated as the current
					// one; with none active the result is null.
					if (possibleResponse.Status == DALRETROMeetingStatusModes.Active)
					{
						return possibleResponse;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Delete a specific meeting Api
		/// </summary>
		/// <param name="authenticationKey">OAuth 2.0 Access Token for the operation</param>
		/// <param name="meetingID">Meeting ID</param>
		/// <returns></returns>
		public static string DeleteMeeting(string authenticationKey, long meetingID)
		{
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;

			try
			{
				CheckGoToMeetingService(authenticationKey);

				webRequest = WebRequest.Create(new Uri(string.Format("{0}/meetings/{1}", API_BASE_URL, meetingID))) as HttpWebRequest;
				webRequest.Method = "DELETE";
				webRequest.Headers.Clear();
				webRequest.ContentType = "application/json";
				webRequest.Headers.Add("Authorization", "OAuth oauth_token=" + authenticationKey);
				webRequest.ContentLength = 0;

				Trace.WriteLine(string.Format("[GoToMeeting] Delete Meeting: {0}", webRequest.RequestUri.ToString()));

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());

				// Returns the raw response body, which may be empty on success.
				return strmRdr.ReadToEnd();
			}
			finally
			{
				webRequest = null;
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
			}
		}

		/// <summary>
		/// Check API Developer Key Api
		/// </summary>
		/// <param name="developerKey">GoToMeeting API Developer API which can obtain from
		///  https://developer.citrixonline.com/user/me
		/// </param>
		/// <returns></returns>
		public static bool CheckAPIDeveloperKey(string developerKey)
		{
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;

			try
			{

				new JsonSerializer();

				webRequest = WebRequest.Create(
					new Uri(string.Format("{0}/oauth/authorize?client_id={1}", API_AUTH_BASE_URL, developerKey)))
					as HttpWebRequest;
				webRequest.Method = "GET";

				// Only the path is logged so the client ID in the query string stays out of the
				// trace.
				Trace.WriteLine(string.Format("[GoToMeeting] Check API Developer Key: {0}", webRequest.RequestUri.GetLeftPart(UriPartial.Path)));

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());
				string responseString = strmRdr.ReadToEnd();
				// The key is judged valid unless the page text contains "invalid_client"; an HTTP
				// error status throws from GetResponse instead of returning false.
				if (responseString.Contains("invalid_client"))
				{
					return false;
				}
				return true;
			}
			finally
			{
				webRequest = null;
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
			}
		}

		/// <summary>
		/// The service's authorization page; after the sign-in it sends the browser to the
		/// redirect address with the authorization code in the query string.
		/// </summary>
		public static string GetAuthorizationURL(string developerKey, string redirectURL)
		{
			return string.Format("{0}/oauth/authorize?client_id={1}&redirect_uri={2}", API_AUTH_BASE_URL, developerKey, Uri.EscapeDataString(redirectURL));
		}

		/// <summary>
		/// Address the authorization page sends the browser to when the sign-in is done.
		/// </summary>
		public static string GetAuthorizationRedirectURL()
		{
			return API_AUTH_BASE_URL + "/oauth/authorized";
		}

		/// <summary>
		/// Activate GoToMeeting Api
		/// </summary>
		/// <param name="responseKey">Authorization key which we received by the call 1</param>
		/// <param name="developerKey">3rd party API which can obtain from
		///  https://developer.citrixonline.com/user/me
		/// </param>
		/// <returns>OAuth access token to be access GoToMeeting endpoints.</returns>
		public static string ActivateGoToMeeting(string responseKey, string developerKey)
		{
			HttpWebRequest webRequest = null;
			HttpWebResponse webResponse = null;
			StreamReader strmRdr = null;
			DALRETROActivationResponse activationResponse = null;
			string responseString;
			// Captured before the call so the logged expiry is counted from request time:
			// expires_in of 3600 means one hour after this moment.
			DateTime now = DateTime.Now;

			try
			{
				new JsonSerializer();

				// The authorization code and client ID travel in the query string of a GET, and
				// neither is URL-encoded, so values with reserved characters break the request.
				webRequest = WebRequest.Create(new Uri(string.Format("{0}/oauth/access_token?grant_type=authorization_code&code={1}&client_id={2}", API_AUTH_BASE_URL, responseKey, developerKey))) as HttpWebRequest;
				webRequest.Method = "GET";
				webRequest.ContentType = "application/json";
				webRequest.ContentLength = 0;

				// Only the path is logged, keeping the code and client ID out of the trace.
				Trace.WriteLine(string.Format("[GoToMeeting] Activate GoToMeeting: {0}", webRequest.RequestUri.GetLeftPart(UriPartial.Path)));

				webResponse = webRequest.GetResponse() as HttpWebResponse;
				strmRdr = new StreamReader(webResponse.GetResponseStream());
				responseString = strmRdr.ReadToEnd();

				activationResponse = JsonConvert.DeserializeObject<DALRETROActivationResponse>(responseString);

				// An empty access_token counts as failure even when the JSON parsed, and the raw
				// body goes into the inner exception.
				if (activationResponse != null && !string.IsNullOrEmpty(activationResponse.access_token))
				{

					Trace.WriteLine(string.Format(
						"[GoToMeeting] GoToMeeting is activated successfully for this Email: {0}, First Name: {1}, Last Name: {2}, OAuth Session Expiration Date: {3}",
						activationResponse.email,
						activationResponse.firstName,
						activationResponse.lastName,
						now.AddSeconds(activationResponse.expires_in)));

					return activationResponse.access_token;
				}
				else
				{
					throw new HelperLibrary.PException(
						"Could not activate GoToMeeting service, please try again later.",
						new HelperLibrary.PException(responseString ?? string.Empty));
				}
			}
			finally
			{
				responseString = null;
				activationResponse = null;
				webRequest = null;
				if (strmRdr != null) { strmRdr.Close(); strmRdr.Dispose(); strmRdr = null; }
				if (webResponse != null) { webResponse.Close(); webResponse = null; }
			}
		}

		/// <summary>
		/// Check GoToMeeting installed or not
		/// </summary>
		/// <returns></returns>
		public static bool IsGoToMeetingInstalled()
		{
			return !string.IsNullOrEmpty(GetApplicationInstalledPath("GoToMeeting"));
		}

		/// <summary>
		/// Get installed GoToMeeting installation path
		/// </summary>
		/// <returns></returns>
		public static string GetGoToMeetingInstallationPath()
		{
			return GetApplicationInstalledPath("GoToMeeting");
		}

		public static void OpenGoToMeetingApp()
		{
			// The client starts only when no process name contains "g2mcomm", so a running client
			// is never launched twice.
			if (!IsGoToMeetingRunning())
			{
				string installationFolder = GetGoToMeetingInstallationPath();
				// Throws when no install path was found, because Path.Combine rejects null.
				Process.Start(Path.Combine(installationFolder, DALRETRO_APP_COMMAND_NAME));
			}
		}

		public static void CloseGoToMeetingApp()
		{
			Process[] process = Process.GetProcesses();
			for (int i = 0; i < process.Length; i++)
			{
				// Kills every process whose name contains "g2m" anywhere, case-insensitively,
				// which covers both the client and the session process but also any unrelated
				// process with those letters in its name.
				if (process[i].ProcessName.ToLower().Contains(DALRETRO_PROCESS_PREFIX))
				{
					process[i].Kill();
				}
			}
		}

		/// <summary>
		/// Get the installation folder of an application
		/// </summary>
		/// <returns></returns>
		static string GetApplicationInstalledPath(string appName)
		{
			//User App
			string Key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
			string value = ExistsInSubKey(Microsoft.Win32.Registry.CurrentUser, Key, "DisplayName", appName);

			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}

			//Machine App
			Key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
			value = ExistsInSubKey(Microsoft.Win32.Registry.LocalMachine, Key, "DisplayName", appName);

			if (!string.IsNullOrEmpty(value))
			{
				return value;
			}

			//Machine WOW64 App
			if (HelperLibrary.RegistryEx.Is64BitOperatingSystem)
			{
				// On 64-bit Windows, 32-bit installers register under Wow6432Node, so this view is
				// searched last.
				Key = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
				value = ExistsInSubKey(Microsoft.Win32.Registry.LocalMachine, Key, "DisplayName", appName);

				if (!string.IsNullOrEmpty(value))
				{
					return value;
				}
			}
			return null;
		}

		static string ExistsInSubKey(Microsoft.Win32.RegistryKey root, string subKeyName, string attributeName, string name)
		{
			// A missing uninstall key returns null instead of throwing.
			using (Microsoft.Win32.RegistryKey key = root.OpenSubKey(subKeyName))
			{
				if (key != null)
				{
					foreach (string kn in key.GetSubKeyNames())
					{
						using (Microsoft.Win32.RegistryKey subKey = key.OpenSubKey(kn))
						{
							string val = subKey.GetValue(attributeName) as string;
							// Matching is a case-sensitive substring test on DisplayName, so the
							// first uninstall entry whose name merely contains the app name wins,
							// in registry enumeration order.
							if (val != null)
								if (val.Contains(name))
								{
									string str = subKey.GetValue("Uninstallstring") as string;
									if (string.IsNullOrEmpty(str))
										continue;
									if (str.StartsWith("\""))
									{
										int endQuote = str.IndexOf('"', 1);
										str = endQuote > 0 ? str.Substring(1, endQuote - 1) : str.Substring(1);
									}
									int exeIndex = str.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
									if (exeIndex >= 0)
										str = str.Substring(0, exeIndex + 4);
									int slashIndex = str.LastIndexOf(@"\");
									if (slashIndex >= 0)
										return str.Remove(slashIndex);
								}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Check whether GoToMeeting running or not
		/// </summary>
		/// <returns></returns>
		public static bool IsGoToMeetingRunning()
		{
			return IsProcessOpen(DALRETRO_APP_PROCESS_NAME);
		}

		/// <summary>
		/// Check whether a GoToMeeting session is running or not
		/// </summary>
		/// <returns></returns>
		public static bool IsGoToMeetingCurrentSessionRunning()
		{
			return IsProcessOpen(DALRETRO_SESSION_PROCESS_NAME);
		}

		/// <summary>
		/// Check whether a process is open
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		static bool IsProcessOpen(string name)
		{
			//here we're going to get a list of all running processes on
			//the computer
			foreach (Process clsProcess in Process.GetProcesses())
			{
				//now we're going to see if any of the running process names
				//contain the name we're looking for, ignoring case
				if (clsProcess.ProcessName.ToLower().Contains(name.ToLower()))
				{
					//if the process is found to be running then we
					//return a true
					return true;
				}
			}
			//otherwise we return a false
			return false;
		}

		/// <summary>
		/// Check if GoToMeeting is installed and the key (PublicAPIKey which is a 3rd party API) exists
		/// </summary>
		/// <param name="authenticationKey"></param>
		public static void CheckGoToMeetingService(string authenticationKey)
		{
			// Every API call goes through this check, so even pure REST calls fail when the
			// desktop client is not installed, before the token is looked at.
			if (!IsGoToMeetingInstalled())
			{
				throw new HelperLibrary.PException(string.Format("GoToMeeting client must be installed to use this feature. Please download the GoToMeeting Client and install it, then try again.\r\n{0}/meeting/host", API_DALRETRO_BASE_URL));
			}

			if (string.IsNullOrEmpty(authenticationKey))
			{
				throw new HelperLibrary.PException("GoToMeeting service is not activated.");
			}
		}

		/// <summary>
		/// This method joins the auto login session
		/// </summary>
		/// <param name="meetingID">Meeting ID</param>
		/// <param name="isOrganizer">TRUE>: User is a Meeting Organizer  else Meeting Attendee</param>
		public static void JoinMeeting(string authenticationKey, long meetingID, bool isOrganizer)
		{
			CheckGoToMeetingService(authenticationKey);
			string actionParam = " \"/Action Join\" ";
			// An organizer without a stored client login is asked for the organizer email; with
			// autologin the client signs in on its own, so only the join and meeting ID are
			// passed.
			if (isOrganizer && !IsDALRETROAppAutologin())
			{
				actionParam += " \"/OrganizerEmail Email\" ";
			}
			// Arguments look like " "/Action Join" "/MeetingID 123"" with each switch quoted as a
			// whole. This throws if the client path is null, although CheckGoToMeetingService has
			// already required an install entry.
			Process.Start(GetGoToMeetingInstallationPath() + @"\" + "g2mstart.exe", string.Format(" {0}\"/MeetingID {1}\"", actionParam, meetingID));
		}

		/// <summary>
		/// This method joins the auto login session
		/// </summary>
		/// <param name="joinURL">Meeting Join URL</param>
		/// <param name="isOrganizer">TRUE>: User is a Meeting Organizer  else Meeting Attendee</param>
		public static void JoinMeeting(string authenticationKey, string joinURL, bool isOrganizer)
		{
			// A null or empty URL is rejected here; any other malformed URL fails later in
			// long.Parse.
			if (!string.IsNullOrEmpty(joinURL))
			{
				long meetingID = GetMeetingIDFromJoinURL(joinURL);
				JoinMeeting(authenticationKey, meetingID, isOrganizer);
			}
			else
			{
				throw new HelperLibrary.PException(string.Format("Invalid Join Url {0}", joinURL));
			}
		}

		/// <summary>
		/// Get Meeting ID From Join URL
		/// </summary>
		/// <param name="joinURL"></param>
		/// <returns></returns>
		public static long GetMeetingIDFromJoinURL(string joinURL)
		{
			joinURL = joinURL.Substring(joinURL.LastIndexOf("/")).Replace("/", string.Empty);
			return long.Parse(joinURL);
		}

		/// <summary>
		/// Check GoToMeeting auto login session or manual mode
		/// </summary>
		public static bool IsDALRETROAppAutologin()
		{
			string path = @"SOFTWARE\Citrix\GoToMeeting\Secure";
			string name = "USERNAME";

			// On a 32-bit OS the plain registry view is read first; on 64-bit only the 64-bit view
			// is read, so a value stored under the WOW64 view alone is not found.
			if (!RegistryEx.Is64BitOperatingSystem)
			{
				if (RegistryEx.GetValue(Microsoft.Win32.RegistryHive.CurrentUser, path, name, RegistryEx.RegistrySource.Registry) != null)
				{
					return true;
				}
				else if (RegistryEx.GetValue(Microsoft.Win32.RegistryHive.LocalMachine, path, name, RegistryEx.RegistrySource.Registry) != null)
				{
					return true;
				}
			}

			// Either the current user or the machine hive holding USERNAME counts as an autologin
			// setup.
			if (RegistryEx.GetValue(Microsoft.Win32.RegistryHive.CurrentUser, path, name, RegistryEx.RegistrySource.Registry64) != null)
			{
				return true;
			}
			else if (RegistryEx.GetValue(Microsoft.Win32.RegistryHive.LocalMachine, path, name, RegistryEx.RegistrySource.Registry64) != null)
			{
				return true;
			}
			return false;
		}
	}
}
