/*
 * Shows one person's location history in a filling user control, with a link at the bottom that
 * opens the same history in the browser. The caller sets ContactSys before the form loads; OnLoad
 * looks the person up for the title and hands the number to the control, and the link builds its
 * address from the same number.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CydeDor.ContactDetails;
using CydeDor.DataAccess;

namespace CydeDor
{
    /// <summary>
    /// A person's location history (the places their tag or phone reported, by period) with a
    /// link that opens the same history on the organisation's web site.
    /// </summary>
    public class GPSHistoryForm : Form
    {
        private LocationHistoryUC locationHistoryUC;
        private LinkLabel llWeb;

        public GPSHistoryForm()
        {
            this.locationHistoryUC = new LocationHistoryUC { Dock = DockStyle.Fill };
            this.llWeb = new LinkLabel { Dock = DockStyle.Bottom, Height = 22, Text = "Open the history on the web site", TextAlign = ContentAlignment.MiddleLeft };
            this.llWeb.LinkClicked += this.llWeb_LinkClicked;
            // The filling control is added first, so the bottom-docked link added after it is laid
            // out first and keeps its 22-pixel strip while the history takes the rest.
            this.Controls.Add(this.locationHistoryUC);
            this.Controls.Add(this.llWeb);
            this.ClientSize = new Size(640, 460);
            this.Icon = Properties.Resources.GPS;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "GPS History";
        }

        /// <summary>The person whose history is shown.</summary>
        public int ContactSys { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer there is no person or data layer to query, so loading stops here.
            if (this.DesignMode)
                return;
            UserInfo user = DAUser.CurrentObject.FindByContactSys(this.ContactSys);
            if (user != null)
                this.Text = "GPS History - " + user.GetFullName();
            this.locationHistoryUC.LoadLocationHistory(this.ContactSys, CydeDor.Location.TagTypeItem.CONTACT_TAG);
        }

        private void llWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The address is handed to the system to open; any failure is shown in a message
                // box rather than thrown.
                Process.Start(EIOBoardData.GetWebApplicationGPSHistoryPage(this.ContactSys));
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "GPS History");
            }
        }
    }
}
