using System;
using System.Drawing;
using CydeDor.DataAccess;

namespace CydeDor.BasicData
{
    /// <summary>
    /// A status of the organisation (a row of eb_GetAvailableStatuses).
    /// </summary>
    public class BDStatus : IBasicData
    {
        /// <summary>The status types (StatusTypeSys).</summary>
        public enum Types
        {
            Unknown = 0,
            In = 1,
            Out = 2,
            Unavailable = 3
        }

        public int StatusSys { get; set; }
        public int OrganizationSys { get; set; }
        public string Status { get; set; }
        public int StatusTypeSys { get; set; }
        public Color ColorCode { get; set; }
        public int? LocationSys { get; set; }
        public bool RequireComment { get; set; }
        public bool RequireReturnTime { get; set; }

        /// <summary>Whether the status proposes a return time (DefaultReturnMinutes from now).</summary>
        public bool DefaultReturnTime { get; set; }
        public int? DefaultReturnMinutes { get; set; }

        /// <summary>Whether the board counts the time spent in the status.</summary>
        public bool Counter { get; set; }
        public int SortOrder { get; set; }
        public bool CurrentValue { get; set; }

        public int Sys { get { return StatusSys; } }
        public string Name { get { return Status; } }

        /// <summary>The status type.</summary>
        public Types Type { get { return (Types)StatusTypeSys; } }

        /// <summary>The proposed return time, counted from now.</summary>
        public DateTime? GetDefaultReturnTime()
        {
            return GetDefaultReturnTime(DateTime.Now);
        }

        /// <summary>The proposed return time counted from <paramref name="from"/>; null when the status proposes none.</summary>
        public DateTime? GetDefaultReturnTime(DateTime? from)
        {
            if (!DefaultReturnTime || !DefaultReturnMinutes.HasValue || !from.HasValue)
                return null;
            return from.Value.AddMinutes(DefaultReturnMinutes.Value);
        }

        /// <summary>The status's colour swatch.</summary>
        public Image GetImage(bool border)
        {
            return DAStatus.GenerateImage(ColorCode, border);
        }

        /// <summary>A comment with the location folded in: "[location] comment".</summary>
        public static string GetFormatedComment(string location, string comment)
        {
            if (string.IsNullOrEmpty(location))
                return comment;
            return string.Format("[{0}] {1}", location, comment).TrimEnd();
        }

        /// <summary>
        /// Splits a comment made by GetFormatedComment: returns the comment, gives the location in
        /// <paramref name="locationAbbr"/>, the whole text in <paramref name="rest"/> when there
        /// is no location; GetFormatedComment writes no status, so <paramref name="status"/> is empty
        /// (a " - " is the comment's own).
        /// </summary>
        public static string ParseFormatedComment(string formatted, out string status, out string rest, out string locationAbbr)
        {
            status = string.Empty;
            rest = string.Empty;
            locationAbbr = string.Empty;
            if (formatted == null)
                return null;

            string text = formatted.Trim();
            if (text.StartsWith("[") && text.IndexOf(']') > 0)
            {
                int end = text.IndexOf(']');
                locationAbbr = text.Substring(1, end - 1);
                text = text.Substring(end + 1).Trim();
            }
            else
            {
                rest = text;
            }
            return text;
        }

        public override string ToString()
        {
            return Status;
        }
    }
}
