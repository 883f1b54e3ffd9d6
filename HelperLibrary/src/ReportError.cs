using System;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace HelperLibrary
{
    /// <summary>
    /// An error report for support: the system facts, the program's main settings (MainInfo) and the
    /// error, as text to copy or to mail.
    /// </summary>
    public class ReportError
    {
        public ReportError()
        {
            SmtpClient = new SmtpClient();
        }

        public string From { get; set; }

        public string To { get; set; }

        public string Subject { get; set; }

        /// <summary>The mail server the report is sent through.</summary>
        public SmtpClient SmtpClient { get; private set; }

        /// <summary>The error reported, or null for a report of the system only.</summary>
        public Exception Error { get; set; }

        /// <summary>The program's settings summary, put in the report as it stands.</summary>
        public string MainInfo { get; set; }

        /// <summary>Sets the account the mail server is logged on to.</summary>
        public void SetCredential(string userName, string password, string domain)
        {
            SmtpClient.Credentials = new NetworkCredential(userName, password, domain);
        }

        /// <summary>The report text: system facts, then MainInfo, then the error.</summary>
        public string Body
        {
            get
            {
                StringBuilder text = new StringBuilder();
                text.AppendLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss zzz"));
                text.AppendLine("Machine: " + Environment.MachineName);
                text.AppendLine("User: " + Environment.UserDomainName + "\\" + Environment.UserName);
                text.AppendLine("OS: " + Environment.OSVersion + (Environment.Is64BitOperatingSystem ? " (64-bit)" : " (32-bit)"));
                text.AppendLine("Process: " + (Environment.Is64BitProcess ? "64-bit" : "32-bit") + ", CLR " + Environment.Version);
                text.AppendLine("Runtime: " + (Type.GetType("Mono.Runtime") != null ? "Mono" : ".NET Framework"));
                text.AppendLine("Culture: " + System.Globalization.CultureInfo.CurrentCulture.Name);
                text.AppendLine("Working set: " + (Environment.WorkingSet / (1024 * 1024)) + " MB");
                text.AppendLine("Application: " + Application.ProductName + " " + Application.ProductVersion);
                if (!string.IsNullOrEmpty(MainInfo))
                {
                    text.AppendLine(MainInfo);
                }
                if (Error != null)
                {
                    text.AppendLine(ExceptionEx.PrintExceptionRec(Error));
                }
                return text.ToString();
            }
        }

        /// <summary>Puts the report on the clipboard.</summary>
        public void CopyToClipboard()
        {
            Clipboard.SetText(Body);
        }
    }
}
