/*
 * Builds a printable two-week scheduler page with a title label, a calendar, an interval caption
 * and weekday headers. All of these are bound to one horizontal week cell area and one week view,
 * and they sit in a single detail band that breaks the page after itself. The public properties
 * pass settings through to that view and cell area. Changing the column count also changes which
 * columns the calendar and the caption print in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.XtraPrinting;


namespace DevExpress.XtraScheduler.Demos.Reporting.WeeklyStyle {
	#region Report

	public class Report : XtraSchedulerReport {
		#region Fields
		DetailBand Detail;

		private System.ComponentModel.Container components;
		DayOfWeekHeaders dayOfWeekHeaders1;
		HorizontalWeek horizontalWeek1;
		ReportWeekView reportWeekView1;
		CalendarControl calendarControl1;
		TimeIntervalInfo timeIntervalInfo1;
		XRLabel xrLabelTitle;
		#endregion

		public Report() {
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
		}

		#region Properties
		public WeekDays VisibleWeekDays {
			get { return horizontalWeek1.VisibleWeekDays; }
			set { horizontalWeek1.VisibleWeekDays = value; }
		}
		public SchedulerGroupType GroupType {
			get { return reportWeekView1.GroupType; }
			set { reportWeekView1.GroupType = value; }
		}
		public int ColumnCount {
			get { return reportWeekView1.VisibleWeekDayColumnCount; }
			set {
				// Returning on an unchanged value skips rerunning the column layout in
				// OnColumnCountChanged.
				if (reportWeekView1.VisibleWeekDayColumnCount == value)
					return;
				reportWeekView1.VisibleWeekDayColumnCount = value;
				OnColumnCountChanged();
			}
		}
		void OnColumnCountChanged() {
			// With two columns, the interval caption prints in odd columns across all columns'
			// content, and the calendar prints in even columns. Any other count prints both in
			// every column, and the caption shows only the current column's interval.
			if (ColumnCount == 2) {
				timeIntervalInfo1.PrintInColumn = PrintInColumnMode.Odd;
				calendarControl1.PrintInColumn = PrintInColumnMode.Even;
				timeIntervalInfo1.PrintContentMode = PrintContentMode.AllColumns;
			} else {
				timeIntervalInfo1.PrintInColumn = PrintInColumnMode.All;
				calendarControl1.PrintInColumn = PrintInColumnMode.All;
				timeIntervalInfo1.PrintContentMode = PrintContentMode.CurrentColumn;
			}
		}
		public int ResourceCount {
			get { return reportWeekView1.VisibleResourceCount; }
			set { reportWeekView1.VisibleResourceCount = value; }
		}
		public bool DontPrintWeekends {
			// Reads true only when the visible days equal exactly WeekDays.WorkDays, so any other
			// custom day set reads as false.
			get { return horizontalWeek1.VisibleWeekDays == WeekDays.WorkDays; }
			set {
				if (value == true) {
					horizontalWeek1.VisibleWeekDays = WeekDays.WorkDays;
				} else {
					horizontalWeek1.VisibleWeekDays = WeekDays.EveryDay;
				}
			}
		}
		public string Title {
			// The property is write-only, and until it is set the label keeps the text assigned in
			// InitializeComponent.
			set { xrLabelTitle.Text = value; }
		}

		public bool CompressWeekend {
			get { return horizontalWeek1.CompressWeekend; }
			set { horizontalWeek1.CompressWeekend = value; }
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The container is disposed only on explicit disposal and only when it is not null.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			Detail = new DevExpress.XtraReports.UI.DetailBand();
			calendarControl1 = new DevExpress.XtraScheduler.Reporting.CalendarControl();
			horizontalWeek1 = new DevExpress.XtraScheduler.Reporting.HorizontalWeek();
			reportWeekView1 = new DevExpress.XtraScheduler.Reporting.ReportWeekView();
			timeIntervalInfo1 = new DevExpress.XtraScheduler.Reporting.TimeIntervalInfo();
			dayOfWeekHeaders1 = new DevExpress.XtraScheduler.Reporting.DayOfWeekHeaders();
			this.xrLabelTitle = new DevExpress.XtraReports.UI.XRLabel();
			((System.ComponentModel.ISupportInitialize)(this.reportWeekView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
																				   this.xrLabelTitle,
																				   calendarControl1,
																				   timeIntervalInfo1,
																				   dayOfWeekHeaders1,
																				   horizontalWeek1});
			Detail.Height = 827;
			Detail.Name = "Detail";
			Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			Detail.PageBreak = DevExpress.XtraReports.UI.PageBreak.AfterBand;
			Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// calendarControl1
			// 
			calendarControl1.Location = new System.Drawing.Point(283, 0);
			calendarControl1.Name = "calendarControl1";
			calendarControl1.Size = new System.Drawing.Size(358, 133);
			calendarControl1.TimeCells = horizontalWeek1;
			calendarControl1.View = reportWeekView1;
			// 
			// horizontalWeek1
			// 
			horizontalWeek1.Location = new System.Drawing.Point(3, 166);
			horizontalWeek1.Name = "horizontalWeek1";
			horizontalWeek1.Size = new System.Drawing.Size(645, 658);
			horizontalWeek1.View = reportWeekView1;
			// 
			// reportWeekView1
			// 
			this.reportWeekView1.GroupType = DevExpress.XtraScheduler.SchedulerGroupType.None;
			this.reportWeekView1.VisibleWeekCount = 2;
			// 
			// timeIntervalInfo1
			// 
			timeIntervalInfo1.Location = new System.Drawing.Point(0, 25);
			timeIntervalInfo1.Name = "timeIntervalInfo1";
			timeIntervalInfo1.Size = new System.Drawing.Size(267, 117);
			timeIntervalInfo1.TimeCells = horizontalWeek1;
			// 
			// dayOfWeekHeaders1
			// 
			dayOfWeekHeaders1.Location = new System.Drawing.Point(3, 141);
			dayOfWeekHeaders1.Name = "dayOfWeekHeaders1";
			dayOfWeekHeaders1.Size = new System.Drawing.Size(645, 25);
			dayOfWeekHeaders1.TimeCells = horizontalWeek1;
			dayOfWeekHeaders1.View = reportWeekView1;
			// 
			// xrLabelTitle
			// 
			this.xrLabelTitle.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.xrLabelTitle.Location = new System.Drawing.Point(0, 0);
			this.xrLabelTitle.Name = "xrLabelTitle";
			this.xrLabelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrLabelTitle.Size = new System.Drawing.Size(325, 25);
			this.xrLabelTitle.StylePriority.UseFont = false;
			this.xrLabelTitle.Text = "Workplace Report";
			// 
			// Report
			// 
			Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
																	Detail});
			this.Version = "9.1";
			Views.AddRange(new DevExpress.XtraScheduler.Reporting.ReportViewBase[] {
																						this.reportWeekView1
});
			((System.ComponentModel.ISupportInitialize)(this.reportWeekView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
	}

	#endregion
}
