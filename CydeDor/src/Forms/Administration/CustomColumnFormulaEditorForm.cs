/*
 * Provides a modal editor in which a custom column's formula is built by dragging column fields
 * and SQL function names into a syntax-highlighting text box that starts with "@Output = ". Load
 * fills four function dictionaries, which then feed the category combo, the function list with
 * signature tooltips and the highlighter's word list, so they must be filled first. Both lists
 * share one pending-drag field, set on MouseDown, used on MouseMove and cleared on MouseUp or on a
 * drop. A background worker meanwhile fetches the organisation's staff users for a test combo,
 * with cancel-and-rerun handling, and the form disposes itself when closed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using HelperLibrary;
using CydeDor;
using System.Drawing;
using System.Linq;
using System.Collections;
using CydeDor.BasicData;
using Newtonsoft.Json;
using System.Resources;
using System.Data.SqlClient;
using CydeDor.Forms.Administration;
using ICSharpCode.SharpZipLib.Zip;
using UrielGuy.SyntaxHighlightingTextBox;

namespace CydeDor.Forms.Administration
{
    /// <summary>
    /// Holds the state of one dialog session: the column lists passed in, the worker's rerun flag
    /// and user table, the pending drag item and the function tables. The form disposes itself in
    /// FormClosed, so none of this state outlives a single ShowDialog call.
    /// </summary>
    public class CustomColumnFormulaEditorForm : Form
    {
        /// <summary>
        /// Columns offered as draggable fields. It may be null, and then Load adds no fields;
        /// otherwise each entry's ColumnName becomes one row of lstViewFields, in list order.
        /// </summary>
        private List<CydeDor.BasicData.BDCustomColumns> customColumns;
        /// <summary>
        /// The column whose formula is being edited; ShowForm assigns it through the object
        /// initializer before the dialog is shown.
        /// </summary>
        private CydeDor.BasicData.BDCustomColumns customColumn;
        /// <summary>
        /// Set on the UI thread by RunBWLoadData when a load is requested while the worker is busy,
        /// cleared by DoWork at the start of each run, and read by the completed handler to decide
        /// whether to start another run instead of showing results.
        /// </summary>
        private bool reRunBWLoadData = false;
        /// <summary>
        /// Shared by the fields list and the functions list. A non-null value means the button was
        /// pressed over an item, and the next MouseMove over that list starts a drag with its text;
        /// MouseUp on either list and a completed drop on the editor reset it to null.
        /// </summary>
        private ListViewItem itemUnderMouseToDrag;
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Top-left corner of the screen working area, captured before each drag starts and
        /// subtracted from the screen pointer position in QueryContinueDrag, so the pointer can be
        /// compared with the form's desktop bounds.
        /// </summary>
        private Point screenOffset;
        private UserInfo[] usersInfo = null;
        /// <summary>
        /// Table 0 of the last user query, or null until a query returns a table. DoWork assigns it
        /// on the worker thread and OnDataLoaded reads it on the UI thread; the read happens only
        /// after RunWorkerCompleted, so the write has finished by then.
        /// </summary>
        private DataTable dtUserList = null;
        /// <summary>
        /// Category names in the order the combo shows them. The same strings act as combo tags and
        /// must equal the case labels in cmbDataType_SelectedIndexChanged, or the selected category
        /// finds no dictionary.
        /// </summary>
        private List<string> functionTypes = new List<string>();
        /// <summary>
        /// Each of the four dictionaries maps an upper-case function name to its tooltip text. The
        /// keys feed both the function list for their category and the fuchsia highlighting added
        /// at the end of LoadKeyWords.
        /// </summary>
        private Dictionary<string, string> dateTimeFunctions = new Dictionary<string, string>();
        private Dictionary<string, string> mathFunctions = new Dictionary<string, string>();
        private Dictionary<string, string> stringFunctions = new Dictionary<string, string>();
        /// <summary>
        /// System functions. Several of these names also appear among the blue keywords or the
        /// lower-case fuchsia words in LoadKeyWords, so they get more than one descriptor.
        /// </summary>
        private Dictionary<string, string> systemFunctions = new Dictionary<string, string>();

        /// <summary>
        /// The dialog is modal, and this method returns only after it closes. The column list
        /// supplies the names shown in the fields list.
        /// </summary>
        public static void ShowForm(CydeDor.BasicData.BDCustomColumns customColumn, List<CydeDor.BasicData.BDCustomColumns> customColumns)
        {
            // The object initializer runs after the private constructor, so both fields are
            // assigned before ShowDialog raises Load, which reads customColumns to fill the fields
            // list.
            CustomColumnFormulaEditorForm form = new CustomColumnFormulaEditorForm() { customColumn = customColumn, customColumns = customColumns};
            // ShowDialog blocks until the dialog closes. The returned DialogResult is not read,
            // and the form disposes itself in its FormClosed handler, so the local reference is
            // not used after this call.
            form.ShowDialog();
        }

        /// <summary>
        /// This hides the base property, so the extra cursor change happens only when the property
        /// is set through this type. Setting it also assigns the form's Cursor directly, so the
        /// wait or default cursor shows over the form as well as through the base flag.
        /// </summary>
        public new bool UseWaitCursor
        {
            get
            {
                return base.UseWaitCursor;
            }
            set
            {
                base.UseWaitCursor = value;
                // With true the form shows the wait cursor; with false the cursor becomes the
                // default arrow, not whatever cursor the form had before the wait began.
                // RunBWLoadData sets it true when a run starts, and the completed handler sets it
                // false.
                if (value)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The constructor is private, so instances are created only through ShowForm, which sets
        /// both column fields before Load runs.
        /// </summary>
        private CustomColumnFormulaEditorForm()
        {
            // InitializeComponent creates every control and attaches the designer's event
            // handlers, including Load, so it has to run before the icon and button image below
            // touch the controls.
            this.InitializeComponent();
            // The icon and the Save button image come from the ResourcesEx resource class, while
            // the designer takes the Close and Help images from Resources.
            Icon = Properties.ResourcesEx.SelectedColumn;
            buttonSave.Image = Properties.ResourcesEx.FloppyDisk16;
        }

        /// <summary>
        /// Load runs once, after ShowForm has set the column fields. It wires the editor's drop
        /// handlers, starts the background user load, builds the function tables, the category
        /// combo, the separators and the highlighting words, puts the starting text in the editor,
        /// and finally fills the fields list.
        /// </summary>
        private void CustomColumnFormulaEditorForm_Load(object sender, EventArgs e)
        {
            // The editor raises DragEnter and DragDrop only while AllowDrop is true; without it,
            // neither list can drop text into the formula.
            SHTB.AllowDrop = true;
            // The drop handlers are attached here rather than in InitializeComponent. Load is
            // raised once per form, so each handler is attached once and a drop inserts its text
            // once.
            SHTB.DragDrop += new DragEventHandler(SHTB_DragDrop);

            // DragEnter sets the effect the drop will use; a drag whose effect stays None never
            // reaches SHTB_DragDrop.
            SHTB.DragEnter += new DragEventHandler(SHTB_DragEnter);
            // The user load starts before the function and keyword setup. The query runs on the
            // worker while the rest of Load builds the UI on this thread.
            RunBWLoadData();

            
            // LoadFunctions must run first. FillComboDataTypes builds the category combo from
            // functionTypes, and LoadKeyWords highlights the function names taken from the four
            // dictionaries. Selecting the first category also fills the function list from these
            // dictionaries.
            LoadFunctions();
            FillComboDataTypes();
            LoadSeparators();
            LoadKeyWords();

            // The formula always starts with the "@Output = " assignment prefix, and the focus
            // moves to the editor.
            SHTB.Text = @"@Output = ";
            SHTB.Focus();
            // With a null list, the fields list stays empty. Each custom column's name is shown as
            // a field, with its tooltip set to the same name.
            if (customColumns != null)
            {
                // One variable is reused across the loop, but each iteration creates a fresh
                // ListViewItem, so rows never share an instance.
                ListViewItem item = null;
                foreach (BDCustomColumns col in customColumns)
                {
                    // The row text is the column name exactly as stored. Two columns with the same
                    // name give two identical rows, and dragging either one inserts the same
                    // braced reference.
                    item = new ListViewItem(col.ColumnName);
                    item.ToolTipText = col.ColumnName;
                    lstViewFields.Items.Add(item);
                }
            }
        }
    

        /// <summary>
        /// The Close button also carries DialogResult.Cancel from the designer, which by itself
        /// closes a modal dialog. Calling Close leads to the same FormClosing and FormClosed
        /// sequence, and FormClosed disposes the form.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception raised while closing is shown in a message box instead of escaping
                // the click event.
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// KeyDown handler for the whole form. KeyPreview is on, so it sees keys before the focused
        /// control does.
        /// </summary>
        private void CustomColumnOptionsForm_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape is the only key this handler takes. Other keys return untouched and
                // unhandled. KeyPreview is on, so Escape closes the dialog even while the focus is
                // in the formula editor.
                if (!e.Handled)
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        this.Close();
                    }
                    else
                    {
                        return;
                    }
                    // Reached only after Escape. Marking the event handled keeps the focused
                    // control from acting on the key as well.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Opens the help topic named "Administrator.htm" through EIOBoardData. It serves both as
        /// the Help button's click handler and as the target of F1 in the KeyUp handler; any
        /// exception from opening help is shown in a message box.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            try
            {
                EIOBoardData.OpenHelp("Administrator.htm");
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// F1 is handled on KeyUp rather than KeyDown. Holding the key therefore opens help once,
        /// on release, instead of once for each auto-repeated press.
        /// </summary>
        private void CustomColumnOptionsForm_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (!e.Handled)
                {
                    // F1 opens help on key release. Only F1 is marked handled.
                    if (e.KeyCode == Keys.F1)
                    {
                        // The key event arguments are passed in as the click handler's EventArgs;
                        // the handler does not read them.
                        btnHelp_Click(sender, e);
                    }
                    else
                    {
                        return;
                    }
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Starts the user load or, if one is already running, arranges for a fresh one. It runs on
        /// the UI thread: Load calls it once, and the completed handler calls it again when a rerun
        /// is pending.
        /// </summary>
        private void RunBWLoadData()
        {
            // Only one load may run at a time. A request that arrives while the worker is busy
            // asks it to cancel and raises reRunBWLoadData. The completed handler then starts a
            // fresh run, instead of calling RunWorkerAsync on a busy worker, which would throw.
            if (bwLoadData.IsBusy)
            {
                // CancelAsync is requested at most once per run; later requests during the same
                // run only set the rerun flag again.
                if (!bwLoadData.CancellationPending)
                {
                    // Cancellation is cooperative. This call only sets CancellationPending, which
                    // DoWork checks before and after the database call. The designer enables
                    // WorkerSupportsCancellation, which CancelAsync requires.
                    bwLoadData.CancelAsync();
                }
                reRunBWLoadData = true;
            }
            else
            {
                // RunWorkerAsync returns at once and runs DoWork on a thread-pool thread. The
                // worker is not busy on this branch, so the call does not throw.
                bwLoadData.RunWorkerAsync();
                // The wait cursor is set only when a run actually starts. On the busy path it is
                // already showing from the earlier start, and the completed handler clears it
                // before any rerun sets it again.
                UseWaitCursor = true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and touches no controls. It only reads session state from
        /// EIOBoardData and stores the query result in fields that the completed handler reads on
        /// the UI thread.
        /// </summary>
        private void bwLoadData_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The rerun flag is cleared when work begins. After this point, only a request made
            // during this run can make the completed handler start another run.
            reRunBWLoadData = false;

            // The load goes ahead when the user is logged in, or when the session status is
            // ConnectionLost. Any other logged-out state returns early without setting Cancel. The
            // run then completes as not cancelled, and dtUserList keeps whatever value it had.
            if (!EIOBoardData.IsLoggedIn())
            {
                // A lost connection still lets the query be attempted; if the call then fails, the
                // exception reaches the completed handler as e.Error.
                if (EIOBoardData.SessionStatus != ApplicationSessionStatus.ConnectionLost)
                {
                    return;
                }
            }

            // Cancellation is checked before the database call and again after it. A cancel
            // requested during the query still marks the run as cancelled, so its results are not
            // shown.
            if (bwLoadData.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // The user list is limited to the current user's organisation and to UserTypeSys 1.
            ArrayList<Item> whereSql = new ArrayList<Item>();
            // The filter holds two name-value items: the current user's organisation, and the
            // Staff user type cast to its integer value. Any exception thrown here or in the query
            // below is caught by the BackgroundWorker and handed to the completed handler as
            // e.Error.
            whereSql.Add(new Item("OrgSys", EIOBoardData.DABoard.CurrentUser.OrganizationSys));
            whereSql.Add(new Item("UserTypeSys", (int)GlobalLibrary.UserTypes.Staff));
            // This blocking database call is why the load runs on the worker: the dialog keeps
            // processing input while the query is outstanding.
            DataSet dsUsers = EIOBoardData.DABoard.AdminGetUserList(whereSql);
            // When no DataSet or no table comes back, usersInfo is set to an empty array and
            // dtUserList is left unchanged. Only table 0 of a non-empty result is used.
            if (dsUsers == null || dsUsers.Tables.Count < 1)
            {
                usersInfo = new UserInfo[0];
            }
            else
            {
                // The DataTable is kept by reference; any further tables in the DataSet are
                // ignored.
                dtUserList = dsUsers.Tables[0];
            }
            
            if (bwLoadData.CancellationPending)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// RunWorkerAsync is called on the UI thread, so BackgroundWorker normally raises this
        /// event there already. The InvokeRequired branch covers the case where it arrives on
        /// another thread.
        /// </summary>
        private void bwLoadData_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The form disposes itself in FormClosed. A load that finishes after the dialog
                // has closed must not touch the disposed controls, so the handler returns at once.
                if (IsDisposed == true) return;

                // If the handler is raised off the UI thread, it re-posts itself to the UI thread
                // with the same arguments. All control access then happens on one thread.
                if (InvokeRequired)
                {
                    // BeginInvoke queues the call and returns at once. The re-posted call runs the
                    // IsDisposed check again before anything else, so a form that closed in the
                    // meantime is left alone.
                    BeginInvoke(new System.ComponentModel.RunWorkerCompletedEventHandler(bwLoadData_RunWorkerCompleted), sender, e);
                }
                else
                {
                    // The wait cursor is cleared on every completion, including errors and
                    // cancels. A pending rerun sets it again through RunBWLoadData.
                    UseWaitCursor = false;
                    // An error is shown and the run ends there; neither a pending rerun nor
                    // OnDataLoaded follows it.
                    if (e.Error != null)
                    {
                        AdvMessageBoxExt.Show(e.Error);
                    }
                    else
                    {
                        // A pending rerun takes priority over showing results. The finished run's
                        // data may be stale, so OnDataLoaded waits for the rerun to complete.
                        if (reRunBWLoadData)
                        {
                            // When this event is raised the worker already reports IsBusy as
                            // false. RunBWLoadData therefore takes its start branch and sets the
                            // wait cursor again, and the new run's completion decides what is
                            // shown.
                            RunBWLoadData();
                        }
                        else
                        {
                            // A cancelled run never fills the user combo.
                            if (!e.Cancelled)
                            {
                                OnDataLoaded();
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }

        /// <summary>
        /// Called on the UI thread, and only from the completed handler, after a run that had no
        /// error, was not cancelled and had no rerun pending.
        /// </summary>
        private void OnDataLoaded()
        {
            try
            {
                // Each user appears in the test combo by FullName and carries ContactSys as its
                // value.
                advComboBox1.Fill(dtUserList, "FullName", "ContactSys", null, null);
            }
            catch (Exception ex)
            {
                // An exception from Fill is reported here, so it does not propagate into the
                // completed handler.
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void CustomColumnOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// FormClosed is raised once, after the dialog has closed.
        /// </summary>
        private void CustomColumnOptionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // A dialog shown with ShowDialog is not disposed when it closes, so it disposes
                // itself here. This is why the background completion checks IsDisposed before
                // touching controls.
                this.Dispose();
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        /// <summary>
        /// Rebuilds the category combo from functionTypes. Clearing first means a repeated call
        /// does not duplicate entries. Clear also resets the selection to none, so the first
        /// category is selected again and its functions are listed anew.
        /// </summary>
        private void FillComboDataTypes()
        {
            try
            {
                // Layout is suspended while the items are rebuilt. ResumeLayout sits in finally,
                // so layout resumes even if adding an item throws.
                cmbDataType.SuspendLayout();
                cmbDataType.Items.Clear();
                foreach (string functionType in functionTypes)
                {
                    // Each item carries the category string as both its text and its tag; the
                    // selection handler reads the tag back to pick the dictionary.
                    cmbDataType.Items.Add(new Item(functionType, functionType));
                }

                // The first category is selected only when items exist and nothing is selected
                // yet. Setting the index raises SelectedIndexChanged, which fills the function
                // list.
                if (cmbDataType.Items.Count > 0 && cmbDataType.SelectedIndex < 0)
                {
                    // This assignment raises SelectedIndexChanged synchronously, so
                    // lstViewFunctions already lists the date and time functions when this method
                    // returns.
                    cmbDataType.SelectedIndex = 0;
                }
            }
            finally
            {
                // ResumeLayout without an argument also performs any layout that was deferred
                // while layout was suspended.
                cmbDataType.ResumeLayout();
            }
        }

        /// <summary>
        /// LoadFunctions runs once per form. Dictionary.Add throws on a duplicate key, so a second
        /// call, or a repeated name within one category, would raise ArgumentException. The
        /// category strings here must match the case labels in cmbDataType_SelectedIndexChanged
        /// exactly.
        /// </summary>
        private void LoadFunctions()
        {
            // Category order here sets the order in the combo. The first entry, date and time, is
            // selected by default.
            functionTypes.AddRange(new string[] { "Date and Time Functions", "Mathematical Functions", "String Functions", "System Functions" });
            // Each value holds a signature line, a newline, and a one-line description. The value
            // is shown as the list item's tooltip.
            dateTimeFunctions.Add("DATEADD", "DATEADD (datepart , number, date ) \nReturns a new datetime value based on adding an interval to the specified date.");
            dateTimeFunctions.Add("DATEDIFF", "DATEDIFF ( datepart , startdate , enddate ) \nReturns the number of date and time boundaries crossed between two specified dates.");
            dateTimeFunctions.Add("DATENAME", "DATENAME ( datepart ,date ) \nReturns a character string representing the specified datepart of the specified date.");
            dateTimeFunctions.Add("DATEPART", "DATEPART ( datepart , date ) \nReturns an integer that represents the specified datepart of the specified date.");
            dateTimeFunctions.Add("DAY", "DAY ( date ) \nReturns an integer representing the day datepart of the specified date.");
            dateTimeFunctions.Add("GETDATE", "GETDATE ( ) \nReturns the current system date and time in the SQL Server standard internal format for datetime values.");
            dateTimeFunctions.Add("GETUTCDATE", "GETUTCDATE ( ) \nReturns the datetime value that represents the current UTC time.");
            dateTimeFunctions.Add("MONTH", "MONTH ( date ) \nReturns an integer that represents the month part of a specified date.");
            dateTimeFunctions.Add("YEAR", "YEAR ( date ) \nReturns an integer that represents the year part of a specified date.");
            // From here the entries go into mathFunctions, which is listed when the second
            // category, "Mathematical Functions", is selected.
            mathFunctions.Add("ABS", "ABS ( numeric_expression ) \nA mathematical function that returns the absolute (positive) value of the specified numeric expression.");
            mathFunctions.Add("ACOS", "ACOS ( float_expression ) \nA mathematical function that returns the angle, in radians, whose cosine is the specified float expression; also called arccosine.");
            mathFunctions.Add("ASIN", "ASIN ( float_expression ) \nReturns the angle, in radians, whose sine is the specified float expression. This is also called arcsine.");
            mathFunctions.Add("ATAN", "ATAN ( float_expression ) \nReturns the angle in radians whose tangent is a specified float expression. This is also called arctangent.");
            mathFunctions.Add("ATN2", "ATN2 ( float_expression , float_expression ) \nReturns the angle, in radians, between the positive x-axis and the ray from the origin to the point (y, x), where x and y are the values of the two specified float expressions.");
            mathFunctions.Add("CEILING", "CEILING ( numeric_expression ) \nReturns the smallest integer greater than, or equal to, the specified numeric expression.");
            mathFunctions.Add("COS", "COS ( float_expression ) \nIs a mathematical function that returns the trigonometric cosine of the specified angle, in radians, in the specified expression.");
            mathFunctions.Add("COT", "COT ( float_expression ) \nA mathematical function that returns the trigonometric cotangent of the specified angle, in radians, in the specified float expression.");
            mathFunctions.Add("DEGREES", "DEGREES ( numeric_expression ) \nReturns the corresponding angle in degrees for an angle specified in radians.");
            mathFunctions.Add("EXP", "EXP ( float_expression ) \nReturns the exponential value of the specified float expression.");
            mathFunctions.Add("FLOOR", "FLOOR ( numeric_expression ) \nReturns the largest integer less than or equal to the specified numeric expression.");
            mathFunctions.Add("LOG", "LOG ( float_expression ) \nReturns the natural logarithm of the specified float expression.");
            mathFunctions.Add("LOG10", "LOG10 ( float_expression ) \nReturns the base-10 logarithm of the specified float expression.");
            // Functions with no arguments, such as PI and GETDATE, are still dragged with empty
            // parentheses, so their inserted text is already complete.
            mathFunctions.Add("PI", "PI ( ) \nReturns the constant value of PI.");
            mathFunctions.Add("POWER", "POWER ( float_expression , y ) \nReturns the value of the specified expression to the specified power.");
            mathFunctions.Add("RADIANS", "RADIANS ( numeric_expression ) \nReturns radians when a numeric expression, in degrees, is entered.");
            // Square brackets in a signature, as around RAND's seed, mark optional arguments in
            // the tooltip text only. Dragging still inserts the bare name followed by empty
            // parentheses.
            mathFunctions.Add("RAND", "RAND ( [ seed ] ) \nReturns a random float value from 0 through 1.");
            mathFunctions.Add("ROUND", "ROUND ( numeric_expression , length [ ,function ] ) \nReturns a numeric value, rounded to the specified length or precision.");
            mathFunctions.Add("SIGN", "SIGN ( numeric_expression ) \nReturns the positive (+1), zero (0), or negative (-1) sign of the specified expression.");
            mathFunctions.Add("SIN", "SIN ( float_expression ) \nReturns the trigonometric sine of the specified angle, in radians, and in an approximate numeric, float, expression.");
            mathFunctions.Add("SQRT", "SQRT ( float_expression ) \nReturns the square root of the specified float value.");
            mathFunctions.Add("SQUARE", "SQUARE ( float_expression ) \nReturns the square of the specified float value.");
            mathFunctions.Add("TAN", "TAN ( float_expression ) \nReturns the tangent of the input expression.");
            // From here the entries go into stringFunctions. LEFT and RIGHT in this group also
            // appear as gray lower-case join words in LoadKeyWords, so those words have
            // descriptors in both colours.
            stringFunctions.Add("ASCII", "ASCII ( character_expression ) \nReturns the ASCII code value of the leftmost character of a character expression.");
            // CHAR stays in the function list and can be dragged; only its fuchsia highlighting is
            // skipped in LoadKeyWords.
            stringFunctions.Add("CHAR", "CHAR ( integer_expression ) \nConverts an int ASCII code to a character");
            stringFunctions.Add("CHARINDEX", "CHARINDEX ( expressionToFind ,expressionToSearch [ , start_location ] ) \nSearches an expression for another expression and returns its starting position if found.");
            stringFunctions.Add("CONCAT", "CONCAT ( string_value1, string_value2 [, string_valueN ] ) \nReturns a string that is the result of concatenating two or more string values.");
            stringFunctions.Add("DIFFERENCE", "DIFFERENCE ( character_expression , character_expression ) \nReturns an integer value that indicates the difference between the SOUNDEX values of two character expressions.");
            stringFunctions.Add("LEFT", "LEFT ( character_expression , integer_expression ) \nReturns the left part of a character string with the specified number of characters.");
            stringFunctions.Add("LEN", "LEN ( string_expression ) \nReturns the number of characters of the specified string expression, excluding trailing blanks.");
            stringFunctions.Add("LOWER", "LOWER ( character_expression ) \nReturns a character expression after converting uppercase character data to lowercase.");
            stringFunctions.Add("LTRIM", "LTRIM ( character_expression ) \nReturns a character expression after it removes leading blanks.");
            stringFunctions.Add("NCHAR", "NCHAR ( integer_expression ) \nReturns the Unicode character with the specified integer code, as defined by the Unicode standard.");
            stringFunctions.Add("PATINDEX", "PATINDEX ( '%pattern%' , expression ) \nReturns the starting position of the first occurrence of a pattern in a specified expression, or zeros if the pattern is not found, on all valid text and character data types.");
            stringFunctions.Add("QUOTENAME", "QUOTENAME ( 'character_string' [ , 'quote_character' ] ) \nReturns a Unicode string with the delimiters added to make the input string a valid Microsoft SQL Server 2005 delimited identifier.");
            stringFunctions.Add("REPLACE", "REPLACE ( string_expression1 , string_expression2 , string_expression3 ) \nReplaces all occurrences of a specified string value with another string value.");
            stringFunctions.Add("REPLICATE", "REPLICATE ( string_expression ,integer_expression ) \nRepeats a string value a specified number of times.");
            stringFunctions.Add("REVERSE", "REVERSE ( character_expression ) \nReturns the reverse of a character expression.");
            stringFunctions.Add("RIGHT", "RIGHT ( character_expression , integer_expression ) \nReturns the right part of a character string with the specified number of characters.");
            stringFunctions.Add("RTRIM", "RTRIM ( character_expression ) \nReturns a character string after truncating all trailing blanks.");
            stringFunctions.Add("SOUNDEX", "SOUNDEX ( character_expression ) \nReturns a four-character (SOUNDEX) code to evaluate the similarity of two strings.");
            stringFunctions.Add("SPACE", "SPACE ( integer_expression ) \nReturns a string of repeated spaces.");
            stringFunctions.Add("STR", "STR ( float_expression [ , length [ , decimal ] ] ) \nReturns character data converted from numeric data.");
            stringFunctions.Add("STUFF", "STUFF ( character_expression , start , length ,character_expression ) \nDeletes a specified length of characters and inserts another set of characters at a specified starting point.");
            stringFunctions.Add("SUBSTRING", "SUBSTRING ( expression ,start , length ) \nReturns part of a character, binary, text, or image expression.");
            stringFunctions.Add("UNICODE", "UNICODE ( 'ncharacter_expression' ) \nReturns the integer value, as defined by the Unicode standard, for the first character of the input expression.");
            stringFunctions.Add("UPPER", "UPPER ( character_expression ) \nReturns a character expression with lowercase character data converted to uppercase.");
            // From here the entries go into systemFunctions. CAST separates its argument and type
            // with AS rather than a comma; dragging it still inserts "CAST()", and the user writes
            // the expression and type inside the parentheses.
            systemFunctions.Add("CAST", "CAST ( expression AS data_type [ (length ) ]) \nExplicitly converts an expression of one data type to another.");
            systemFunctions.Add("CONVERT", "CONVERT ( data_type [ ( length ) ] , expression [ , style ] ) \nExplicitly converts an expression of one data type to another.");
            systemFunctions.Add("COALESCE", "COALESCE ( expression [ ,...n ] ) \nReturns the first nonnull expression among its arguments.");
            systemFunctions.Add("DATALENGTH", "DATALENGTH ( expression ) \nReturns the number of bytes used to represent any expression.");
            systemFunctions.Add("ISDATE", "ISDATE ( expression ) \nDetermines whether an input expression is a valid date.");
            systemFunctions.Add("ISNULL", "ISNULL ( check_expression , replacement_value ) \nReplaces NULL with the specified replacement value.");
            systemFunctions.Add("ISNUMERIC", "ISNUMERIC ( expression ) \nDetermines whether an expression is a valid numeric type.");
            systemFunctions.Add("NULLIF", "NULLIF ( expression , expression ) \nReturns a null value if the two specified expressions are equal.");
        }

        /// <summary>
        /// Accepts only string payloads, which is what both lists put on a drag. Data without a
        /// string format gets no effect and cannot be dropped.
        /// </summary>
        private void SHTB_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                // The caret is moved to the end as soon as a string drag enters the editor. The
                // drop handler inserts at SelectionStart, so dropped text is always appended to
                // the end of the formula, wherever the pointer is released. Removing this line
                // would make drops land wherever the caret last was.
                SHTB.SelectionStart = SHTB.Text.Length;
                // Move is among the effects both lists allow in DoDragDrop, so the drop can go
                // ahead. The lists do not use the effect that DoDragDrop returns, so the dragged
                // item stays in its list.
                e.Effect = DragDropEffects.Move;
            }
        }

        private void SHTB_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                // GetData with the String type returns the dragged text as an object. A null
                // result inserts nothing and leaves the pending drag item as it was.
                object o = e.Data.GetData(typeof(System.String));
                if (o != null)
                {
                    // The pending drag item is cleared before the text is inserted. Otherwise the
                    // next MouseMove over either list, with the item still recorded, would start
                    // another drag with no button held.
                    this.itemUnderMouseToDrag = null;

                    string str = o.ToString();

                    // Insert the text.
                    int selectionStart = SHTB.SelectionStart;
                    // Assigning Text replaces the whole content, which resets the caret. That is
                    // why the insertion point is captured first and the caret is set again
                    // afterwards. With "@Output = " (10 characters) and " {A} " (5 characters)
                    // dropped, the caret ends at 15.
                    SHTB.Text = SHTB.Text.Insert(selectionStart, str);

                    // Place the caret after the inserted text.
                    SHTB.SelectionStart = selectionStart + str.Length;

                    // Focus returns to the editor, so typing continues at the caret right after
                    // the inserted text; for a dropped function, that is after its closing
                    // parenthesis.
                    SHTB.Focus();
                }
            }
        }

        /// <summary>
        /// Appends to the editor's separator set without clearing it; Load calls it once. The
        /// separators decide where words begin and end, and the descriptors added by LoadKeyWords
        /// decide which of those words get colour.
        /// </summary>
        public void LoadSeparators()
        {
            // These separators split the editor text into words for highlighting. Because
            // parentheses are separators, "ABS(" still matches the ABS descriptor. A comma is not
            // a separator, so a word joined to a comma is a different token.
            SHTB.Seperators.Add(' ');
            // Both CR and LF are listed, so words at the start and end of lines are separated
            // whichever line break character the text contains.
            SHTB.Seperators.Add(Convert.ToChar(13)); // CR
            SHTB.Seperators.Add(Convert.ToChar(10)); // LF
            SHTB.Seperators.Add('(');
            // Braces are not separators, so a dropped field reference such as "{Dept}" stays a
            // single word; the spaces that lstViewFields_MouseMove adds around it set it apart
            // from neighbouring text.
            SHTB.Seperators.Add(')');
        }

        /// <summary>
        /// This method only appends descriptors and never clears the collection. Calling it again
        /// would register every entry twice.
        /// </summary>
        public void LoadKeyWords()
        {
            // Data types and keywords go in blue
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("nolock", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // The entries in this block are data types followed by reserved words. All are blue
            // and pass true as the last argument, while the symbol entries further down pass
            // false. Mixed-case spellings such as "Int" and "nolock" are registered exactly as
            // written.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("Int", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("nvarchar", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("bigint", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("binary", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("bit", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // This "char" entry is the only descriptor CHAR gets, because the loop over
            // stringFunctions at the end skips that key.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("char", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("datetime", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("decimal", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("float", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("image", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("money", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("nchar", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ntext", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("numeric", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("real", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("smalldatetime", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("smallint", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("smallmoney", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("sql_variant", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("text", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("timestamp", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("tinyint", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("uniqueidentifier", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("varbinary", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("varchar", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("xml", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // From ADD onward the blue words are reserved words rather than data types. DATEADD is
            // a different word and gets its own fuchsia descriptor from the date and time
            // dictionary.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ADD", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PRECISION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("EXIT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PRIMARY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ALTER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("EXTERNAL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PRINT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FETCH", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PROC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FILE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PROCEDURE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("AS", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FILLFACTOR", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PUBLIC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ASC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FOR", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RAISERROR", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("AUTHORIZATION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FOREIGN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("READ", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BACKUP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FREETEXT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("READTEXT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BEGIN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FREETEXTTABLE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RECONFIGURE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FROM", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("REFERENCES", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BREAK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FULL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("REPLICATION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BROWSE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("FUNCTION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RESTORE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BULK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("GOTO", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RESTRICT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("BY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("GRANT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RETURN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CASCADE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("GROUP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("REVERT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CASE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("HAVING", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("REVOKE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CHECK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("HOLDLOCK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CHECKPOINT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("IDENTITY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ROLLBACK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CLOSE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("IDENTITY_INSERT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ROWCOUNT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CLUSTERED", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("IDENTITYCOL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ROWGUIDCOL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // COALESCE is registered here in blue, again below as lower-case "coalesce" in
            // fuchsia, and once more in upper case from systemFunctions, so three descriptors name
            // it.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("COALESCE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("IF", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("RULE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("COLLATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SAVE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("COLUMN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("INDEX", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SCHEMA", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("COMMIT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("COMPUTE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("INSERT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SELECT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CONSTRAINT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("INTERSECT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // Upper-case SESSION_USER is blue here, while the lower-case form is added with the
            // fuchsia built-ins further down.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SESSION_USER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CONTAINS", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("INTO", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SET", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CONTAINSTABLE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SETUSER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CONTINUE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SHUTDOWN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // CONVERT, like COALESCE, is also added in lower case among the fuchsia built-ins and
            // in upper case from systemFunctions.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CONVERT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("KEY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SOME", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CREATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("KILL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("STATISTICS", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("SYSTEM_USER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURRENT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TABLE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURRENT_DATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("LINENO", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TABLESAMPLE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURRENT_TIME", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("LOAD", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TEXTSIZE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURRENT_TIMESTAMP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("MERGE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("THEN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURRENT_USER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("NATIONAL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TO", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("CURSOR", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("NOCHECK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TOP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DATABASE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("NONCLUSTERED", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TRAN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DBCC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TRANSACTION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DEALLOCATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TRIGGER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DECLARE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // NULLIF follows the same pattern: blue here, then fuchsia in lower case below and in
            // upper case from systemFunctions.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("NULLIF", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TRUNCATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DEFAULT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OF", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("TSEQUAL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DELETE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OFF", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("UNION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DENY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OFFSETS", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("UNIQUE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DESC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ON", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DISK", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPEN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("UPDATE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DISTINCT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPENDATASOURCE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("UPDATETEXT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DISTRIBUTED", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPENQUERY", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("USE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DOUBLE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPENROWSET", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // USER in blue here and "user" in fuchsia below name the same word in two cases.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("USER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DROP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPENXML", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("VALUES", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("DUMP", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OPTION", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("VARYING", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ELSE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("VIEW", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("END", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ORDER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WAITFOR", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ERRLVL", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WHEN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("ESCAPE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("OVER", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WHERE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("EXCEPT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PERCENT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WHILE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("EXEC", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WITH", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("EXECUTE", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("PLAN", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("WRITETEXT", Color.Blue, null,
                DescriptorType.None, DescriptorRecognition.None, true));


            // Built-in functions go in fuchsia
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("isnull", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));

            // max is registered only here. It is in none of the four dictionaries, so it gets
            // colour but cannot be dragged from the function list.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("max", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));

            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("coalesce", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("session_user", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("convert", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("system_user", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("current_timestamp", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("current_user", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("nullif", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("user", Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));

            // Logical keywords go in gray
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("and", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("or", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("not", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("is", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            // left and right are gray here as join words, while LEFT and RIGHT from
            // stringFunctions are added in fuchsia by the loop at the end.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("left", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("right", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("outer", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("inner", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("join", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("null", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("exists", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("all", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("any", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("between", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("in", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("cross", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("like", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("unpivot", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("pivot", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, true));


            // Operators are in gray
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("~", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            // The symbol entries pass false as the last argument, unlike the word entries above.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("<", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(">", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(",", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("<", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("+", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(")", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("(", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("*", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("&", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("^", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("%", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("!", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("|", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("/", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            // The braces that wrap every dragged field reference are registered in gray by this
            // entry and the next.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("}", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("{", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(";", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(":", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));
            // The period is the last symbol. The comment and string entries that follow use the
            // other constructor, which takes an opening token, a closing token and a descriptor
            // type.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor(".", Color.Gray, null,
                DescriptorType.None, DescriptorRecognition.None, false));


            // Comments are in green
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("/*", "*/", DescriptorType.EscapeSequence,
                DescriptorRecognition.WholeWords, Color.Green, null, false));
            // A "--" descriptor of type Line colours from the marker to the end of the line, so it
            // has no closing token.
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("--", null, DescriptorType.Line,
                DescriptorRecognition.WholeWords, Color.Green, null, false));

            // Strings are in red
            SHTB.HighlightDescriptors.Add(new HighlightDescriptor("\'", "\'", DescriptorType.EscapeSequence,
                DescriptorRecognition.WholeWords, Color.Red, null, false));

            // Every function name in the four dictionaries is also registered for highlighting. A
            // name added to a dictionary is therefore coloured in the editor with no further
            // change.
            foreach (KeyValuePair<string, string> function in dateTimeFunctions)
            {
                // Each dictionary key becomes a fuchsia descriptor with the same arguments as the
                // built-in function words above. The keys come from LoadFunctions, so that method
                // has to run first, or these loops add nothing.
                SHTB.HighlightDescriptors.Add(new HighlightDescriptor(function.Key, Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            }

            // Mathematical names are added the same way. None of them is among the keywords above,
            // so fuchsia is their only descriptor.
            foreach (KeyValuePair<string, string> function in mathFunctions)
            {
                SHTB.HighlightDescriptors.Add(new HighlightDescriptor(function.Key, Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            }

            foreach (KeyValuePair<string, string> function in stringFunctions)
            {
                // CHAR is left out of the fuchsia function highlighting. It stays under the "char"
                // data-type descriptor added above in blue.
                if (function.Key != "CHAR")
                {
                    // Every other string name is added in fuchsia, so LEFT and RIGHT end up with
                    // this descriptor as well as the lower-case gray one above.
                    SHTB.HighlightDescriptors.Add(new HighlightDescriptor(function.Key, Color.Fuchsia, null,
                    DescriptorType.None, DescriptorRecognition.None, true));
                }
            }

            // System names come last. ISNULL here and "isnull" above give it two descriptors, as
            // COALESCE, CONVERT and NULLIF have.
            foreach (KeyValuePair<string, string> function in systemFunctions)
            {
                SHTB.HighlightDescriptors.Add(new HighlightDescriptor(function.Key, Color.Fuchsia, null,
                DescriptorType.None, DescriptorRecognition.None, true));
            }
        }

        /// <summary>
        /// Refills the function list for the chosen category. It runs when FillComboDataTypes
        /// selects the first category during Load, and again whenever the user picks another; any
        /// exception is shown in a message box.
        /// </summary>
        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ListViewItem item = null;
                // Clearing first means the list shows only the current category's functions
                // instead of adding each category's functions to the last.
                lstViewFunctions.Items.Clear();
                // If no category is selected, the function list is left empty after the clear.
                if (cmbDataType.SelectedItemTag != null)
                {
                    Dictionary<string, string> functions = null;
                    // The combo items were created with the category text as their tag, so the tag
                    // is matched against the same strings used in LoadFunctions.
                    string functionType = Convert.ToString(cmbDataType.SelectedItemTag);
                    // A tag that matches none of these labels leaves functions null, so the
                    // category strings in LoadFunctions and these labels have to change together.
                    switch (functionType)
                    {
                        case "Date and Time Functions":
                            functions = dateTimeFunctions;
                            break;
                        case "Mathematical Functions":
                            functions = mathFunctions;
                            break;
                        case "String Functions":
                            functions = stringFunctions;
                            break;
                        case "System Functions":
                            functions = systemFunctions;
                            break;
                        default:
                            break;
                    }

                    // Each dictionary entry becomes one row. The list has a single column and no
                    // header, so only the name is visible and the value appears as the row's
                    // tooltip.
                    foreach (KeyValuePair<string, string> function in functions)
                    {
                        item = new ListViewItem(function.Key);
                        // The tooltip shows the function's signature and description, and the list
                        // item shows only the name.
                        item.ToolTipText = function.Value;
                        lstViewFunctions.Items.Add(item);
                    }
                }
            }
            catch (Exception exp)
            {
                AdvMessageBoxExt.Show(exp);
            }
        }

        # region DnD functions support - drag and drop

        /// <summary>
        /// Raised repeatedly on the list that started the drag while DoDragDrop runs, and can stop
        /// the drag by setting e.Action. Both lists share this handler.
        /// </summary>
        private void lstView_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            ListBox lstBox = sender as ListBox;
            if (lstBox != null)
            {
                Form frmTest = lstBox.FindForm();
                // MousePosition is in screen coordinates, while DesktopBounds is measured from the
                // working area, so screenOffset is subtracted first. With an offset of (40, 0) and
                // the pointer at screen x 140, the value compared with the form's left and right
                // edges is 100.
                Point pntMouse = System.Windows.Forms.Control.MousePosition;
                // The drag is cancelled once the pointer, shifted by the working-area offset,
                // leaves the form's desktop bounds. Dragging a field or function outside the
                // dialog drops nothing.
                if ((pntMouse.X - screenOffset.X < frmTest.DesktopBounds.Left) ||
                   (pntMouse.X - screenOffset.X > frmTest.DesktopBounds.Right) ||
                   (pntMouse.Y - screenOffset.Y < frmTest.DesktopBounds.Top) ||
                   (pntMouse.Y - screenOffset.Y > frmTest.DesktopBounds.Bottom))
                {
                    // Cancel ends DoDragDrop without a drop, so the editor's DragDrop handler is
                    // not raised.
                    e.Action = DragAction.Cancel;
                }
            }
        }

        /// <summary>
        /// Both MouseMove handlers put a string on the drag, which is the only data SHTB_DragEnter
        /// accepts. The functions list sends the bare name plus "()", while the fields list wraps
        /// its name in braces and spaces.
        /// </summary>
        private void lstViewFunctions_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts on the first MouseMove while an item is recorded from MouseDown. The
            // drag-size rectangle built in MouseDown plays no part in this decision. DoDragDrop
            // does not return until the drop or cancel ends the drag.
            if (this.itemUnderMouseToDrag != null)
            {
                // The offset is the top-left corner of the screen working area. With a 40-pixel
                // taskbar on the left, the offset is (40, 0), and pointer positions are reduced by
                // 40 before they are compared with the form bounds.
                screenOffset = SystemInformation.WorkingArea.Location;
                // A function is dragged as its name followed by empty parentheses. Dragging "ABS"
                // inserts "ABS()", and the user types the arguments between the parentheses.
                this.lstViewFunctions.DoDragDrop(itemUnderMouseToDrag.Text + "()", DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
            }
        }

        /// <summary>
        /// MouseUp on the functions list. It clears the shared pending-drag state, whichever list
        /// set it.
        /// </summary>
        private void lstViewFunctions_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends any pending drag, so a later move without a press starts
            // nothing.
            this.itemUnderMouseToDrag = null;
            this.dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// MouseDown on the functions list records the row under the pointer, if any, as the drag
        /// source for the next MouseMove.
        /// </summary>
        private void lstViewFunctions_MouseDown(object sender, MouseEventArgs e)
        {
            // GetItemAt returns null over blank space. A press there records no item, so a later
            // mouse move starts no drag.
            this.itemUnderMouseToDrag = lstViewFunctions.GetItemAt(e.X, e.Y);

            if (itemUnderMouseToDrag != null)
            {

                // SystemInformation.DragSize is the system's minimum pointer travel, in pixels,
                // for a movement to count as a drag.
                Size dragSize = SystemInformation.DragSize;
                // The drag rectangle is the system drag size centred on the press point. With a
                // 4×4 drag size and a press at (50, 20), it spans (48, 18) to (52, 22).
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Same reset as the functions list's MouseUp; a release on either list clears the shared
        /// state.
        /// </summary>
        private void lstViewFields_MouseUp(object sender, MouseEventArgs e)
        {
            this.itemUnderMouseToDrag = null;
            this.dragBoxFromMouseDown = Rectangle.Empty;
        }

        /// <summary>
        /// Fields-list counterpart of lstViewFunctions_MouseMove. It records the same working-area
        /// offset before the drag, so QueryContinueDrag can compare positions.
        /// </summary>
        private void lstViewFields_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.itemUnderMouseToDrag != null)
            {
                // The offset is read fresh for each drag, so any change to the working area since
                // the last drag is taken into account.
                screenOffset = SystemInformation.WorkingArea.Location;
                // A field is wrapped in braces and padded with a space on each side before it is
                // dragged. Space is one of the editor's separators, so the inserted reference
                // stays a separate token and does not merge with the text around it. Dropping
                // field "Dept" onto "@Output =" gives "@Output = {Dept} ".
                this.lstViewFields.DoDragDrop(" {" + itemUnderMouseToDrag.Text + "} ", DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link | DragDropEffects.Scroll);
            }
        }

        /// <summary>
        /// Records the field row under the pointer. A press on a blank area of the list stores null
        /// and clears the drag rectangle.
        /// </summary>
        private void lstViewFields_MouseDown(object sender, MouseEventArgs e)
        {
            this.itemUnderMouseToDrag = lstViewFields.GetItemAt(e.X, e.Y);

            if (itemUnderMouseToDrag != null)
            {

                Size dragSize = SystemInformation.DragSize;
                // The same centred drag rectangle is built for the fields list as for the
                // functions list.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                dragBoxFromMouseDown = Rectangle.Empty;
        }
        # endregion

        private void buttonTestFormula_Click(object sender, EventArgs e)
        {  
        }

        private void buttonValidate_Click(object sender, EventArgs e)
        {
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
        }

        private void txtSearchFields_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Entering the box removes the placeholder, so the user starts typing into an empty field.
        /// </summary>
        private void txtSearchFields_Enter(object sender, EventArgs e)
        {
            try
            {
                // The placeholder is cleared on focus only when the box shows it exactly. Text
                // that the user has typed is kept.
                if (txtSearchFields.Text == "Search Fields")
                {
                    txtSearchFields.Text = "";
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        private void txtSearchFields_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, the placeholder is put back. This means the text
                // "Search Fields" doubles as the empty state.
                if (txtSearchFields.Text == "")
                {
                    txtSearchFields.Text = "Search Fields";
                }
            }
            catch (Exception ex)
            {
                AdvMessageBoxExt.Show(ex);
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panelCustomOptions;
        /// <summary>
        /// InitializeComponent configures the worker with cancellation support, which CancelAsync
        /// in RunBWLoadData needs, and with progress reporting enabled; only DoWork and
        /// RunWorkerCompleted have handlers.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoadData;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblFields;
        /// <summary>
        /// Shows the selected category's functions, one name per row, with the dictionary value as
        /// each row's tooltip.
        /// </summary>
        private System.Windows.Forms.ListView lstViewFunctions;
        /// <summary>
        /// Shows the column names passed to ShowForm, one per row; each row is dragged as a braced
        /// reference.
        /// </summary>
        private System.Windows.Forms.ListView lstViewFields;
        /// <summary>
        /// Category picker. FillComboDataTypes fills its items, and its selected tag decides which
        /// dictionary the function list shows.
        /// </summary>
        private HelperLibrary.AdvComboBox cmbDataType;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button buttonValidate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonTestFormula;
        /// <summary>
        /// User picker next to the Test Formula button; OnDataLoaded fills it from dtUserList.
        /// </summary>
        private HelperLibrary.AdvComboBox advComboBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Read-only text box next to the "Output:" label.
        /// </summary>
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Button buttonSave;
        private UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox SHTB;
        /// <summary>
        /// Search box whose designer text, "Search Fields", is the placeholder that the Enter and
        /// Leave handlers remove and restore.
        /// </summary>
        private System.Windows.Forms.TextBox txtSearchFields;

        /// <summary>
        /// Called with disposing set to true from the form's own Dispose call in FormClosed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here. The controls themselves
            // are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose disposes the child controls and marks the form as disposed, which the
            // completed handler checks through IsDisposed.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. The code relies on these settings: KeyPreview,
        /// so Escape and F1 reach the form's key handlers; the Close button's Cancel result;
        /// ShowItemToolTips on the function list; the worker's cancellation support; and the search
        /// box's Enter and Leave handlers. Load, FormClosed and both lists' mouse and drag events
        /// are attached here, while the editor's drop events are attached in Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSearchFields = new System.Windows.Forms.TextBox();
            this.SHTB = new UrielGuy.SyntaxHighlightingTextBox.SyntaxHighlightingTextBox();
            this.cmbDataType = new HelperLibrary.AdvComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblFields = new System.Windows.Forms.Label();
            this.lstViewFunctions = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lstViewFields = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.panelCustomOptions = new System.Windows.Forms.Panel();
            this.buttonValidate = new System.Windows.Forms.Button();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonTestFormula = new System.Windows.Forms.Button();
            this.advComboBox1 = new HelperLibrary.AdvComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bwLoadData = new System.ComponentModel.BackgroundWorker();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.panelCustomOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Image = global::CydeDor.Properties.Resources.CloseAlt16;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(632, 359);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 24);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Image = global::CydeDor.Properties.Resources.Help16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(12, 359);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(80, 24);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "&Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtSearchFields);
            this.groupBox1.Controls.Add(this.SHTB);
            this.groupBox1.Controls.Add(this.cmbDataType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblFields);
            this.groupBox1.Controls.Add(this.lstViewFunctions);
            this.groupBox1.Controls.Add(this.lstViewFields);
            this.groupBox1.Controls.Add(this.panelCustomOptions);
            this.groupBox1.Location = new System.Drawing.Point(12, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(700, 340);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Manage Field Formula";
            // 
            // txtSearchFields
            // 
            this.txtSearchFields.Location = new System.Drawing.Point(9, 38);
            this.txtSearchFields.Name = "txtSearchFields";
            this.txtSearchFields.Size = new System.Drawing.Size(142, 20);
            this.txtSearchFields.TabIndex = 18;
            this.txtSearchFields.Text = "Search Fields";
            this.txtSearchFields.TextChanged += new System.EventHandler(this.txtSearchFields_TextChanged);
            this.txtSearchFields.Enter += new System.EventHandler(this.txtSearchFields_Enter);
            this.txtSearchFields.Leave += new System.EventHandler(this.txtSearchFields_Leave);
            // 
            // SHTB
            // 
            this.SHTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SHTB.FilterAutoComplete = false;
            this.SHTB.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SHTB.Location = new System.Drawing.Point(310, 38);
            this.SHTB.MaxUndoRedoSteps = 100;
            this.SHTB.Name = "SHTB";
            this.SHTB.Size = new System.Drawing.Size(384, 253);
            this.SHTB.TabIndex = 15;
            this.SHTB.Text = "";
            // 
            // cmbDataType
            // 
            this.cmbDataType.BorderItemColor = System.Drawing.SystemColors.Window;
            this.cmbDataType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Location = new System.Drawing.Point(159, 38);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.SelectedItemName = null;
            this.cmbDataType.SelectedItemTag = null;
            this.cmbDataType.Size = new System.Drawing.Size(142, 21);
            this.cmbDataType.TabIndex = 14;
            this.cmbDataType.SelectedIndexChanged += new System.EventHandler(this.cmbDataType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(310, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Formula:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(159, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "SQL Functions:";
            // 
            // lblFields
            // 
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new System.Drawing.Point(9, 20);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(37, 13);
            this.lblFields.TabIndex = 4;
            this.lblFields.Text = "Fields:";
            // 
            // lstViewFunctions
            // 
            this.lstViewFunctions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstViewFunctions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstViewFunctions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewFunctions.Location = new System.Drawing.Point(159, 64);
            this.lstViewFunctions.MultiSelect = false;
            this.lstViewFunctions.Name = "lstViewFunctions";
            this.lstViewFunctions.ShowItemToolTips = true;
            this.lstViewFunctions.Size = new System.Drawing.Size(142, 227);
            this.lstViewFunctions.TabIndex = 11;
            this.lstViewFunctions.UseCompatibleStateImageBehavior = false;
            this.lstViewFunctions.View = System.Windows.Forms.View.Details;
            this.lstViewFunctions.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstView_QueryContinueDrag);
            this.lstViewFunctions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewFunctions_MouseDown);
            this.lstViewFunctions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstViewFunctions_MouseMove);
            this.lstViewFunctions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewFunctions_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 120;
            // 
            // lstViewFields
            // 
            this.lstViewFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstViewFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lstViewFields.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstViewFields.Location = new System.Drawing.Point(9, 64);
            this.lstViewFields.MultiSelect = false;
            this.lstViewFields.Name = "lstViewFields";
            this.lstViewFields.Size = new System.Drawing.Size(142, 227);
            this.lstViewFields.TabIndex = 10;
            this.lstViewFields.UseCompatibleStateImageBehavior = false;
            this.lstViewFields.View = System.Windows.Forms.View.Details;
            this.lstViewFields.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lstView_QueryContinueDrag);
            this.lstViewFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstViewFields_MouseDown);
            this.lstViewFields.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lstViewFields_MouseMove);
            this.lstViewFields.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstViewFields_MouseUp);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 120;
            // 
            // panelCustomOptions
            // 
            this.panelCustomOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCustomOptions.Controls.Add(this.buttonValidate);
            this.panelCustomOptions.Controls.Add(this.txtDescription);
            this.panelCustomOptions.Controls.Add(this.label2);
            this.panelCustomOptions.Controls.Add(this.buttonTestFormula);
            this.panelCustomOptions.Controls.Add(this.advComboBox1);
            this.panelCustomOptions.Controls.Add(this.label1);
            this.panelCustomOptions.Location = new System.Drawing.Point(6, 296);
            this.panelCustomOptions.Name = "panelCustomOptions";
            this.panelCustomOptions.Size = new System.Drawing.Size(688, 38);
            this.panelCustomOptions.TabIndex = 1;
            // 
            // buttonValidate
            // 
            this.buttonValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonValidate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonValidate.Location = new System.Drawing.Point(605, 8);
            this.buttonValidate.Name = "buttonValidate";
            this.buttonValidate.Size = new System.Drawing.Size(80, 24);
            this.buttonValidate.TabIndex = 6;
            this.buttonValidate.Text = "Validate";
            this.buttonValidate.UseVisualStyleBackColor = true;
            this.buttonValidate.Click += new System.EventHandler(this.buttonValidate_Click);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(349, 9);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(163, 20);
            this.txtDescription.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(301, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Output:";
            // 
            // buttonTestFormula
            // 
            this.buttonTestFormula.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestFormula.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonTestFormula.Location = new System.Drawing.Point(518, 8);
            this.buttonTestFormula.Name = "buttonTestFormula";
            this.buttonTestFormula.Size = new System.Drawing.Size(80, 24);
            this.buttonTestFormula.TabIndex = 15;
            this.buttonTestFormula.Text = "Test Formula";
            this.buttonTestFormula.UseVisualStyleBackColor = true;
            this.buttonTestFormula.Click += new System.EventHandler(this.buttonTestFormula_Click);
            // 
            // advComboBox1
            // 
            this.advComboBox1.BorderItemColor = System.Drawing.SystemColors.Window;
            this.advComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.advComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.advComboBox1.FormattingEnabled = true;
            this.advComboBox1.Location = new System.Drawing.Point(151, 8);
            this.advComboBox1.Name = "advComboBox1";
            this.advComboBox1.SelectedItemName = null;
            this.advComboBox1.SelectedItemTag = null;
            this.advComboBox1.Size = new System.Drawing.Size(142, 21);
            this.advComboBox1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Test formula against user:";
            // 
            // bwLoadData
            // 
            this.bwLoadData.WorkerReportsProgress = true;
            this.bwLoadData.WorkerSupportsCancellation = true;
            this.bwLoadData.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoadData_DoWork);
            this.bwLoadData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoadData_RunWorkerCompleted);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new System.Drawing.Point(540, 359);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(80, 24);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // CustomColumnFormulaEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 389);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.buttonClose);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(515, 427);
            this.Name = "CustomColumnFormulaEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Field Formula Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomColumnOptionsForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CustomColumnOptionsForm_FormClosed);
            this.Load += new System.EventHandler(this.CustomColumnFormulaEditorForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomColumnOptionsForm_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomColumnOptionsForm_KeyUp);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelCustomOptions.ResumeLayout(false);
            this.panelCustomOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
