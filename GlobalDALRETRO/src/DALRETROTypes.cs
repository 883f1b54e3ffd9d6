using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GlobalDALRETRO
{
    /// <summary>
    /// Called when a meeting has been started from the start-meeting window.
    /// </summary>
    /// <param name="meeting">The meeting that was started.</param>
    public delegate void StartMeetingEventHandler(DALRETROMeetingResponse meeting);

    /// <summary>
    /// How the attendees join the meeting's audio.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DALRETROAudioModes
    {
        Hybrid,
        PSTN,
        Free,
        VoIP,
        Private,
        Custom
    }

    /// <summary>
    /// The kind of a meeting.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter), true)]
    public enum DALRETROMeetingTypes
    {
        None,
        Immediate,
        Scheduled,
        Recurring
    }

    /// <summary>
    /// Whether a meeting is running.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DALRETROMeetingStatusModes
    {
        Inactive,
        Active
    }

    /// <summary>
    /// Body of the create-meeting request.
    /// </summary>
    public class DALRETROCreateMeetingRequest
    {
        public string subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public bool PasswordRequired { get; set; }
        public DALRETROAudioModes DALRETROAudioMode { get; set; }
        public string conferencecallinfo { get; set; }
        public string timezonekey { get; set; }
        public DALRETROMeetingTypes MeetingType { get; set; }
    }

    /// <summary>
    /// A meeting as the service returns it.
    /// </summary>
    public class DALRETROMeetingResponse
    {
        public long MeetingID { get; set; }
        public string JoinURL { get; set; }
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DALRETROMeetingStatusModes Status { get; set; }
        public bool PasswordRequired { get; set; }
        public DALRETROMeetingTypes MeetingType { get; set; }

        /// <summary>
        /// Copies the requested values into the response.
        /// </summary>
        public void FillInfo(DALRETROCreateMeetingRequest request)
        {
            Subject = request.subject;
            StartTime = request.StartTime;
            EndTime = request.EndTime;
            PasswordRequired = request.PasswordRequired;
            MeetingType = request.MeetingType;
        }
    }

    /// <summary>
    /// Answer of the service's activation (OAuth access token).
    /// </summary>
    public class DALRETROActivationResponse
    {
        public string access_token { get; set; }
        public double expires_in { get; set; }
        public string email { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
    }
}
