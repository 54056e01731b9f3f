/*
 * Builds a printable A4 report that lists discovered modules beneath a shared header block. The
 * constructor first lays out the designer controls, then has ReportSetupHeader fill the installer
 * table, tool version, date and project name. Next it adds the module table to the Detail band,
 * and finally replaces the caption texts with localized strings. The module table is built in
 * code: a grey header row, then one row per module, sorted by NetworkName and numbered from 1.
 * Sub-master modules are printed in bold.
 */
namespace FENTATIA.UI.Reports
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Globalization;

	using DevExpress.Xpf.Core;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraReports.UI;

	using FENTATIA.Localization.Keys;
	using FENTATIA.UI.Common;
	using FENTATIA.UI.Extensions;
	using FENTATIA.UI.Tasks.ModulesDiscovery;

	/// <summary>
	/// Report list module discovered
	/// </summary>
	public class XtrReportFoundModules : XtraReport
	{
		#region Fields

		#region Fonts

		/// <summary>
		/// The bold font is used for the header row and for every cell of a sub-master row. The
		/// regular font below is used for all other body rows.
		/// </summary>
		private readonly Font fontHeader = new Font("Times New Roman", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);

		private readonly Font fontFooter = new Font("Times New Roman", 9.75f, FontStyle.Regular);

		#endregion

		/// <summary>
		/// list of module found
		/// </summary>
		private readonly List<ReportDiscoveryModules> _listReportDiscoveModule;

		#region Designer Fields

		private IContainer components;
		private DetailBand Detail;
		private TopMarginBand TopMargin;
		private BottomMarginBand BottomMargin;
		private ReportHeaderBand ReportHeader;
		private XRLabel xrLabelModuleTitle;
		private XRPictureBox xrPictureLogoCalmeto;
		private XRTable tblUserInstallerInfo;
		private XRTableRow xrTableRow2;
		private XRTableCell xrTableCell1;
		private XRTableCell cellNameCustomer;
		private XRTableRow xrTableRow1;
		private XRTableCell xrTableCell3;
		private XRTableCell cellAddressCustomer;
		private XRTableRow xrTableRow5;
		private XRTableCell xrTableCell5;
		private XRTableCell cellPostal;
		private XRTableCell xrTableCell7;
		private XRTableCell cellCity;
		private XRTableRow xrTableRow4;
		private XRTableCell xrTableCell9;
		private XRTableCell cellCountry;
		private XRTableCell xrTableCell11;
		private XRTableCell cellPhone;
		private XRTableRow xrTableModuleList;
		private XRTableCell xrTableCell13;
		private XRTableCell cellMail;
		private XRTableRow xrTableRow3;
		private XRTableCell xrTableCell15;
		private XRTableCell cellWebPage;
		private XRTableRow xrTableRow7;
		private XRTableCell xrTableCell17;
		private XRTableCell cellContactPerson;
		private XRTableRow xrTableRow6;
		private XRTableCell xrTableCell19;
		private XRTableCell cellOrderInfo;
		private XRLabel lblConfiguratorVersionValue;
		private XRLabel lblConfiguratorVersion;
		private XRLabel lblCurrentDate;
		private XRLabel lblProjectName;
		private XRLabel lblProjectNameValue;
		private XRLabel lblCurrentDateValue;
		private XRLine xrLine2;
		private XRLine xrLine1;
		private PageFooterBand PageFooter;
		private XRPageInfo xrPageInfo2;

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="XtrReportFoundModules" /> class.
		/// </summary>
		/// <param name="listReportDiscoveModule"> list of found module</param>
		public XtrReportFoundModules(List<ReportDiscoveryModules> listReportDiscoveModule)
		{
			// This must run first, because it creates every control that the following calls fill.
			// Without it those fields are still null.
			this.InitializeComponent();
			// ApplicationThemeHelper is static, so this sets the theme for the whole application,
			// not only for this report.
			ApplicationThemeHelper.ApplicationThemeName = "DeepBlue";
			// The list is kept by reference. SetupListModuleTable sorts it in place, so the
			// caller's list ends up reordered too.
			this._listReportDiscoveModule = listReportDiscoveModule;

			var setupHeader = new ReportSetupHeader();

			setupHeader.SetupProjectInstallerInformationTable(this.tblUserInstallerInfo);
			setupHeader.SetupConfiguratorVersion(this.lblConfiguratorVersion, this.lblConfiguratorVersionValue);
			setupHeader.SetupCurrentDate(this.lblCurrentDate, this.lblCurrentDateValue);
			setupHeader.SetupProjectName(this.lblProjectName, this.lblProjectNameValue);

			this.SetupListModuleTable();

			// This runs last, so its caption texts replace any text that the resources or the
			// header setup gave to the same labels.
			this.LocalizeComponent();
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base report
		/// release its bands and controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private Methods

		private void LocalizeComponent()
		{
			// Only caption cells and labels get text here. The value cells next to them are not
			// touched.
			this.xrLabelModuleTitle.Text = FENTATIA.Localization.Keys.Report.ModulesList.Title;

			this.lblCurrentDate.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.CurrentDate;
			this.lblConfiguratorVersion.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.ToolVersion;

			this.xrTableCell1.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.Name;
			this.xrTableCell3.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.Address;
			this.xrTableCell5.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.PostalCode;
			this.xrTableCell9.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.Country;
			this.xrTableCell13.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.Mail;
			this.xrTableCell15.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.WebPage;
			this.xrTableCell17.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.ContactPerson;
			this.xrTableCell19.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.OrderInformation;
			this.xrTableCell7.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.City;
			this.xrTableCell11.Text = FENTATIA.Localization.Keys.Report.CommonHeaders.PhoneNumber;
		}

		/// <summary>
		/// Builds the module table and places it in the Detail band. It relies on
		/// _listReportDiscoveModule being non-null, since Count is read first.
		/// </summary>
		private void SetupListModuleTable()
		{
			int count = 1;

			// With an empty list no table is added at all, not even the header row, so the Detail
			// band stays empty.
			if (this._listReportDiscoveModule.Count == 0)
			{
				return;
			}

			var table = new XRTable
			{
				SizeF = new SizeF(740, 25)
			};

			// BeginInit and EndInit bracket all the row and cell additions, so the table is laid
			// out once at EndInit rather than after each row.
			table.BeginInit();

			table.BorderWidth = 1;
			table.Borders = BorderSide.All;

			#region Add Table Header Line

			var tableLineHeader = new XRTableRow
			{
				BackColor = Color.Gainsboro,
				TextAlignment = TextAlignment.MiddleLeft,
				Padding = new PaddingInfo(5, 0, 0, 0),
				Font = this.fontHeader
			};

			var countHeaderCell = new XRTableCell();
			var partNumberHeaderCell = new XRTableCell();
			var nameHeaderCell = new XRTableCell();
			var sinHeaderCell = new XRTableCell();
			var subnetHeaderCell = new XRTableCell();
			var fwVersionHeaderCell = new XRTableCell();

			// Only four columns get fixed widths: 30 + 80 + 60 + 85 = 255. That leaves 485 of the
			// 740-wide table for the unsized name and firmware cells. The body rows below repeat
			// these widths so the columns line up.
			countHeaderCell.WidthF = 30.0f;
			subnetHeaderCell.WidthF = 80f;
			sinHeaderCell.WidthF = 60f;
			partNumberHeaderCell.WidthF = 85f;

			countHeaderCell.Text = "N.";
			partNumberHeaderCell.Text = Application.CommonEntries.PartNumber;
			nameHeaderCell.Text = Application.CommonEntries.Name;
			sinHeaderCell.Text = "SIN";
			subnetHeaderCell.Text = Application.CommonEntries.Subnet;
			fwVersionHeaderCell.Text = UILabels.FirmwareRevision.Localize();

			tableLineHeader.Cells.Add(countHeaderCell);
			tableLineHeader.Cells.Add(partNumberHeaderCell);
			tableLineHeader.Cells.Add(nameHeaderCell);
			tableLineHeader.Cells.Add(sinHeaderCell);
			tableLineHeader.Cells.Add(subnetHeaderCell);
			tableLineHeader.Cells.Add(fwVersionHeaderCell);

			table.Rows.Add(tableLineHeader);

			#endregion

			#region Add Table Body Lines

			// This sorts with string.CompareTo, which is culture-sensitive and throws if a
			// module's NetworkName is null. List.Sort is not stable, so modules sharing a subnet
			// may come out in any relative order.
			this._listReportDiscoveModule.Sort((mb1, mb2) => mb1.NetworkName.CompareTo(mb2.NetworkName));

			foreach (ReportDiscoveryModules item in this._listReportDiscoveModule)
			{
				var tableLine = new XRTableRow
				{
					TextAlignment = TextAlignment.MiddleLeft,
					Borders = BorderSide.All,
					Font = this.fontFooter,
					Padding = new PaddingInfo(5, 0, 0, 0)
				};

				var count2 = new XRTableCell();
				var partNumber = new XRTableCell();
				var name = new XRTableCell();
				var sin = new XRTableCell();
				var subnet = new XRTableCell();
				var fwVersion = new XRTableCell();

				// The bold font is set on each cell, which overrides the regular font set on the
				// row.
				if (item.IsSubMaster)
				{
					count2.Font = this.fontHeader;
					partNumber.Font = this.fontHeader;
					name.Font = this.fontHeader;
					sin.Font = this.fontHeader;
					subnet.Font = this.fontHeader;
					fwVersion.Font = this.fontHeader;
				}

				count2.WidthF = 30.0f;
				subnet.WidthF = 80f;
				sin.WidthF = 60f;
				partNumber.WidthF = 85f;
				
				// The number reflects the position after sorting, so the third row in subnet order
				// shows "3". Invariant culture keeps the digits the same in every locale.
				count2.Text = count.ToString(CultureInfo.InvariantCulture);
				partNumber.Text = item.PartNumber;
				name.Text = item.Name;
				sin.Text = item.ModuleSinAddress;
				subnet.Text = item.NetworkName;
				fwVersion.Text = item.FwRevision;

				// The cells must be added in the same order as the header cells, or values would
				// land under the wrong column titles.
				tableLine.Cells.Add(count2);
				tableLine.Cells.Add(partNumber);
				tableLine.Cells.Add(name);
				tableLine.Cells.Add(sin);
				tableLine.Cells.Add(subnet);
				tableLine.Cells.Add(fwVersion);

				table.Rows.Add(tableLine);

				count++;
			}

			#endregion

			table.EndInit();
			// The table is attached only after EndInit, once all rows are in place.
			this.Detail.Controls.Add(table);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Designer layout: positions, sizes and texts come from the embedded resources through
		/// ApplyResources. The code here sets borders, padding, cell weights and the A4 page setup
		/// with its margins.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(XtrReportFoundModules));
			this.Detail = new DetailBand();
			this.TopMargin = new TopMarginBand();
			this.BottomMargin = new BottomMarginBand();
			this.ReportHeader = new ReportHeaderBand();
			this.xrLine2 = new XRLine();
			this.xrLine1 = new XRLine();
			this.lblConfiguratorVersionValue = new XRLabel();
			this.lblConfiguratorVersion = new XRLabel();
			this.lblCurrentDate = new XRLabel();
			this.lblProjectName = new XRLabel();
			this.lblProjectNameValue = new XRLabel();
			this.lblCurrentDateValue = new XRLabel();
			this.xrLabelModuleTitle = new XRLabel();
			this.xrPictureLogoCalmeto = new XRPictureBox();
			this.tblUserInstallerInfo = new XRTable();
			this.xrTableRow2 = new XRTableRow();
			this.xrTableCell1 = new XRTableCell();
			this.cellNameCustomer = new XRTableCell();
			this.xrTableRow1 = new XRTableRow();
			this.xrTableCell3 = new XRTableCell();
			this.cellAddressCustomer = new XRTableCell();
			this.xrTableRow5 = new XRTableRow();
			this.xrTableCell5 = new XRTableCell();
			this.cellPostal = new XRTableCell();
			this.xrTableCell7 = new XRTableCell();
			this.cellCity = new XRTableCell();
			this.xrTableRow4 = new XRTableRow();
			this.xrTableCell9 = new XRTableCell();
			this.cellCountry = new XRTableCell();
			this.xrTableCell11 = new XRTableCell();
			this.cellPhone = new XRTableCell();
			this.xrTableModuleList = new XRTableRow();
			this.xrTableCell13 = new XRTableCell();
			this.cellMail = new XRTableCell();
			this.xrTableRow3 = new XRTableRow();
			this.xrTableCell15 = new XRTableCell();
			this.cellWebPage = new XRTableCell();
			this.xrTableRow7 = new XRTableRow();
			this.xrTableCell17 = new XRTableCell();
			this.cellContactPerson = new XRTableCell();
			this.xrTableRow6 = new XRTableRow();
			this.xrTableCell19 = new XRTableCell();
			this.cellOrderInfo = new XRTableCell();
			this.PageFooter = new PageFooterBand();
			this.xrPageInfo2 = new XRPageInfo();
			((ISupportInitialize)this.tblUserInstallerInfo).BeginInit();
			((ISupportInitialize)this).BeginInit();

			// Detail
			this.Detail.Expanded = false;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100f);
			resources.ApplyResources(this.Detail, "Detail");

			// TopMargin
			resources.ApplyResources(this.TopMargin, "TopMargin");
			this.TopMargin.Name = "TopMargin";
			this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);

			// BottomMargin
			resources.ApplyResources(this.BottomMargin, "BottomMargin");
			this.BottomMargin.Name = "BottomMargin";
			this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100f);

			// ReportHeader
			this.ReportHeader.BorderDashStyle = BorderDashStyle.Dash;
			this.ReportHeader.Controls.AddRange(new XRControl[]
			{
				this.xrLine2,
				this.xrLine1,
				this.lblConfiguratorVersionValue,
				this.lblConfiguratorVersion,
				this.lblCurrentDate,
				this.lblProjectName,
				this.lblProjectNameValue,
				this.lblCurrentDateValue,
				this.xrLabelModuleTitle,
				this.xrPictureLogoCalmeto,
				this.tblUserInstallerInfo
			});
			resources.ApplyResources(this.ReportHeader, "ReportHeader");
			this.ReportHeader.Name = "ReportHeader";
			this.ReportHeader.StylePriority.UseBorderDashStyle = false;

			// xrLine2
			resources.ApplyResources(this.xrLine2, "xrLine2");
			this.xrLine2.Name = "xrLine2";

			// xrLine1
			resources.ApplyResources(this.xrLine1, "xrLine1");
			this.xrLine1.Name = "xrLine1";

			// lblConfiguratorVersionValue
			resources.ApplyResources(this.lblConfiguratorVersionValue, "lblConfiguratorVersionValue");
			this.lblConfiguratorVersionValue.Name = "lblConfiguratorVersionValue";
			this.lblConfiguratorVersionValue.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblConfiguratorVersionValue.StylePriority.UseTextAlignment = false;

			// lblConfiguratorVersion
			resources.ApplyResources(this.lblConfiguratorVersion, "lblConfiguratorVersion");
			this.lblConfiguratorVersion.Name = "lblConfiguratorVersion";
			this.lblConfiguratorVersion.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblConfiguratorVersion.StylePriority.UseFont = false;
			this.lblConfiguratorVersion.StylePriority.UseTextAlignment = false;

			// lblCurrentDate
			resources.ApplyResources(this.lblCurrentDate, "lblCurrentDate");
			this.lblCurrentDate.Name = "lblCurrentDate";
			this.lblCurrentDate.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblCurrentDate.StylePriority.UseBorders = false;
			this.lblCurrentDate.StylePriority.UseFont = false;
			this.lblCurrentDate.StylePriority.UseTextAlignment = false;

			// lblProjectName
			resources.ApplyResources(this.lblProjectName, "lblProjectName");
			this.lblProjectName.Name = "lblProjectName";
			this.lblProjectName.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblProjectName.StylePriority.UseBorders = false;
			this.lblProjectName.StylePriority.UseFont = false;
			this.lblProjectName.StylePriority.UseTextAlignment = false;

			// lblProjectNameValue
			resources.ApplyResources(this.lblProjectNameValue, "lblProjectNameValue");
			this.lblProjectNameValue.Name = "lblProjectNameValue";
			this.lblProjectNameValue.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblProjectNameValue.StylePriority.UseTextAlignment = false;

			// lblCurrentDateValue
			resources.ApplyResources(this.lblCurrentDateValue, "lblCurrentDateValue");
			this.lblCurrentDateValue.Name = "lblCurrentDateValue";
			this.lblCurrentDateValue.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.lblCurrentDateValue.StylePriority.UseTextAlignment = false;

			// xrLabelModuleTitle
			resources.ApplyResources(this.xrLabelModuleTitle, "xrLabelModuleTitle");
			this.xrLabelModuleTitle.Name = "xrLabelModuleTitle";
			this.xrLabelModuleTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100f);
			this.xrLabelModuleTitle.StylePriority.UseFont = false;

			// xrPictureLogoCalmeto
			this.xrPictureLogoCalmeto.Image = (Image)resources.GetObject("xrPictureLogoCalmeto.Image");
			resources.ApplyResources(this.xrPictureLogoCalmeto, "xrPictureLogoCalmeto");
			this.xrPictureLogoCalmeto.Name = "xrPictureLogoCalmeto";
			this.xrPictureLogoCalmeto.Sizing = ImageSizeMode.Squeeze;

			// tblUserInstallerInfo
			this.tblUserInstallerInfo.BorderDashStyle = BorderDashStyle.Solid;
			this.tblUserInstallerInfo.BorderWidth = 5f;
			resources.ApplyResources(this.tblUserInstallerInfo, "tblUserInstallerInfo");
			this.tblUserInstallerInfo.Name = "tblUserInstallerInfo";
			this.tblUserInstallerInfo.Rows.AddRange(new XRTableRow[]
			{
				this.xrTableRow2,
				this.xrTableRow1,
				this.xrTableRow5,
				this.xrTableRow4,
				this.xrTableModuleList,
				this.xrTableRow3,
				this.xrTableRow7,
				this.xrTableRow6
			});
			this.tblUserInstallerInfo.StylePriority.UseBackColor = false;
			this.tblUserInstallerInfo.StylePriority.UseBorderDashStyle = false;
			this.tblUserInstallerInfo.StylePriority.UseBorderWidth = false;

			// xrTableRow2
			this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.xrTableCell1, this.cellNameCustomer });
			this.xrTableRow2.Name = "xrTableRow2";
			this.xrTableRow2.Weight = 1d;

			// xrTableCell1
			resources.ApplyResources(this.xrTableCell1, "xrTableCell1");
			this.xrTableCell1.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell1.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell1.BorderWidth = 1f;
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell1.StylePriority.UseBackColor = false;
			this.xrTableCell1.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell1.StylePriority.UseBorders = false;
			this.xrTableCell1.StylePriority.UseBorderWidth = false;
			this.xrTableCell1.StylePriority.UseFont = false;
			this.xrTableCell1.StylePriority.UsePadding = false;
			this.xrTableCell1.StylePriority.UseTextAlignment = false;
			this.xrTableCell1.Weight = 1.3541664047990625;

			// cellNameCustomer
			this.cellNameCustomer.BorderDashStyle = BorderDashStyle.Solid;
			this.cellNameCustomer.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellNameCustomer.BorderWidth = 1f;
			this.cellNameCustomer.Name = "cellNameCustomer";
			this.cellNameCustomer.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellNameCustomer.StylePriority.UseBorderDashStyle = false;
			this.cellNameCustomer.StylePriority.UseBorders = false;
			this.cellNameCustomer.StylePriority.UseBorderWidth = false;
			this.cellNameCustomer.StylePriority.UsePadding = false;
			this.cellNameCustomer.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellNameCustomer, "cellNameCustomer");
			this.cellNameCustomer.Weight = 4.837499276364446;

			// xrTableRow1
			this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell3, this.cellAddressCustomer });
			this.xrTableRow1.Name = "xrTableRow1";
			this.xrTableRow1.Weight = 1d;

			// xrTableCell3
			resources.ApplyResources(this.xrTableCell3, "xrTableCell3");
			this.xrTableCell3.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell3.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell3.BorderWidth = 1f;
			this.xrTableCell3.Name = "xrTableCell3";
			this.xrTableCell3.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell3.StylePriority.UseBackColor = false;
			this.xrTableCell3.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell3.StylePriority.UseBorders = false;
			this.xrTableCell3.StylePriority.UseBorderWidth = false;
			this.xrTableCell3.StylePriority.UseFont = false;
			this.xrTableCell3.StylePriority.UsePadding = false;
			this.xrTableCell3.StylePriority.UseTextAlignment = false;
			this.xrTableCell3.Weight = 1.3541664047990625;

			// cellAddressCustomer
			this.cellAddressCustomer.BorderDashStyle = BorderDashStyle.Solid;
			this.cellAddressCustomer.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellAddressCustomer.BorderWidth = 1f;
			this.cellAddressCustomer.Name = "cellAddressCustomer";
			this.cellAddressCustomer.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellAddressCustomer.StylePriority.UseBorderDashStyle = false;
			this.cellAddressCustomer.StylePriority.UseBorders = false;
			this.cellAddressCustomer.StylePriority.UseBorderWidth = false;
			this.cellAddressCustomer.StylePriority.UsePadding = false;
			this.cellAddressCustomer.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellAddressCustomer, "cellAddressCustomer");
			this.cellAddressCustomer.Weight = 4.837499276364446;

			// xrTableRow5
			this.xrTableRow5.Cells.AddRange(new XRTableCell[] { this.xrTableCell5, this.cellPostal, this.xrTableCell7, this.cellCity });
			this.xrTableRow5.Name = "xrTableRow5";
			this.xrTableRow5.Weight = 1d;

			// xrTableCell5
			resources.ApplyResources(this.xrTableCell5, "xrTableCell5");
			this.xrTableCell5.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell5.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell5.BorderWidth = 1f;
			this.xrTableCell5.Name = "xrTableCell5";
			this.xrTableCell5.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell5.StylePriority.UseBackColor = false;
			this.xrTableCell5.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell5.StylePriority.UseBorders = false;
			this.xrTableCell5.StylePriority.UseBorderWidth = false;
			this.xrTableCell5.StylePriority.UseFont = false;
			this.xrTableCell5.StylePriority.UsePadding = false;
			this.xrTableCell5.StylePriority.UseTextAlignment = false;
			this.xrTableCell5.Weight = 1.3541664047990625;

			// cellPostal
			this.cellPostal.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellPostal.BorderWidth = 1f;
			this.cellPostal.Name = "cellPostal";
			this.cellPostal.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellPostal.StylePriority.UseBorders = false;
			this.cellPostal.StylePriority.UseBorderWidth = false;
			this.cellPostal.StylePriority.UsePadding = false;
			this.cellPostal.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellPostal, "cellPostal");
			this.cellPostal.Weight = 1.6135413976282396;

			// xrTableCell7
			resources.ApplyResources(this.xrTableCell7, "xrTableCell7");
			this.xrTableCell7.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell7.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell7.BorderWidth = 1f;
			this.xrTableCell7.Name = "xrTableCell7";
			this.xrTableCell7.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell7.StylePriority.UseBackColor = false;
			this.xrTableCell7.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell7.StylePriority.UseBorders = false;
			this.xrTableCell7.StylePriority.UseBorderWidth = false;
			this.xrTableCell7.StylePriority.UseFont = false;
			this.xrTableCell7.StylePriority.UsePadding = false;
			this.xrTableCell7.StylePriority.UseTextAlignment = false;
			this.xrTableCell7.Weight = 0.8760414665465311;

			// cellCity
			this.cellCity.BorderDashStyle = BorderDashStyle.Solid;
			this.cellCity.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellCity.BorderWidth = 1f;
			this.cellCity.Name = "cellCity";
			this.cellCity.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellCity.StylePriority.UseBorderDashStyle = false;
			this.cellCity.StylePriority.UseBorders = false;
			this.cellCity.StylePriority.UseBorderWidth = false;
			this.cellCity.StylePriority.UsePadding = false;
			this.cellCity.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellCity, "cellCity");
			this.cellCity.Weight = 2.347916412189676;

			// xrTableRow4
			this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.xrTableCell9, this.cellCountry, this.xrTableCell11, this.cellPhone });
			this.xrTableRow4.Name = "xrTableRow4";
			this.xrTableRow4.Weight = 1d;

			// xrTableCell9
			resources.ApplyResources(this.xrTableCell9, "xrTableCell9");
			this.xrTableCell9.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell9.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell9.BorderWidth = 1f;
			this.xrTableCell9.Name = "xrTableCell9";
			this.xrTableCell9.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell9.StylePriority.UseBackColor = false;
			this.xrTableCell9.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell9.StylePriority.UseBorders = false;
			this.xrTableCell9.StylePriority.UseBorderWidth = false;
			this.xrTableCell9.StylePriority.UseFont = false;
			this.xrTableCell9.StylePriority.UsePadding = false;
			this.xrTableCell9.StylePriority.UseTextAlignment = false;
			this.xrTableCell9.Weight = 1.3541664047990625;

			// cellCountry
			this.cellCountry.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellCountry.BorderWidth = 1f;
			this.cellCountry.Name = "cellCountry";
			this.cellCountry.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellCountry.StylePriority.UseBorders = false;
			this.cellCountry.StylePriority.UseBorderWidth = false;
			this.cellCountry.StylePriority.UsePadding = false;
			this.cellCountry.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellCountry, "cellCountry");
			this.cellCountry.Weight = 1.6135413976282396;

			// xrTableCell11
			resources.ApplyResources(this.xrTableCell11, "xrTableCell11");
			this.xrTableCell11.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell11.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell11.BorderWidth = 1f;
			this.xrTableCell11.Name = "xrTableCell11";
			this.xrTableCell11.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell11.StylePriority.UseBackColor = false;
			this.xrTableCell11.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell11.StylePriority.UseBorders = false;
			this.xrTableCell11.StylePriority.UseBorderWidth = false;
			this.xrTableCell11.StylePriority.UseFont = false;
			this.xrTableCell11.StylePriority.UsePadding = false;
			this.xrTableCell11.StylePriority.UseTextAlignment = false;
			this.xrTableCell11.Weight = 0.8760414665465311;

			// cellPhone
			this.cellPhone.BorderDashStyle = BorderDashStyle.Solid;
			this.cellPhone.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellPhone.BorderWidth = 1f;
			this.cellPhone.Name = "cellPhone";
			this.cellPhone.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellPhone.StylePriority.UseBorderDashStyle = false;
			this.cellPhone.StylePriority.UseBorders = false;
			this.cellPhone.StylePriority.UseBorderWidth = false;
			this.cellPhone.StylePriority.UsePadding = false;
			this.cellPhone.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellPhone, "cellPhone");
			this.cellPhone.Weight = 2.347916412189676;

			// xrTableModuleList
			this.xrTableModuleList.Cells.AddRange(new XRTableCell[] { this.xrTableCell13, this.cellMail });
			this.xrTableModuleList.Name = "xrTableModuleList";
			this.xrTableModuleList.Weight = 1d;

			// xrTableCell13
			resources.ApplyResources(this.xrTableCell13, "xrTableCell13");
			this.xrTableCell13.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell13.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell13.BorderWidth = 1f;
			this.xrTableCell13.Name = "xrTableCell13";
			this.xrTableCell13.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell13.StylePriority.UseBackColor = false;
			this.xrTableCell13.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell13.StylePriority.UseBorders = false;
			this.xrTableCell13.StylePriority.UseBorderWidth = false;
			this.xrTableCell13.StylePriority.UseFont = false;
			this.xrTableCell13.StylePriority.UsePadding = false;
			this.xrTableCell13.StylePriority.UseTextAlignment = false;
			this.xrTableCell13.Weight = 1.3541664047990625;

			// cellMail
			this.cellMail.BorderDashStyle = BorderDashStyle.Solid;
			this.cellMail.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellMail.BorderWidth = 1f;
			this.cellMail.Name = "cellMail";
			this.cellMail.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellMail.StylePriority.UseBorderDashStyle = false;
			this.cellMail.StylePriority.UseBorders = false;
			this.cellMail.StylePriority.UseBorderWidth = false;
			this.cellMail.StylePriority.UsePadding = false;
			this.cellMail.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellMail, "cellMail");
			this.cellMail.Weight = 4.837499276364447;

			// xrTableRow3
			this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.xrTableCell15, this.cellWebPage });
			this.xrTableRow3.Name = "xrTableRow3";
			this.xrTableRow3.Weight = 1d;

			// xrTableCell15
			resources.ApplyResources(this.xrTableCell15, "xrTableCell15");
			this.xrTableCell15.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell15.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell15.BorderWidth = 1f;
			this.xrTableCell15.Name = "xrTableCell15";
			this.xrTableCell15.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell15.StylePriority.UseBackColor = false;
			this.xrTableCell15.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell15.StylePriority.UseBorders = false;
			this.xrTableCell15.StylePriority.UseBorderWidth = false;
			this.xrTableCell15.StylePriority.UseFont = false;
			this.xrTableCell15.StylePriority.UsePadding = false;
			this.xrTableCell15.StylePriority.UseTextAlignment = false;
			this.xrTableCell15.Weight = 1.3541664047990625;

			// cellWebPage
			this.cellWebPage.BorderDashStyle = BorderDashStyle.Solid;
			this.cellWebPage.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellWebPage.BorderWidth = 1f;
			this.cellWebPage.Name = "cellWebPage";
			this.cellWebPage.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellWebPage.StylePriority.UseBorderDashStyle = false;
			this.cellWebPage.StylePriority.UseBorders = false;
			this.cellWebPage.StylePriority.UseBorderWidth = false;
			this.cellWebPage.StylePriority.UsePadding = false;
			this.cellWebPage.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellWebPage, "cellWebPage");
			this.cellWebPage.Weight = 4.837499276364447;

			// xrTableRow7
			this.xrTableRow7.Cells.AddRange(new XRTableCell[] { this.xrTableCell17, this.cellContactPerson });
			this.xrTableRow7.Name = "xrTableRow7";
			this.xrTableRow7.Weight = 1d;

			// xrTableCell17
			resources.ApplyResources(this.xrTableCell17, "xrTableCell17");
			this.xrTableCell17.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell17.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.xrTableCell17.BorderWidth = 1f;
			this.xrTableCell17.Name = "xrTableCell17";
			this.xrTableCell17.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell17.StylePriority.UseBackColor = false;
			this.xrTableCell17.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell17.StylePriority.UseBorders = false;
			this.xrTableCell17.StylePriority.UseBorderWidth = false;
			this.xrTableCell17.StylePriority.UseFont = false;
			this.xrTableCell17.StylePriority.UsePadding = false;
			this.xrTableCell17.StylePriority.UseTextAlignment = false;
			this.xrTableCell17.Weight = 1.3541664047990625;

			// cellContactPerson
			this.cellContactPerson.BorderDashStyle = BorderDashStyle.Solid;
			this.cellContactPerson.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
			this.cellContactPerson.BorderWidth = 1f;
			this.cellContactPerson.Name = "cellContactPerson";
			this.cellContactPerson.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellContactPerson.StylePriority.UseBorderDashStyle = false;
			this.cellContactPerson.StylePriority.UseBorders = false;
			this.cellContactPerson.StylePriority.UseBorderWidth = false;
			this.cellContactPerson.StylePriority.UsePadding = false;
			this.cellContactPerson.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellContactPerson, "cellContactPerson");
			this.cellContactPerson.Weight = 4.837499276364447;

			// xrTableRow6
			this.xrTableRow6.Cells.AddRange(new XRTableCell[] { this.xrTableCell19, this.cellOrderInfo });
			this.xrTableRow6.Name = "xrTableRow6";
			this.xrTableRow6.Weight = 1d;

			// xrTableCell19
			resources.ApplyResources(this.xrTableCell19, "xrTableCell19");
			this.xrTableCell19.BorderDashStyle = BorderDashStyle.Solid;
			this.xrTableCell19.Borders = BorderSide.All;
			this.xrTableCell19.BorderWidth = 1f;
			this.xrTableCell19.Name = "xrTableCell19";
			this.xrTableCell19.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.xrTableCell19.StylePriority.UseBackColor = false;
			this.xrTableCell19.StylePriority.UseBorderDashStyle = false;
			this.xrTableCell19.StylePriority.UseBorders = false;
			this.xrTableCell19.StylePriority.UseBorderWidth = false;
			this.xrTableCell19.StylePriority.UseFont = false;
			this.xrTableCell19.StylePriority.UsePadding = false;
			this.xrTableCell19.StylePriority.UseTextAlignment = false;
			this.xrTableCell19.Weight = 1.3541664047990625;

			// cellOrderInfo
			this.cellOrderInfo.BorderDashStyle = BorderDashStyle.Solid;
			this.cellOrderInfo.Borders = BorderSide.All;
			this.cellOrderInfo.BorderWidth = 1f;
			this.cellOrderInfo.Name = "cellOrderInfo";
			this.cellOrderInfo.Padding = new PaddingInfo(5, 0, 0, 0, 100f);
			this.cellOrderInfo.StylePriority.UseBorderDashStyle = false;
			this.cellOrderInfo.StylePriority.UseBorders = false;
			this.cellOrderInfo.StylePriority.UseBorderWidth = false;
			this.cellOrderInfo.StylePriority.UsePadding = false;
			this.cellOrderInfo.StylePriority.UseTextAlignment = false;
			resources.ApplyResources(this.cellOrderInfo, "cellOrderInfo");
			this.cellOrderInfo.Weight = 4.837499276364447;

			// PageFooter
			this.PageFooter.Controls.AddRange(new XRControl[] { this.xrPageInfo2 });
			this.PageFooter.Name = "PageFooter";

			// xrPageInfo2
			resources.ApplyResources(this.xrPageInfo2, "xrPageInfo2");
			this.xrPageInfo2.Name = "xrPageInfo2";
			this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100f);

			// XtrReportFoundModules
			this.Bands.AddRange(new Band[]
			{
				this.Detail,
				this.TopMargin,
				this.BottomMargin,
				this.ReportHeader,
				this.PageFooter
			});
			this.DefaultPrinterSettingsUsing.UsePaperKind = true;
			resources.ApplyResources(this, "$this");
			this.Margins = new Margins(49, 36, 40, 40);
			this.PageHeight = 1169;
			this.PageWidth = 827;
			this.PaperKind = PaperKind.A4;
			this.Version = "11.2";
			((ISupportInitialize)this.tblUserInstallerInfo).EndInit();
			((ISupportInitialize)this).EndInit();
		}

		#endregion
	}
}
