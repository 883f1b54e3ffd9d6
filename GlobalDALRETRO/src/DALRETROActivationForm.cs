/*
 * Runs the activation in three steps on one form. When the form loads, a background worker checks
 * the developer key. If the key is valid, the authorization page is fetched and shown in the
 * browser. Once the browser reaches the redirect address with a code query value, a second worker
 * exchanges that code for the token, stores it in AuthenticationKey and closes the form with OK.
 * Failures from either worker are raised again as exceptions on the UI thread.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace GlobalDALRETRO
{
    /// <summary>
    /// Activates the meeting service for the user: checks the developer key, shows the service's
    /// authorization page and exchanges the code it returns for the access token.
    /// </summary>
    public class DALRETROActivationForm : Form
    {
        /// <summary>
        /// Passed to every service call, both the key check and the code exchange.
        /// </summary>
        private readonly string developerKey;
        protected WebBrowser wbDALRETROActivation;
        protected Label lblStatus;
        protected BackgroundWorker bwCheckDeveloperKey;
        protected BackgroundWorker bwActivateDALRETRO;

        /// <summary>
        /// The access token after a successful activation, else null.
        /// </summary>
        public string AuthenticationKey { get; private set; }

        public DALRETROActivationForm(string developerKey)
        {
            this.developerKey = developerKey;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            wbDALRETROActivation = new WebBrowser();
            lblStatus = new Label();
            bwCheckDeveloperKey = new BackgroundWorker();
            bwActivateDALRETRO = new BackgroundWorker();
            SuspendLayout();
            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Height = 24;
            lblStatus.Text = "Checking the developer key...";
            wbDALRETROActivation.Dock = DockStyle.Fill;
            wbDALRETROActivation.Navigated += (s, e) => wbDALRETROActivation_Navigated(s, e);
            bwCheckDeveloperKey.DoWork += (s, e) => e.Result = DALRETROFactory.CheckAPIDeveloperKey(developerKey);
            bwCheckDeveloperKey.RunWorkerCompleted += (s, e) => bwCheckDeveloperKey_RunWorkerCompleted(s, e);
            bwActivateDALRETRO.DoWork += (s, e) => e.Result = DALRETROFactory.ActivateGoToMeeting((string)e.Argument, developerKey);
            bwActivateDALRETRO.RunWorkerCompleted += (s, e) => bwActivateDALRETRO_RunWorkerCompleted(s, e);
            ClientSize = new System.Drawing.Size(640, 480);
            Controls.Add(wbDALRETROActivation);
            Controls.Add(lblStatus);
            Text = "Activate GoToMeeting";
            StartPosition = FormStartPosition.CenterScreen;
            Load += (s, e) => DALRETROActivationForm_Load(s, e);
            ResumeLayout(false);
        }

        protected virtual void DALRETROActivationForm_Load(object sender, EventArgs e)
        {
            // Starts the chain, and the browser stays empty until this worker completes.
            bwCheckDeveloperKey.RunWorkerAsync();
        }

        protected virtual void bwCheckDeveloperKey_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw new HelperLibrary.PException("Could not reach the GoToMeeting service.", e.Error);
            }
            // The worker's result is the boolean from the key check, and a false value stops here,
            // so the authorization page is never requested.
            if (!(bool)e.Result)
            {
                lblStatus.Text = "The developer key is not valid.";
                throw new HelperLibrary.PException("The GoToMeeting developer key is not valid.");
            }
            lblStatus.Text = "Sign in to GoToMeeting to activate the service.";
            // The page is fetched here and handed to the browser, which shows it; the address it
            // ends on is handled as the browser's own navigation.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DALRETROFactory.GetAuthorizationURL(developerKey, DALRETROFactory.GetAuthorizationRedirectURL()));
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                wbDALRETROActivation.DocumentText = reader.ReadToEnd();
                // Passing ResponseUri, the address reached after any redirects, lets a page that
                // already ended on the redirect address start activation at once.
                wbDALRETROActivation_Navigated(wbDALRETROActivation, new WebBrowserNavigatedEventArgs(response.ResponseUri));
            }
        }

        protected virtual void wbDALRETROActivation_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Every address that does not begin with the redirect address is ignored, such as the
            // sign-in pages themselves. For example, the redirect address followed by ?code=abc
            // passes, and abc is read below.
            if (e.Url == null || !e.Url.AbsoluteUri.StartsWith(DALRETROFactory.GetAuthorizationRedirectURL()))
            {
                return;
            }
            string code = HttpUtility.ParseQueryString(e.Url.Query)["code"];
            // The IsBusy check stops a second exchange if the redirect is reported twice, once by
            // the direct call and once by the browser.
            if (!string.IsNullOrEmpty(code) && !bwActivateDALRETRO.IsBusy)
            {
                lblStatus.Text = "Activating...";
                bwActivateDALRETRO.RunWorkerAsync(code);
            }
        }

        protected virtual void bwActivateDALRETRO_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                lblStatus.Text = "The service could not be activated.";
                throw e.Error;
            }
            // Set before closing, so a caller that reads AuthenticationKey after the dialog
            // returns OK gets the token.
            AuthenticationKey = (string)e.Result;
            lblStatus.Text = "Service is activated";
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
