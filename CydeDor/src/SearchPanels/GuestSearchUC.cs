using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CydeDor.BasicData;
using HelperLibrary;

namespace CydeDor
{
    /// <summary>
    /// The board's guest search: name, sign-in period (today by default), which guests (on site,
    /// signed out, all), pre-registered or walk-in, and the question profile whose answers the
    /// guest grid shows. Changing a list raises SearchChanged at once.
    /// </summary>
    public class GuestSearchUC : SearchPanelUC
    {
        private readonly TextBox tbGuestName;
        private readonly DateTimePicker dtpStart;
        private readonly DateTimePicker dtpEnd;
        private readonly ComboBox cbFilter;
        private readonly ComboBox cbPreRegistered;
        private readonly ComboBox cbQuestionProfile;
        private bool loading;

        public GuestSearchUC()
        {
            this.tbGuestName = this.AddField("Name:", new TextBox { Name = "tbGuestName" });
            this.dtpStart = this.AddField("From:", new DateTimePicker { Name = "dtpStart", ShowCheckBox = true, Format = DateTimePickerFormat.Short });
            this.dtpEnd = this.AddField("To:", new DateTimePicker { Name = "dtpEnd", ShowCheckBox = true, Format = DateTimePickerFormat.Short });
            this.cbFilter = this.AddField("Show:", new ComboBox { Name = "cbFilter", DropDownStyle = ComboBoxStyle.DropDownList });
            this.cbFilter.Items.AddRange(new object[] { new Item("On site", 1), new Item("Signed out", 2), new Item("All", 3) });
            this.cbPreRegistered = this.AddField("Guests:", new ComboBox { Name = "cbPreRegistered", DropDownStyle = ComboBoxStyle.DropDownList });
            this.cbPreRegistered.Items.AddRange(new object[] { new Item("All", 0), new Item("Pre-registered", 1), new Item("Walk-ins", 2) });
            this.cbQuestionProfile = this.AddField("Questions:", new ComboBox { Name = "cbQuestionProfile", DropDownStyle = ComboBoxStyle.DropDownList });
            this.cbQuestionProfile.Items.Add(new Item("(all)", null));
            this.ClearFields();

            EventHandler changed = (s, e) =>
            {
                if (!this.loading)
                    this.OnSearchChanged();
            };
            this.cbFilter.SelectedIndexChanged += changed;
            this.cbPreRegistered.SelectedIndexChanged += changed;
            this.cbQuestionProfile.SelectedIndexChanged += changed;
        }

        public string GuestName
        {
            get { return TextOrNull(this.tbGuestName); }
        }

        /// <summary>The start of the first day, or null when the box is unticked.</summary>
        public DateTime? StartDate
        {
            get { return this.dtpStart.Checked ? this.dtpStart.Value.Date : (DateTime?)null; }
        }

        /// <summary>The last moment of the last day, or null when the box is unticked.</summary>
        public DateTime? EndDate
        {
            get { return this.dtpEnd.Checked ? this.dtpEnd.Value.Date.AddDays(1).AddMilliseconds(-1) : (DateTime?)null; }
        }

        /// <summary>1 on site, 2 signed out, 3 all.</summary>
        public int Filter
        {
            get { return Convert.ToInt32(((Item)this.cbFilter.SelectedItem).Tag); }
        }

        /// <summary>0 all, 1 pre-registered only, 2 walk-ins only.</summary>
        public int PreRegisteredFilter
        {
            get { return Convert.ToInt32(((Item)this.cbPreRegistered.SelectedItem).Tag); }
        }

        /// <summary>The chosen question profile, or null for all questions.</summary>
        public int? QuestionProfileSys
        {
            get
            {
                Item item = this.cbQuestionProfile.SelectedItem as Item;
                return item != null && item.Tag != null ? Convert.ToInt32(item.Tag) : (int?)null;
            }
        }

        /// <summary>
        /// Fills the question profile list, keeping the chosen profile when it is still there.
        /// </summary>
        public void LoadQuestionProfiles(List<BDQuestionProfile> profiles)
        {
            int? selected = this.QuestionProfileSys;
            this.loading = true;
            try
            {
                this.cbQuestionProfile.BeginUpdate();
                this.cbQuestionProfile.Items.Clear();
                this.cbQuestionProfile.Items.Add(new Item("(all)", null));
                this.cbQuestionProfile.SelectedIndex = 0;
                if (profiles != null)
                {
                    foreach (BDQuestionProfile profile in profiles)
                    {
                        int index = this.cbQuestionProfile.Items.Add(new Item(profile.QuestionProfileName, profile.QuestionProfileSys));
                        if (profile.QuestionProfileSys == selected)
                            this.cbQuestionProfile.SelectedIndex = index;
                    }
                }
            }
            finally
            {
                this.cbQuestionProfile.EndUpdate();
                this.loading = false;
            }
        }

        protected override void ClearFields()
        {
            this.loading = true;
            try
            {
                this.tbGuestName.Text = string.Empty;
                this.dtpStart.Value = this.dtpEnd.Value = DateTime.Today;
                this.dtpStart.Checked = this.dtpEnd.Checked = true;
                this.cbFilter.SelectedIndex = 0;
                this.cbPreRegistered.SelectedIndex = 0;
                if (this.cbQuestionProfile.Items.Count > 0)
                    this.cbQuestionProfile.SelectedIndex = 0;
            }
            finally
            {
                this.loading = false;
            }
        }
    }
}
