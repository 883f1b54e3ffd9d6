/*
 * Runs a tabbed wizard that either creates timecards or reviews existing ones, depending on
 * FormMode, and ends by writing a payroll import file. The pages are contact selection, payroll
 * options, timecard review (titled Pay Period when creating), a preview of created timecards that
 * exists only in Create mode, and the export page. Next and Back only change SelectedIndex, and
 * the tab control's Deselecting, Selecting and Selected handlers do the work in that order:
 * leaving a page hands its choices to later pages, entering a page validates every page passed
 * over, and entering the export page asks for confirmation and calls ExportTimeCards.
 * ExportTimeCards fetches timecard details, reshapes them into a vertical or horizontal table
 * according to the chosen template and writes the file, after which the export page is left as the
 * only page.
 */
using CydeDor.DataAccess;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using HelperLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace CydeDor
{
    #region CreateReviewTimeCardForm Class
    public partial class CreateReviewTimeCardForm : Form
    {
        #region Fields

        /// <summary>
        /// Timecard list passed as the TimeCardSys parameter of the export query. In Review mode it
        /// is filled when the review page is left; in Create mode it comes from SaveTimeCards,
        /// where "-1" is treated as failure.
        /// </summary>
        private string timeCardList;
        /// <summary>
        /// Contact list read from the contact selection page whenever that page is left, then
        /// pushed to both review controls.
        /// </summary>
        private string contactList;
        /// <summary>
        /// Backing field for FormMode, which must be set before the form loads because Load uses it
        /// to decide which pages exist.
        /// </summary>
        private CreateReviewMode _formMode;

        /* parameter list for property */
        private ArrayList<Item> Parameters;
        private DataSet dsPayrollTypes;
        /// <summary>
        /// Maps each payroll-type column of the template to its Order, which
        /// PrepareHorizontalDataForExport uses directly as the column index in the output table.
        /// </summary>
        private Dictionary<TemplatePayrollType, int> tempPayrollType;
        /// <summary>
        /// Maps a timecard, work date and name to the index of its row in the horizontal output, so
        /// that later details for the same key update that row instead of adding a new one.
        /// </summary>
        private Dictionary<TimeCardSpreedSheetRowKey, int> RowDictionary;

        private DataSet dsExportTimecard;

        /// <summary>
        /// Index of the page most recently left, which is set in Deselecting before Selecting runs.
        /// Selecting validates every page from this index up to the target.
        /// </summary>
        private int deselectedIndex;

        /// <summary>
        /// The values from here to EndWorkingTime are copied from the payroll options page only in
        /// Create mode and forwarded to the preview control.
        /// </summary>
        private DateTime startDate;
        private DateTime endDate;
        private float minutesRounding;
        private bool roundUp;
        private bool roundDown;
        private bool enforceTime;
        private DateTime StartWorkingTime;
        private DateTime EndWorkingTime;
        /// <summary>
        /// Selected export template row, whose flag columns decide the file name prefix, the
        /// delimiter and the layout.
        /// </summary>
        private DataRow templateRow;
        private string folderPath;
        /// <summary>
        /// Set only in Create mode, so in Review mode it keeps its default value of false. When
        /// true, base pay rows are exported as well.
        /// </summary>
        private bool exportAll;
        private string prevContactList;

        private IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// Read in Load, in the tab handlers and in ExportTimeCards to tell the two wizard variants
        /// apart.
        /// </summary>
        public CreateReviewMode FormMode
        {
            get { return _formMode; }
            set { _formMode = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Skips the resource image when in the designer or when there are no settings, so the form
        /// can still be constructed there.
        /// </summary>
        public CreateReviewTimeCardForm()
        {
            InitializeComponent();
            if (this.DesignMode || EIOBoardData.DASettings == null)
                return;
            buttonNext.Image = CydeDor.Properties.ResourcesEx.RightArrow16;
        }
        #endregion

        #region Events
        #region FormEvents
        /// <summary>
        /// Triggered when form is loaded
        /// </summary>
        private void CreateReviewTimeCardForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // Reading Handle forces the review control's window handle to be created now, before
            // its page is ever shown.
            var handle = tbreviewTimeCards.Handle;
            this.Icon = CydeDor.Properties.ResourcesEx.Group;
            tbpayrollOptions.FormMode = FormMode;
            tbpayrollOptions.RefreshData();
            tbreviewTimeCards.FormMode = FormMode;

            // In Review mode the preview page at index 3 is removed, so the export page becomes
            // index 3. Every later index check depends on this.
            if (FormMode == CreateReviewMode.Review)
            {
                this.tcCreateReviewTimecard.TabPages.RemoveAt(3);
            }
            else
            {
                // Lets the preview control use the same background worker that the review page
                // owns.
                reviewTimeCardDetailUC.LastTimecardsWorker = tbreviewTimeCards.bgwContactLastTimeCard;
                this.tcCreateReviewTimecard.TabPages[2].Text = "Pay Period";
            }

            HandleControls();
        }

        #region buttonNext_Click
        /// <summary>
        /// When Next button is clicked, go to next Tabpage
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Setting SelectedIndex raises Deselecting and Selecting, which may cancel the move,
            // so the index can stay unchanged.
            int lastTabIndex = tcCreateReviewTimecard.TabPages.Count - 1;
            if (tcCreateReviewTimecard.SelectedIndex != lastTabIndex)
            {
                tcCreateReviewTimecard.SelectedIndex += 1;
            }
            else
            {
                // Closes the form only when Next is pressed on the last page.
                this.Close();
            }
        }
        #endregion

        #region HandleControls
        /// <summary>
        /// Handle visibility & availability of the buttons
        /// </summary>
        private void HandleControls()
        {
            //Set the text for the cancel button to "Finish" and hide Back and Next buttons
            if (tcCreateReviewTimecard.TabCount - 1 == tcCreateReviewTimecard.SelectedIndex)
            {
                // On the last page the Cancel button becomes Finish and navigation is hidden. A
                // one-page wizard takes this branch too.
                buttonCancel.Text = "&Finish";
                buttonCancel.Image = CydeDor.Properties.ResourcesEx.Right16;
                buttonBack.Visible = false;
                buttonNext.Visible = false;
            }
            //Set cancel button text to "Cancel and also show back and next button"
            else
            {
                buttonCancel.Text = "    &Cancel";
                buttonCancel.Image = CydeDor.Properties.ResourcesEx.Close16;
                buttonBack.Visible = true;
                buttonNext.Visible = true;
            }
            //Disable Back button when the first tab is selected
            if (tcCreateReviewTimecard.SelectedIndex == 0)
                buttonBack.Enabled = false;
            else
                buttonBack.Enabled = true;
        }
        #endregion

        #region buttonCancel_Click
        /// <summary>
        /// Close the form
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region buttonBack_Click
        /// <summary>
        /// Show the previout TabPage
        /// </summary>
        private void buttonBack_Click(object sender, System.EventArgs e)
        {
            // Moving back still goes through Selecting, but its validation loop does not run
            // because the target index is below deselectedIndex.
            try
            {
                //If selected index of tabcontrol is not first tabpage
                if (tcCreateReviewTimecard.SelectedIndex != 0)
                    tcCreateReviewTimecard.SelectedIndex = tcCreateReviewTimecard.SelectedIndex - 1;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region tcCreateReviewTimecard_Selecting
        /// <summary>
        /// Before selecting a tabpage, check if the current userconrol is valid and perform the needed actions
        /// </summary>
        private void tcCreateReviewTimecard_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            // Any exception thrown here or in ExportTimeCards is shown to the user and cancels the
            // tab change, so the wizard stays on the current page.
            try
            {
                //Check if all the controls in the previous tabpages are correctly validated
                for (int i = deselectedIndex; i < e.TabPageIndex; i++)
                {
                    if (!ValidateControlAtTab(i))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                //If the second pane(payroll options)'s validation is performed
                if (e.TabPageIndex == 2)
                {
                    GetPayrollOptions();
                    tbreviewTimeCards.TemplateRow = templateRow;
                }

                //When Review tab is clicked, show confirmation message. if yes, export the timecards
                if (e.TabPageIndex == 3 && FormMode == CreateReviewMode.Review)
                {
                    if (MessageBox.Show("Are you sure you wish to process selected timecards?", "Workplace Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Refreshes the count of selected contacts that the export page displays.
                        int contactCount = tbcontactSelection.UpdateContactCount();
                        exportFileInfoUC2.FillContactCount(contactCount);
                        // The tab change is cancelled when ExportTimeCards returns false, for
                        // example when the user declines to overwrite. On success every page is
                        // replaced by the export page alone, once the selection has completed, so
                        // the wizard cannot go back, and HandleControls shows Finish because that
                        // page is then the last one.
                        e.Cancel = !ExportTimeCards();
                        if (!e.Cancel)
                            this.BeginInvoke(new MethodInvoker(ShowExportPageOnly));
                    }
                    else
                    {
                        // Answering No keeps the user on the current page and exports nothing.
                        e.Cancel = true;
                        return;
                    }
                }

                //Validate Date
                if (e.TabPageIndex == 2)
                {
                    e.Cancel = !this.tbreviewTimeCards.ValidateDate();
                }

                //When the preview pane is opened in create time cards, validate the dates and save the payroll options
                if (e.TabPageIndex == 3 && FormMode == CreateReviewMode.Create)
                {
                    // Before the preview opens in Create mode, the review data is refreshed and
                    // the options are copied again. The dates are mirrored into the options page,
                    // and they are stored as registry values only when they are valid.
                    tbreviewTimeCards.RefreshDataIfNeeded();
                    GetPayrollOptions();
                    tbpayrollOptions.FromDate = tbreviewTimeCards.FromDate;
                    tbpayrollOptions.ToDate = tbreviewTimeCards.ToDate;
                    if (tbreviewTimeCards.ValidateDate())
                    {
                        tbpayrollOptions.SetRegistryValues();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }

                //When Review tab is clicked, validate again and show confirmation message. if yes, export the timecards
                if (e.TabPageIndex == 4 && FormMode == CreateReviewMode.Create)
                {
                    // Entering the export page in Create mode requires at least one created
                    // timecard.
                    if (!reviewTimeCardDetailUC.IsTimeCardCreated())
                    {
                        AdvMessageBoxExt.Show("No timecard is created", "Workplace Info", AdvMessageBoxIcon.Info);
                        e.Cancel = true;
                        return;
                    }
                    if (MessageBox.Show("Are you sure you wish to process selected timecards?", "Workplace Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Timecards are saved before the export, so the export query reads the
                        // timecards just saved through the list this call returns.
                        this.timeCardList = reviewTimeCardDetailUC.SaveTimeCards();
                        bool isValidDate = this.tbreviewTimeCards.ValidateDate();
                        // A result of "-1" from SaveTimeCards, or an invalid date range, stops the
                        // move to the export page.
                        if (timeCardList == "-1" || !isValidDate)
                        {
                            e.Cancel = true;
                            return;
                        }
                        int contactCount = tbcontactSelection.UpdateContactCount();
                        exportFileInfoUC2.FillContactCount(contactCount);
                        this.ExportTimeCards();
                        this.BeginInvoke(new MethodInvoker(ShowExportPageOnly));
                    }
                    else
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Setting Cancel here keeps the wizard on a page whose work failed.
                AdvMessageBoxExt.Show(ex);
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Replaces every page by the export page alone. Selecting hands it on through BeginInvoke:
        /// the tab control, once Selecting returns, still hides and shows its pages by their
        /// indexes, which replaced pages no longer have.
        /// </summary>
        private void ShowExportPageOnly()
        {
            // Clearing removes the pages without disposing them, so the tabExportFile field can be
            // added back straight away.
            this.tcCreateReviewTimecard.TabPages.Clear();
            this.tcCreateReviewTimecard.TabPages.Add(this.tabExportFile);
            HandleControls();
        }

        #region ExportTimeCards
        /// <summary>
        /// Export the Time Cards
        /// </summary>
        private bool ExportTimeCards()
        {
            // There is no catch here. Errors reach the caller, and finally still restores the
            // cursor.
            try
            {
                // The template stores its flags as integers, and only the value 1 counts as set.
                string fileExtension = templateRow["TemplateFileExtention"].ToString();
                string delimiter;
                bool isQB = Convert.ToInt32(templateRow["IsTemplatePayrollQB"]) == 1;
                bool isDelimiterComma = Convert.ToInt32(templateRow["IsTemplateDelemiterComma"]) == 1;
                bool isDelimiterTab = Convert.ToInt32(templateRow["IsTemplateDelemiterTab"]) == 1;
                // A QuickBooks template always uses the vertical layout, whatever its IsVertical
                // flag says.
                bool isVerticalTemplate = isQB || Convert.ToInt32(templateRow["IsVertical"]) == 1;

                // The comma is used for QuickBooks or when the comma flag is set. Otherwise the
                // tab flag is checked, and failing both, the template's own delimiter text is
                // used.
                if (isDelimiterComma || isQB)
                    delimiter = ",";
                else if (isDelimiterTab)
                    delimiter = "\t";
                else
                    delimiter = templateRow["TemplateDelemiter"].ToString();

                string filePath;
                // The name is a qb_ or eb_ prefix, then the two dates as eight digits each (month,
                // day, year), then the extension. Review mode takes the range chosen for review,
                // while Create mode takes the pay period of the new timecards.
                if (isQB)
                {
                    if (FormMode == CreateReviewMode.Review)
                        filePath = string.Format("qb_payroll_import_{0:MMddyyyy}_{1:MMddyyyy}.{2}",
                                                            tbreviewTimeCards.FromDate,
                                                            tbreviewTimeCards.ToDate,
                                                            fileExtension);
                    else
                        filePath = string.Format("qb_payroll_import_{0:MMddyyyy}_{1:MMddyyyy}.{2}",
                                                            tbreviewTimeCards.TimecardStartDate,
                                                            tbreviewTimeCards.TimecardEndDate,
                                                            fileExtension);
                }
                else
                {
                    if (FormMode == CreateReviewMode.Review)
                        filePath = string.Format("eb_payroll_import_{0:MMddyyyy}_{1:MMddyyyy}.{2}",
                                                            tbreviewTimeCards.FromDate,
                                                            tbreviewTimeCards.ToDate,
                                                            fileExtension);
                    else
                        filePath = string.Format("eb_payroll_import_{0:MMddyyyy}_{1:MMddyyyy}.{2}",
                                                            tbreviewTimeCards.TimecardStartDate,
                                                            tbreviewTimeCards.TimecardEndDate,
                                                            fileExtension);
                }
                // folderPath was set by GetPayrollOptions when page 2 was entered.
                filePath = Path.Combine(this.folderPath, filePath);

                // The overwrite prompt defaults to No. Declining returns false before anything is
                // fetched or written.
                if (File.Exists(filePath))
                {
                    if (MessageBox.Show("Export file already exists." + "\n" +
                        "Do you want to overwrite the existing file?", "Workplace Question",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                        == DialogResult.No)
                    {
                        return false;
                    }
                }

                this.UseWaitCursor = true;

                Parameters = new ArrayList<Item>();
                Parameters.Add(new Item("TimeCardSys", this.timeCardList));
                Parameters.Add(new Item("UseOldReturn", 0));
                Parameters.Add(new Item("ExportAll", this.exportAll ? 1 : 0));

                // ExportAll is sent to the query as 1 or 0 and is also checked again in
                // PrepareHorizontalDataForExport.
                dsExportTimecard = EIOBoardData.DABoard.GetTimeCardDetails(Parameters);

                // With no result, an empty table is built with the columns the vertical
                // preparation renames. With zero rows, the horizontal loops add no rows, so the
                // file gets only headers.
                if (dsExportTimecard == null)
                {
                    dsExportTimecard = new DataSet();
                    dsExportTimecard.Tables.Add();
                    dsExportTimecard.Tables[0].Columns.Add("LastName");
                    dsExportTimecard.Tables[0].Columns.Add("FirstName");
                    dsExportTimecard.Tables[0].Columns.Add("OrderedFirstLastName");
                    dsExportTimecard.Tables[0].Columns.Add("WorkDate");
                    dsExportTimecard.Tables[0].Columns.Add("PaidTime");
                    dsExportTimecard.Tables[0].Columns.Add("PayrollTypeAlias");
                }
                //This coulmn is added to sort the data table records in alphabetical order using first name/last name.
                else if (!dsExportTimecard.Tables[0].Columns.Contains("LastName"))
                {
                    // OrderedFirstLastName is an expression column, computed from each row.
                    // Without LastName it equals FirstName, and without FirstName it equals
                    // LastName.
                    dsExportTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "FirstName"));
                }
                else if (!dsExportTimecard.Tables[0].Columns.Contains("FirstName"))
                {
                    dsExportTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "LastName"));
                }
                else if (DACompanySettings.Settings.SortOrder == NameOrder.LastName)
                {
                    // With both names present, the company sort order picks the form. For
                    // FirstName "A" and LastName "B", this gives "B, A", and the next branch gives
                    // "A B".
                    dsExportTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "LastName+', '+FirstName"));
                }
                else
                {
                    dsExportTimecard.Tables[0].Columns.Add(new DataColumn("OrderedFirstLastName", typeof(string), "FirstName+' '+LastName"));
                }

                TimeCardExport exporter = new TimeCardExport();
                // The layout choice rewrites the fetched table. The vertical path changes it in
                // place, while the horizontal path builds a new table from it.
                exporter.Data = isVerticalTemplate ? PrepareDataVerticalForExport(this.dsExportTimecard.Tables[0]) : PrepareHorizontalDataForExport(this.dsExportTimecard.Tables[0]); ;
                exporter.Format = isQB ? TimeCardFormat.QB : TimeCardFormat.EB;
                exporter.Delimiter = delimiter;
                exporter.Export(filePath);

                // Shows the written path on the export page, and is reached only after Export
                // returns.
                this.exportFileInfoUC2.FilePath = filePath;
            }
            finally
            {
                // The wait cursor is reset whether the export succeeds, is declined or throws.
                this.UseWaitCursor = false;
            }
            return true;
        }

        #region PrepareDataVerticalForExport
        /// <summary>
        /// Changes the given table in place: it drops internal key and audit columns, renames the
        /// rest to readable headers and returns the same table.
        /// </summary>
        private DataTable PrepareDataVerticalForExport(DataTable dataTable)
        {
            if (dataTable.Columns.Contains("TimeCardSys")) { dataTable.Columns.Remove("TimeCardSys"); }
            if (dataTable.Columns.Contains("OrganizationSys")) { dataTable.Columns.Remove("OrganizationSys"); }
            if (dataTable.Columns.Contains("ContactSys")) { dataTable.Columns.Remove("ContactSys"); }
            if (dataTable.Columns.Contains("StartDate")) { dataTable.Columns.Remove("StartDate"); }
            if (dataTable.Columns.Contains("EndDate")) { dataTable.Columns.Remove("EndDate"); }
            if (dataTable.Columns.Contains("DateCreated")) { dataTable.Columns.Remove("DateCreated"); }
            if (dataTable.Columns.Contains("CreatedByUserSys")) { dataTable.Columns.Remove("CreatedByUserSys"); }
            if (dataTable.Columns.Contains("CreatedByName")) { dataTable.Columns.Remove("CreatedByName"); }
            if (dataTable.Columns.Contains("PayrollTypeSys")) { dataTable.Columns.Remove("PayrollTypeSys"); }
            if (dataTable.Columns.Contains("PayrollType")) { dataTable.Columns.Remove("PayrollType"); }
            if (dataTable.Columns.Contains("EmployeeName")) { dataTable.Columns.Remove("EmployeeName"); }

            if (dataTable.Columns.Contains("WorkDate")) { dataTable.Columns["WorkDate"].ColumnName = "Date"; }
            if (dataTable.Columns.Contains("LastName")) { dataTable.Columns["LastName"].ColumnName = "Last Name"; }
            if (dataTable.Columns.Contains("FirstName")) { dataTable.Columns["FirstName"].ColumnName = "First Name"; }
            if (dataTable.Columns.Contains("OrderedFirstLastName"))
            {
                // SetOrdinal(3) needs at least four columns. It moves the computed name so that it
                // becomes the fourth column, called Full Name.
                dataTable.Columns["OrderedFirstLastName"].SetOrdinal(3);
                dataTable.Columns["OrderedFirstLastName"].ColumnName = "Full Name";
            }
            if (dataTable.Columns.Contains("PaidTime")) { dataTable.Columns["PaidTime"].ColumnName = "Hours"; }
            if (dataTable.Columns.Contains("PayrollTypeAlias")) { dataTable.Columns["PayrollTypeAlias"].ColumnName = "Payroll Type"; }
            return dataTable;
        }
        #endregion
        #region PrepareHorizontalDataForExport
        /// <summary>
        /// Preparing Horizontal Data For Export
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns></returns>
        private DataTable PrepareHorizontalDataForExport(DataTable table)
        {
            // Builds one row per timecard, day and name, with one column per payroll type in the
            // template plus its normal and total columns.
            Parameters = new ArrayList<Item>();
            Parameters.Add(new Item("TimeCardTamplateSys", templateRow["TimeCardTemplateSys"]));
            Parameters.Add(new Item("UseOldReturns", 0));
            dsPayrollTypes = EIOBoardData.DABoard.GetTemplatePayrollTypes(Parameters);
            // The cast requires the TimeCardTemplateSys value to be stored as an int.
            var template = EIOBoardData.DABoard.GetExportColumns((int)templateRow["TimeCardTemplateSys"]).ToList<CydeDor.BasicData.BDExportColumn>();
            // Orders of the payroll-type columns that count toward Total, which are also their
            // column indexes.
            var keys = new List<int>();
            // Normal template columns, filled from base pay values after the rows are created.
            var temp = new List<CydeDor.BasicData.BDExportColumn>();
            this.tempPayrollType = new Dictionary<TemplatePayrollType, int>();
            RowDictionary = new Dictionary<TimeCardSpreedSheetRowKey, int>();
            var dataTable = new DataTable();
            TemplatePayrollType key;
            TimeCardSpreedSheetRowKey rowKey;
            var rateDict = new Dictionary<string, string>();
            int j;
            int dictKey = -1;
            int rowIndex = 0;

            // The work date leads each row; the template's columns follow, at their Order from 1.
            dataTable.Columns.Add("Date");
            if (template != null)
            {
                #region create payroll type header columns
                // Columns are added in sorted order, and payroll cells are later addressed by
                // Order, so each column's position after Date must equal its Order.
                template.Sort();
                for (j = 0; j < template.Count; j++)
                {
                    CydeDor.BasicData.BDExportColumn col = template[j];
                    if (col.ExportColumnType == CydeDor.BasicData.BDExportColumn.BDExportColumnType.PayRollType)
                    {
                        key = new TemplatePayrollType();
                        dictKey++;
                        key.PayrollType = col.ExportColumnName;
                        key.PayrollTypeSys = col.ExportColumnTargetSys;
                        // Add throws if two template columns produce equal keys, and Columns.Add
                        // throws on a repeated column name.
                        this.tempPayrollType.Add(key, col.Order);
                        dataTable.Columns.Add(col.ExportColumnName);
                        // Payroll columns default to 0, so a type with no detail for that day
                        // exports as 0, not blank.
                        dataTable.Columns[col.ExportColumnName].DefaultValue = 0;
                        if (!col.ExcludedFromTotal)
                            keys.Add(col.Order);
                    }
                    else if (col.ExportColumnType == CydeDor.BasicData.BDExportColumn.BDExportColumnType.Normal)
                    {
                        dataTable.Columns.Add(col.ExportColumnName);
                        dataTable.Columns[col.ExportColumnName].DefaultValue = "";
                        temp.Add(col);
                    }
                    else if (col.ExportColumnType == CydeDor.BasicData.BDExportColumn.BDExportColumnType.Total)
                    {
                        // Only one Total column can exist, because a second Add of "Total" would
                        // throw.
                        dataTable.Columns.Add("Total");
                        dataTable.Columns["Total"].DefaultValue = 0;
                    }
                }
                #endregion
            }

            #region Export additional lables
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // A later base pay row with the same key overwrites the earlier value in
                    // rateDict.
                    if (Convert.ToInt32(table.Rows[i]["TimecardDetailType"]) == 0)
                    {
                        // Base pay rows, where the detail type is 0, hold values for the "Normal"
                        // template columns. They are keyed by PayrollTypeSys and TimeCardSys
                        // joined with a "/", for example "12/345", so "1/2345" is another key.
                        rateDict[table.Rows[i]["PayrollTypeSys"].ToString() + "/" + table.Rows[i]["TimeCardSys"].ToString()] = table.Rows[i]["TimecardDetailValue"].ToString();
                    }
                }
            }
            #endregion

            #region create Rows with column specifications
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // Base pay rows, detail type 0, become output rows only when exportAll is set.
                // Otherwise they only feed rateDict.
                if (Convert.ToInt32(table.Rows[i]["TimecardDetailType"]) != 0 || this.exportAll)//0 => base pay type 
                {
                    rowKey = new TimeCardSpreedSheetRowKey();
                    rowKey.TimeCardSys = Convert.ToInt32(table.Rows[i]["TimeCardSys"]);
                    // The time of day is dropped, so all details of one timecard on one day fall
                    // into the same row.
                    rowKey.WorkDate = Convert.ToDateTime(table.Rows[i]["WorkDate"]).Date;
                    rowKey.Name = (string)table.Rows[i]["OrderedFirstLastName"];
                    key = new TemplatePayrollType();
                    key.PayrollType = table.Rows[i]["PayrollTypeAlias"].ToString();
                    key.PayrollTypeSys = Convert.ToInt32(table.Rows[i]["PayrollTypeSys"]);
                    if (!RowDictionary.ContainsKey(rowKey))
                    {
                        DataRow row = dataTable.NewRow();
                        RowDictionary.Add(rowKey, rowIndex);

                        row["Date"] = table.Rows[i]["WorkDate"];
                        // Payroll types that are not in the template add no cell. They can still
                        // cause an empty row to be created.
                        if (tempPayrollType.ContainsKey(key))
                        {
                            row[tempPayrollType[key]] = table.Rows[i]["PaidTime"];
                        }
                        foreach (CydeDor.BasicData.BDExportColumn col in temp)
                        {
                            // A target of -1 means the column has no base pay source, so it keeps
                            // its "" default.
                            if (col.ExportColumnTargetSys != -1)
                            {
                                try
                                {
                                    // The lookup key is built in the same "type/timecard" form as
                                    // rateDict. A missing key throws KeyNotFoundException, which
                                    // the catch below turns into an empty cell and a trace line.
                                    row[col.ExportColumnName] = rateDict[col.ExportColumnTargetSys.ToString() + "/" + rowKey.TimeCardSys.ToString()];
                                }
                                catch (Exception ex)
                                {
                                    row[col.ExportColumnName] = "";
                                    System.Diagnostics.Trace.WriteLine(ex.ToStringRecursive());
                                }
                            }
                        }
                        dataTable.Rows.Add(row);
                        // Rows are only ever appended, so rowIndex equals the index of the row
                        // just added.
                        rowIndex += 1;
                    }
                    else
                    {
                        if (tempPayrollType.ContainsKey(key))
                        {
                            // This assigns rather than adds, so a second detail of the same type,
                            // for the same timecard and day, replaces the first.
                            dataTable.Rows[RowDictionary[rowKey]][tempPayrollType[key]] = table.Rows[i]["PaidTime"];
                        }
                    }
                }
            }
            #endregion

            #region Add Total column 
            // IndexOf returns -1 when the template has no Total column. The sums are then computed
            // but not stored.
            var totalColumnIndex = dataTable.Columns.IndexOf("Total");
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // For example, with included columns at 8 and 1.5 and an excluded column at 2,
                // Total is 9.5. A DBNull cell prints as empty and is skipped.
                double totalHours = 0;
                foreach (int keyIndex in keys)
                {
                    if (dataTable.Rows[i][keyIndex] != null && dataTable.Rows[i][keyIndex].ToString().Length != 0)
                        totalHours += Convert.ToDouble(dataTable.Rows[i][keyIndex]);
                }
                if (totalColumnIndex >= 0)
                    dataTable.Rows[i][totalColumnIndex] = totalHours;
            }
            #endregion
            return dataTable;
        }
        #endregion
        #endregion

        #region ValidateControlAtTab
        /// <summary>
        /// Validate the userconrols at the previous tabpages
        /// </summary>
        private bool ValidateControlAtTab(int index)
        {
            // Only pages 0 to 2 have checks. The preview and export pages always pass.
            switch (index)
            {
                case 0: if (!tbcontactSelection.ValidateUserControl()) return false; break;
                case 1: if (!tbpayrollOptions.ValidateUserConrol()) return false; break;
                case 2: if (!tbreviewTimeCards.ValidateUserControl()) return false; break;
            }
            return true;
        }
        #endregion

        #region tcCreateReviewTimecard_Selected
        /// <summary>
        /// When the tab index is changed
        /// </summary>
        private void tcCreateReviewTimecard_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            // Buttons are updated first, then data is loaded for the page just shown.
            HandleControls();
            RefreshDataAtTab(e.TabPageIndex);
        }

        private void RefreshDataAtTab(int index)
        {
            switch (index)
            {
                case 2: tbreviewTimeCards.RefreshDataIfNeeded(); break;
                // Index 3 is the preview only in Create mode. In Review mode it is the export
                // page, which has nothing to refresh.
                case 3: if (FormMode == CreateReviewMode.Create) reviewTimeCardDetailUC.RefreshDataIfNeeded(); break;
            }
        }
        #endregion

        #region tcCreateReviewTimecard_Deselecting
        private void tcCreateReviewTimecard_Deselecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            try
            {
                switch (e.TabPageIndex)
                {
                    // Leaving contact selection hands the chosen contacts to both review controls.
                    case 0: PassContactListToOtherUserControls(); break;
                    // In Review mode, leaving the review page records the checked timecards for
                    // the export query.
                    case 2: if (FormMode == CreateReviewMode.Review) { tbreviewTimeCards.GetSelectedTimecards(); timeCardList = tbreviewTimeCards.SelectedTimeCards; } break;
                }
                // Recorded so that the next Selecting knows which page validation starts from.
                this.deselectedIndex = e.TabPageIndex;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region GetPayrollOptions
        /// <summary>
        /// The template and folder are taken in both modes. Create mode also copies the rounding
        /// and working-time options and pushes them into the preview control.
        /// </summary>
        public void GetPayrollOptions()
        {
            this.templateRow = tbpayrollOptions.TemplateRow;
            this.folderPath = tbpayrollOptions.ExportLocation;
            if (this.FormMode == CreateReviewMode.Create)
            {
                this.startDate = this.tbreviewTimeCards.TimecardStartDate;
                this.endDate = this.tbreviewTimeCards.TimecardEndDate;
                // OR keeps a change already pending in the preview. The options page's flag is
                // cleared below so the same change is not reported twice.
                reviewTimeCardDetailUC.IsChanged |= this.tbpayrollOptions.IsChanged;
                // The rounding interval is 0 whenever rounding is switched off, whatever the
                // minutes box holds.
                this.minutesRounding = this.tbpayrollOptions.RoundTime ? this.tbpayrollOptions.Minutes : 0;
                this.roundUp = this.tbpayrollOptions.RoundUp;
                this.roundDown = this.tbpayrollOptions.RoundDown;
                this.enforceTime = this.tbpayrollOptions.EnforceTimes;
                this.StartWorkingTime = this.tbpayrollOptions.StartWorkingTime;
                this.EndWorkingTime = this.tbpayrollOptions.EndWorkingTime;
                this.exportAll = this.tbpayrollOptions.IsExportingAll;

                reviewTimeCardDetailUC.MinuteRounding = this.minutesRounding;
                reviewTimeCardDetailUC.RoundUp = this.roundUp;
                reviewTimeCardDetailUC.RoundDown = this.roundDown;
                reviewTimeCardDetailUC.TimecardStartDate = tbreviewTimeCards.TimecardStartDate;
                reviewTimeCardDetailUC.TimecardEndDate = tbreviewTimeCards.TimecardEndDate;
                reviewTimeCardDetailUC.TemplateRow = this.templateRow;
                reviewTimeCardDetailUC.EnforceTimes = this.enforceTime;
                reviewTimeCardDetailUC.StartWorkingTime = this.StartWorkingTime;
                reviewTimeCardDetailUC.EndWorkingTime = this.EndWorkingTime;
                this.tbpayrollOptions.IsChanged = false;
            }
        }
        #endregion

        #region PassContactListToOtherUserControls
        private void PassContactListToOtherUserControls()
        {
            // Reads the current selection from the contact page and keeps it in contactList.
            contactList = tbcontactSelection.UpdateSelectedContacts();
            // The new list is pushed only when it differs from prevContactList.
            if (contactList != this.prevContactList)
            {
                tbreviewTimeCards.SelectedContacts = contactList;
                reviewTimeCardDetailUC.SelectedContacts = contactList;
            }
        }
        #endregion

        #region btnHelp_Click
        /// <summary>
        /// Open Help webpage
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help topic follows the page index, read per mode. In Review mode index 3 is
                // the export page and index 4 does not occur.
                switch (tcCreateReviewTimecard.SelectedIndex)
                {
                    case 0:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm#ContactSelection");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm#ContactSelection");
                        break;
                    case 1:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm#PayrollOptions");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm#PayrollOptions");
                        break;
                    case 2:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm#PayPeriod");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm#PreviewCreatedTimecard");
                        break;
                    case 3:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm#PreviewCreatedTimecard");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm#ExportFile");
                        break;
                    case 4:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm#ExportFile");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm#ExportFile");
                        break;
                    default:
                        if (FormMode == CreateReviewMode.Create)
                            EIOBoardData.OpenHelp("Create_Timecards.htm");
                        else
                            EIOBoardData.OpenHelp("Review_Timecards.htm"); break;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }
        #endregion

        #region CreateReviewTimeCardForm_KeyUp
        /// <summary>
        /// On F1 key press launch the help page
        /// </summary>
        private void CreateReviewTimeCardForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // With KeyPreview set, the form sees keys before the focused control, so a key
                // that control already handled is left alone.
                if (e.Handled)
                    return;

                if (e.KeyCode == Keys.F1)
                {
                    btnHelp_Click(sender, e);
                }
                else
                {
                    return;
                }
                // Only F1 is marked handled. Other keys return early and are left untouched.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex, "Workplace Error");
            }
        }
        #endregion

        private void reviewTimeCardDetailUC_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region Methods

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true to dispose managed resources</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the image list, then lets
            // the base form release the controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateReviewTimeCardForm));
            this.tcCreateReviewTimecard = new System.Windows.Forms.TabControl();
            this.tabContactSelection = new System.Windows.Forms.TabPage();
            this.tbcontactSelection = new CydeDor.ContactSelectionUC();
            this.tabPayrollExportOptions = new System.Windows.Forms.TabPage();
            this.tbpayrollOptions = new CydeDor.PayrollOptionsUC();
            this.tabReviewTimeCardTree = new System.Windows.Forms.TabPage();
            this.tbreviewTimeCards = new CydeDor.ReviewTimeCardsUC();
            this.tabReviewTimeCard = new System.Windows.Forms.TabPage();
            this.reviewTimeCardDetailUC = new CydeDor.ReviewTimeCardDetailUC();
            this.tabExportFile = new System.Windows.Forms.TabPage();
            this.exportFileInfoUC2 = new CydeDor.ExportFileInfoUC();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.payrollOptionsUC = new CydeDor.PayrollOptionsUC();
            this.tcCreateReviewTimecard.SuspendLayout();
            this.tabContactSelection.SuspendLayout();
            this.tabPayrollExportOptions.SuspendLayout();
            this.tabReviewTimeCardTree.SuspendLayout();
            this.tabReviewTimeCard.SuspendLayout();
            this.tabExportFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcCreateReviewTimecard
            // 
            this.tcCreateReviewTimecard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcCreateReviewTimecard.Controls.Add(this.tabContactSelection);
            this.tcCreateReviewTimecard.Controls.Add(this.tabPayrollExportOptions);
            this.tcCreateReviewTimecard.Controls.Add(this.tabReviewTimeCardTree);
            this.tcCreateReviewTimecard.Controls.Add(this.tabReviewTimeCard);
            this.tcCreateReviewTimecard.Controls.Add(this.tabExportFile);
            this.tcCreateReviewTimecard.Location = new System.Drawing.Point(2, 10);
            this.tcCreateReviewTimecard.Name = "tcCreateReviewTimecard";
            this.tcCreateReviewTimecard.SelectedIndex = 0;
            this.tcCreateReviewTimecard.Size = new System.Drawing.Size(838, 476);
            this.tcCreateReviewTimecard.TabIndex = 0;
            this.tcCreateReviewTimecard.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcCreateReviewTimecard_Selecting);
            this.tcCreateReviewTimecard.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcCreateReviewTimecard_Selected);
            this.tcCreateReviewTimecard.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcCreateReviewTimecard_Deselecting);
            // 
            // tabContactSelection
            // 
            this.tabContactSelection.Controls.Add(this.tbcontactSelection);
            this.tabContactSelection.Location = new System.Drawing.Point(4, 22);
            this.tabContactSelection.Name = "tabContactSelection";
            this.tabContactSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabContactSelection.Size = new System.Drawing.Size(830, 450);
            this.tabContactSelection.TabIndex = 0;
            this.tabContactSelection.Text = "Contact Selection";
            this.tabContactSelection.UseVisualStyleBackColor = true;
            // 
            // tbcontactSelection
            // 
            this.tbcontactSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcontactSelection.Location = new System.Drawing.Point(3, 3);
            this.tbcontactSelection.Name = "tbcontactSelection";
            this.tbcontactSelection.Size = new System.Drawing.Size(824, 444);
            this.tbcontactSelection.TabIndex = 0;
            // 
            // tabPayrollExportOptions
            // 
            this.tabPayrollExportOptions.Controls.Add(this.tbpayrollOptions);
            this.tabPayrollExportOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPayrollExportOptions.Name = "tabPayrollExportOptions";
            this.tabPayrollExportOptions.Size = new System.Drawing.Size(830, 450);
            this.tabPayrollExportOptions.TabIndex = 3;
            this.tabPayrollExportOptions.Text = "Payroll Options";
            this.tabPayrollExportOptions.UseVisualStyleBackColor = true;
            // 
            // tbpayrollOptions
            // 
            this.tbpayrollOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbpayrollOptions.EndWorkingTime = new System.DateTime(2014, 10, 3, 17, 0, 0, 0);
            this.tbpayrollOptions.EnforceTimes = false;
            this.tbpayrollOptions.ExportLocation = "";
            this.tbpayrollOptions.FromDate = new System.DateTime(2008, 6, 5, 0, 0, 0, 0);
            this.tbpayrollOptions.IsChanged = false;
            this.tbpayrollOptions.Location = new System.Drawing.Point(0, 0);
            this.tbpayrollOptions.Minutes = 0F;
            this.tbpayrollOptions.Name = "tbpayrollOptions";
            this.tbpayrollOptions.RoundTime = false;
            this.tbpayrollOptions.Size = new System.Drawing.Size(830, 450);
            this.tbpayrollOptions.StartWorkingTime = new System.DateTime(2014, 10, 3, 9, 0, 0, 0);
            this.tbpayrollOptions.TabIndex = 0;
            this.tbpayrollOptions.ToDate = new System.DateTime(2008, 6, 18, 0, 0, 0, 0);
            // 
            // tabReviewTimeCardTree
            // 
            this.tabReviewTimeCardTree.Controls.Add(this.tbreviewTimeCards);
            this.tabReviewTimeCardTree.Location = new System.Drawing.Point(4, 22);
            this.tabReviewTimeCardTree.Name = "tabReviewTimeCardTree";
            this.tabReviewTimeCardTree.Size = new System.Drawing.Size(830, 450);
            this.tabReviewTimeCardTree.TabIndex = 5;
            this.tabReviewTimeCardTree.Text = "Review Timecards";
            this.tabReviewTimeCardTree.UseVisualStyleBackColor = true;
            // 
            // tbreviewTimeCards
            // 
            this.tbreviewTimeCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbreviewTimeCards.Location = new System.Drawing.Point(0, 0);
            this.tbreviewTimeCards.Name = "tbreviewTimeCards";
            this.tbreviewTimeCards.SelectedContacts = null;
            this.tbreviewTimeCards.SelectedTimeCards = null;
            this.tbreviewTimeCards.Size = new System.Drawing.Size(830, 450);
            this.tbreviewTimeCards.TabIndex = 0;
            this.tbreviewTimeCards.TemplateRow = null;
            // 
            // tabReviewTimeCard
            // 
            this.tabReviewTimeCard.Controls.Add(this.reviewTimeCardDetailUC);
            this.tabReviewTimeCard.Location = new System.Drawing.Point(4, 22);
            this.tabReviewTimeCard.Name = "tabReviewTimeCard";
            this.tabReviewTimeCard.Padding = new System.Windows.Forms.Padding(3);
            this.tabReviewTimeCard.Size = new System.Drawing.Size(830, 450);
            this.tabReviewTimeCard.TabIndex = 1;
            this.tabReviewTimeCard.Text = "Preview Created Time Card";
            this.tabReviewTimeCard.UseVisualStyleBackColor = true;
            // 
            // reviewTimeCardDetailUC
            // 
            this.reviewTimeCardDetailUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reviewTimeCardDetailUC.EndWorkingTime = new System.DateTime(((long)(0)));
            this.reviewTimeCardDetailUC.EnforceTimes = false;
            this.reviewTimeCardDetailUC.IsChanged = false;
            this.reviewTimeCardDetailUC.LastTimecardsWorker = null;
            this.reviewTimeCardDetailUC.Location = new System.Drawing.Point(3, 3);
            this.reviewTimeCardDetailUC.MinuteRounding = 0F;
            this.reviewTimeCardDetailUC.Name = "reviewTimeCardDetailUC";
            this.reviewTimeCardDetailUC.SelectedContacts = null;
            this.reviewTimeCardDetailUC.Size = new System.Drawing.Size(824, 444);
            this.reviewTimeCardDetailUC.StartWorkingTime = new System.DateTime(((long)(0)));
            this.reviewTimeCardDetailUC.TabIndex = 0;
            this.reviewTimeCardDetailUC.TemplateRow = null;
            this.reviewTimeCardDetailUC.TimecardCount = 0;
            this.reviewTimeCardDetailUC.TimecardEndDate = new System.DateTime(((long)(0)));
            this.reviewTimeCardDetailUC.TimecardStartDate = new System.DateTime(((long)(0)));
            this.reviewTimeCardDetailUC.Load += new System.EventHandler(this.reviewTimeCardDetailUC_Load);
            // 
            // tabExportFile
            // 
            this.tabExportFile.Controls.Add(this.exportFileInfoUC2);
            this.tabExportFile.Location = new System.Drawing.Point(4, 22);
            this.tabExportFile.Name = "tabExportFile";
            this.tabExportFile.Size = new System.Drawing.Size(830, 450);
            this.tabExportFile.TabIndex = 4;
            this.tabExportFile.Text = "Export File";
            this.tabExportFile.UseVisualStyleBackColor = true;
            // 
            // exportFileInfoUC2
            // 
            this.exportFileInfoUC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFileInfoUC2.Location = new System.Drawing.Point(0, 0);
            this.exportFileInfoUC2.Name = "exportFileInfoUC2";
            this.exportFileInfoUC2.Size = new System.Drawing.Size(830, 450);
            this.exportFileInfoUC2.TabIndex = 1;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "Users.ico");
            // 
            // buttonNext
            // 
            this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNext.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.Location = new System.Drawing.Point(684, 492);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(75, 24);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "&Next";
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBack.Image = global::CydeDor.Properties.Resources.LeftArrow16;
            this.buttonBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonBack.Location = new System.Drawing.Point(603, 492);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(75, 24);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "&Back";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = global::CydeDor.Properties.Resources.Close16;
            this.buttonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCancel.Location = new System.Drawing.Point(765, 492);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "   &Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 492);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 24);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // payrollOptionsUC
            // 
            this.payrollOptionsUC.EndWorkingTime = new System.DateTime(2014, 10, 3, 17, 0, 0, 0);
            this.payrollOptionsUC.EnforceTimes = false;
            this.payrollOptionsUC.ExportLocation = "";
            this.payrollOptionsUC.FromDate = new System.DateTime(2008, 6, 5, 0, 0, 0, 0);
            this.payrollOptionsUC.IsChanged = false;
            this.payrollOptionsUC.Location = new System.Drawing.Point(0, 3);
            this.payrollOptionsUC.Minutes = 0F;
            this.payrollOptionsUC.Name = "payrollOptionsUC";
            this.payrollOptionsUC.RoundTime = false;
            this.payrollOptionsUC.Size = new System.Drawing.Size(683, 433);
            this.payrollOptionsUC.StartWorkingTime = new System.DateTime(2014, 10, 3, 9, 0, 0, 0);
            this.payrollOptionsUC.TabIndex = 0;
            this.payrollOptionsUC.ToDate = new System.DateTime(2008, 6, 18, 0, 0, 0, 0);
            // 
            // CreateReviewTimeCardForm
            // 
            this.AcceptButton = this.buttonNext;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(844, 524);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.tcCreateReviewTimecard);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonCancel);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(852, 558);
            this.Name = "CreateReviewTimeCardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create/ Review TimeCard";
            this.Load += new System.EventHandler(this.CreateReviewTimeCardForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CreateReviewTimeCardForm_KeyUp);
            this.tcCreateReviewTimecard.ResumeLayout(false);
            this.tabContactSelection.ResumeLayout(false);
            this.tabPayrollExportOptions.ResumeLayout(false);
            this.tabReviewTimeCardTree.ResumeLayout(false);
            this.tabReviewTimeCard.ResumeLayout(false);
            this.tabExportFile.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Page order here sets the indexes that every handler tests. Removing or reordering pages
        /// changes their meaning.
        /// </summary>
        private TabControl tcCreateReviewTimecard;
        private TabPage tabContactSelection;
        private TabPage tabReviewTimeCardTree;
        private ImageList imageList2;
        private TabPage tabPayrollExportOptions;
        /// <summary>
        /// Kept as a field so ShowExportPageOnly can put this page back after clearing the tab
        /// control.
        /// </summary>
        private TabPage tabExportFile;
        private Button buttonNext;
        private Button buttonBack;
        private Button buttonCancel;
        private ReviewTimeCardsUC tbreviewTimeCards;
        private PayrollOptionsUC tbpayrollOptions;
        private ContactSelectionUC tbcontactSelection;

        private TabPage tabReviewTimeCard;
        /// <summary>
        /// Hosted on the preview page, which exists only in Create mode. In Review mode it is still
        /// configured but never shown.
        /// </summary>
        private ReviewTimeCardDetailUC reviewTimeCardDetailUC;
        private PayrollOptionsUC payrollOptionsUC;
        /// <summary>
        /// Shows the contact count and the written file path after an export.
        /// </summary>
        private ExportFileInfoUC exportFileInfoUC2;
        private Button btnHelp;
        #endregion
    }
    #endregion
}
