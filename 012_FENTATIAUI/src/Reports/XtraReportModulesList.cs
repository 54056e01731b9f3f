/*
 * Builds a printable report that lists the installation's modules, and possibly a modem row, under
 * a header with installer details, tool version, date and project name. The constructor first
 * builds the bands in InitializeComponent. ReportSetupHeader then fills the header controls.
 * SetupListModuleTable reads the Installation singleton, sorts its module entries by displayed
 * part number and binds one Modules row per entry as the report data source. Detail cells pick up
 * their values by data member name, so the bound names Index, Family, PartNumber, ModName, Sin,
 * Subnet and Location tie the detail row to that data.
 */
namespace FENTATIA.UI.Reports
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Xpf.Core;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;


    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Installation;
    using FENTATIA.Model.Installation.StandardCriteria;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;
    using FENTATIA.UI.Helpers;
    using Keys = FENTATIA.Localization.Keys;

    /// <summary>
    /// Класс печати отчета
    /// </summary>
    public class XtraReportModulesList : XtraReport
    {
        private System.ComponentModel.IContainer components;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabelModuleTitle;
        private XRPictureBox xrPictureLogoCalmeto;
        /// <summary>
        /// Header table of caption and value pairs in eight rows; the xrTableCellN cells hold
        /// captions set in LocalizeComponent, the cell... fields beside them hold values.
        /// </summary>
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
        /// <summary>
        /// Despite its name, this row sits in the installer table and holds the mail caption and
        /// value.
        /// </summary>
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
        private PageHeaderBand PageHeader;
        /// <summary>
        /// Column heading table in the page header, printed on each page; SetupListModuleTable sets
        /// its texts.
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow8;
        private XRTableCell cellIndex;
        private XRTableCell cellFamily;
        private XRTableCell cellPartNumber;
        private XRTableCell cellName;
        private XRTableCell cellSin;
        private XRTableCell cellSubnet;
        private XRTableCell cellLocation;
        /// <summary>
        /// One-row table in the Detail band, printed once per data row; its seven cells are bound
        /// in order to Index, Family, PartNumber, ModName, Sin, Subnet and Location.
        /// </summary>
        private XRTable xrTableModules;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        /// <summary>
        /// Data source set at layout time; SetupListModuleTable replaces it with the module
        /// collection when it runs to the end.
        /// </summary>
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private BindingSource bindingSource3;
        private BindingSource bindingSource4;
        private BindingSource bindingSource5;
        private BindingSource bindingSource6;
        private BindingSource bindingSource7;
        /// <summary>
        /// Calculated fields carry the same names as the detail bindings; they are registered on
        /// the report but given no expression here.
        /// </summary>
        private CalculatedField Family;
        private CalculatedField PartNumber;
        private CalculatedField ModName;
        private CalculatedField Sin;
        private CalculatedField Subnet;
        private CalculatedField Location;
        private CalculatedField Index;
        private XRLine xrLine3;
        private PageFooterBand PageFooter;
        private XRPageInfo xrPageInfo2;

        /// <summary>
        /// Fetched through Installation.GetInstance on every access rather than cached, so each
        /// read in SetupListModuleTable goes through that call.
        /// </summary>
        private Installation CurrentInstallation => Installation.GetInstance();

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportModulesList"/> class. 
        /// Конструктор отчета
        /// </summary>
        public XtraReportModulesList()
        {
            // Must run first, because the header setup and the table filling below write to
            // controls it creates.
            InitializeComponent();

            // Sets the theme name on the shared ApplicationThemeHelper, which affects the whole
            // application and not just this report.
            ApplicationThemeHelper.ApplicationThemeName = "DeepBlue";
            var reportHeader = new ReportSetupHeader();
            // ReportSetupHeader fills the installer table and the version, date and project name
            // label pairs.
            reportHeader.SetupProjectInstallerInformationTable(this.tblUserInstallerInfo);
            reportHeader.SetupConfiguratorVersion(this.lblConfiguratorVersion, this.lblConfiguratorVersionValue);
            reportHeader.SetupCurrentDate(this.lblCurrentDate, this.lblCurrentDateValue);
            reportHeader.SetupProjectName(this.lblProjectName, this.lblProjectNameValue);

            SetupListModuleTable();
            // Runs after SetupListModuleTable, so the captions are set even when that method
            // returns early.
            this.LocalizeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the binding sources created in InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            // Only caption cells get text here; the value cells beside them are left to
            // ReportSetupHeader.
            this.xrLabelModuleTitle.Text = Keys.Report.ModulesList.Title;
            this.lblCurrentDate.Text = Keys.Report.CommonHeaders.CurrentDate;
            this.lblConfiguratorVersion.Text = Keys.Report.CommonHeaders.ToolVersion;
            this.xrTableCell1.Text = Keys.Report.CommonHeaders.Name;
            this.xrTableCell3.Text = Keys.Report.CommonHeaders.Address;
            this.xrTableCell5.Text = Keys.Report.CommonHeaders.PostalCode;
            this.xrTableCell7.Text = Keys.Report.CommonHeaders.City;
            this.xrTableCell9.Text = Keys.Report.CommonHeaders.Country;
            this.xrTableCell11.Text = Keys.Report.CommonHeaders.PhoneNumber;
            this.xrTableCell13.Text = Keys.Report.CommonHeaders.Mail;
            this.xrTableCell15.Text = Keys.Report.CommonHeaders.WebPage;
            this.xrTableCell17.Text = Keys.Report.CommonHeaders.ContactPerson;
            this.xrTableCell19.Text = Keys.Report.CommonHeaders.OrderInformation;
        }

        private void SetupListModuleTable()
        {
            var searchCriteria = new ModulesSearchCriteria();
            var moduleList = new System.Collections.ObjectModel.ObservableCollection<Modules>();
            var rowCounter = 1;

            var moduleEntries = CurrentInstallation.GetElement(searchCriteria);

            // Leaves the report without rows when there are no modules and no modem row would be
            // added; the modem test repeats the one further down. In that case the column headings
            // keep their resource texts and DataSource stays bindingSource1.
            if (moduleEntries.Count == 0 && !(CurrentInstallation.IsSmsAlreadyAdded ||
                (CurrentInstallation.Document.ModemActivationType == "AlwaysActive") ||
                (CurrentInstallation.Document.ModemActivationType == "Eth0Backup")
                ))
            {
                return;
            }

            this.cellFamily.Text = UILabels.Family.Localize();
            this.cellPartNumber.Text = Keys.Application.CommonEntries.PartNumber;
            this.cellName.Text = Keys.Application.CommonEntries.Name;
            // SIN is fixed text, not taken from the localization keys.
            this.cellSin.Text = "SIN";
            this.cellSubnet.Text = Keys.Application.CommonEntries.Subnet;
            this.cellLocation.Text = Keys.Application.CommonEntries.Location;

            // Entries are sorted by PartNumberDisplay before numbering, so the Index column
            // follows that order: entries with part numbers "B" then "A" print "A" as 1 and "B" as
            // 2.
            foreach (var moduleEntry in moduleEntries.OrderBy(o => ((Model.Interfaces.IModule)o).PartNumberDisplay).ToList())
            {
                if (moduleEntry is Model.Interfaces.IModule module)
                {
                    // When SubnetStatusHelper hides the SIN for this module, the row is built the
                    // same way but with an empty SIN cell.
                    if (SubnetStatusHelper.GetInstance().IsSinVisible(module))
                    {
                        var moduleRow = new Modules(
                            rowCounter.ToString(CultureInfo.InvariantCulture),
                            module.Family.Localize(),
                            module.PartNumberDisplay,
                            module.Name,
                            module.FormattedSin,
                            module.AddressAsLocalizedText(),
                            module.CurrentLocation.Name);

                        moduleList.Add(moduleRow);
                    }
                    else
                    {
                        var moduleRow = new Modules(
                            rowCounter.ToString(CultureInfo.InvariantCulture),
                            module.Family.Localize(),
                            module.PartNumberDisplay,
                            module.Name,
                            string.Empty,
                            module.AddressAsLocalizedText(),
                            module.CurrentLocation.Name);

                        moduleList.Add(moduleRow);
                    }
                }

                // The counter advances for every entry, including any that fail the IModule test,
                // so after the loop it equals the entry count plus one.
                rowCounter++;
            }

            // The modem row comes after all modules and takes the next index; with three modules
            // it is numbered 4.
            if (CurrentInstallation.IsSmsAlreadyAdded ||
                (CurrentInstallation.Document.ModemActivationType == "AlwaysActive") ||
                (CurrentInstallation.Document.ModemActivationType == "Eth0Backup")
                )
            {
                Modules moduleRow = null;
                // Only these two modem types produce a row; any other ModemType leaves moduleRow
                // null and nothing is added, even though the condition above held.
                if (CurrentInstallation.Document.ModemType == "SH2UMMF124")
                {
                    moduleRow = new Modules(
                    rowCounter.ToString(CultureInfo.InvariantCulture),
                    UILabels.Modem.Localize(),
                    "SH2UMMF124",
                    UILabels.ModemGsm.Localize(),
                    string.Empty,
                    string.Empty,
                    string.Empty);
                }

                if (CurrentInstallation.Document.ModemType == "USB")
                {
                    moduleRow = new Modules(
                    rowCounter.ToString(CultureInfo.InvariantCulture),
                    UILabels.Modem.Localize(),
                    "USB",
                    UILabels.ModemGsm.Localize(),
                    string.Empty,
                    string.Empty,
                    string.Empty);
                }

                if (moduleRow != null)
                {
                    moduleList.Add(moduleRow);
                }
            }

            // Binding the collection replaces bindingSource1; each Modules item then drives one
            // print of the Detail band.
            this.DataSource = moduleList;
            this.EndInit();
        }

        /// <summary>
        /// Lays out the bands: ReportHeader prints once with logo, title, header labels and
        /// installer table, PageHeader repeats the column headings and a line on every page, Detail
        /// prints per data row, and PageFooter shows page info. Sizes, positions, fonts and the
        /// logo image come from the resource file through ComponentResourceManager. StylePriority
        /// flags set to false make each control's own borders, padding, font and alignment take
        /// precedence over styles. All tables, binding sources and the report sit between BeginInit
        /// and EndInit so their properties are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraReportModulesList));
            this.Detail = new DetailBand();
            this.xrTableModules = new XRTable();
            this.xrTableRow9 = new XRTableRow();
            this.xrTableCell8 = new XRTableCell();
            this.xrTableCell10 = new XRTableCell();
            this.xrTableCell12 = new XRTableCell();
            this.xrTableCell21 = new XRTableCell();
            this.xrTableCell22 = new XRTableCell();
            this.xrTableCell23 = new XRTableCell();
            this.xrTableCell24 = new XRTableCell();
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
            this.PageHeader = new PageHeaderBand();
            this.xrLine3 = new XRLine();
            this.xrTable1 = new XRTable();
            this.xrTableRow8 = new XRTableRow();
            this.cellIndex = new XRTableCell();
            this.cellFamily = new XRTableCell();
            this.cellPartNumber = new XRTableCell();
            this.cellName = new XRTableCell();
            this.cellSin = new XRTableCell();
            this.cellSubnet = new XRTableCell();
            this.cellLocation = new XRTableCell();
            this.bindingSource1 = new BindingSource(this.components);
            this.bindingSource2 = new BindingSource(this.components);
            this.bindingSource3 = new BindingSource(this.components);
            this.bindingSource4 = new BindingSource(this.components);
            this.bindingSource5 = new BindingSource(this.components);
            this.bindingSource6 = new BindingSource(this.components);
            this.bindingSource7 = new BindingSource(this.components);
            this.Family = new CalculatedField();
            this.PartNumber = new CalculatedField();
            this.ModName = new CalculatedField();
            this.Sin = new CalculatedField();
            this.Subnet = new CalculatedField();
            this.Location = new CalculatedField();
            this.Index = new CalculatedField();
            this.PageFooter = new PageFooterBand();
            this.xrPageInfo2 = new XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)this.xrTableModules).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.tblUserInstallerInfo).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            // Detail
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTableModules });
            resources.ApplyResources(this.Detail, "Detail");
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 100F);

            // xrTableModules
            resources.ApplyResources(this.xrTableModules, "xrTableModules");
            this.xrTableModules.Name = "xrTableModules";
            this.xrTableModules.Rows.AddRange(new XRTableRow[] { this.xrTableRow9 });

            // xrTableRow9
            this.xrTableRow9.Cells.AddRange(new XRTableCell[] { this.xrTableCell8, this.xrTableCell10, this.xrTableCell12, this.xrTableCell21, this.xrTableCell22, this.xrTableCell23, this.xrTableCell24 });
            this.xrTableRow9.Name = "xrTableRow9";
            resources.ApplyResources(this.xrTableRow9, "xrTableRow9");

            // xrTableCell8
            this.xrTableCell8.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell8.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Index") });
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell8.StylePriority.UseBorders = false;
            this.xrTableCell8.StylePriority.UsePadding = false;
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell8, "xrTableCell8");

            // xrTableCell10
            this.xrTableCell10.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell10.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Family") });
            this.xrTableCell10.Name = "xrTableCell10";
            this.xrTableCell10.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell10.StylePriority.UseBorders = false;
            this.xrTableCell10.StylePriority.UsePadding = false;
            this.xrTableCell10.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell10, "xrTableCell10");

            // xrTableCell12
            this.xrTableCell12.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell12.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "PartNumber") });
            this.xrTableCell12.Name = "xrTableCell12";
            this.xrTableCell12.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell12.StylePriority.UseBorders = false;
            this.xrTableCell12.StylePriority.UsePadding = false;
            this.xrTableCell12.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell12, "xrTableCell12");

            // xrTableCell21
            this.xrTableCell21.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell21.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "ModName") });
            this.xrTableCell21.Name = "xrTableCell21";
            this.xrTableCell21.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell21.StylePriority.UseBorders = false;
            this.xrTableCell21.StylePriority.UsePadding = false;
            this.xrTableCell21.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell21, "xrTableCell21");

            // xrTableCell22
            this.xrTableCell22.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell22.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Sin") });
            this.xrTableCell22.Name = "xrTableCell22";
            this.xrTableCell22.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell22.StylePriority.UseBorders = false;
            this.xrTableCell22.StylePriority.UsePadding = false;
            this.xrTableCell22.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell22, "xrTableCell22");

            // xrTableCell23
            this.xrTableCell23.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell23.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Subnet") });
            this.xrTableCell23.Name = "xrTableCell23";
            this.xrTableCell23.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell23.StylePriority.UseBorders = false;
            this.xrTableCell23.StylePriority.UsePadding = false;
            this.xrTableCell23.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell23, "xrTableCell23");

            // xrTableCell24
            this.xrTableCell24.Borders = BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, "Location") });
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.xrTableCell24.StylePriority.UseBorders = false;
            this.xrTableCell24.StylePriority.UsePadding = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.xrTableCell24, "xrTableCell24");

            // TopMargin
            resources.ApplyResources(this.TopMargin, "TopMargin");
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);

            // BottomMargin
            resources.ApplyResources(this.BottomMargin, "BottomMargin");
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 100F);

            // ReportHeader
            this.ReportHeader.BorderDashStyle = BorderDashStyle.Dash;
            this.ReportHeader.Controls.AddRange(new XRControl[] { this.xrLine2, this.xrLine1, this.lblConfiguratorVersionValue, this.lblConfiguratorVersion, this.lblCurrentDate, this.lblProjectName, this.lblProjectNameValue, this.lblCurrentDateValue, this.xrLabelModuleTitle, this.xrPictureLogoCalmeto, this.tblUserInstallerInfo });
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
            this.lblConfiguratorVersionValue.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblConfiguratorVersionValue.StylePriority.UseTextAlignment = false;

            // lblConfiguratorVersion
            resources.ApplyResources(this.lblConfiguratorVersion, "lblConfiguratorVersion");
            this.lblConfiguratorVersion.Name = "lblConfiguratorVersion";
            this.lblConfiguratorVersion.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblConfiguratorVersion.StylePriority.UseFont = false;
            this.lblConfiguratorVersion.StylePriority.UseTextAlignment = false;

            // lblCurrentDate
            resources.ApplyResources(this.lblCurrentDate, "lblCurrentDate");
            this.lblCurrentDate.Name = "lblCurrentDate";
            this.lblCurrentDate.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCurrentDate.StylePriority.UseBorders = false;
            this.lblCurrentDate.StylePriority.UseFont = false;
            this.lblCurrentDate.StylePriority.UseTextAlignment = false;

            // lblProjectName
            resources.ApplyResources(this.lblProjectName, "lblProjectName");
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProjectName.StylePriority.UseBorders = false;
            this.lblProjectName.StylePriority.UseFont = false;
            this.lblProjectName.StylePriority.UseTextAlignment = false;

            // lblProjectNameValue
            resources.ApplyResources(this.lblProjectNameValue, "lblProjectNameValue");
            this.lblProjectNameValue.Name = "lblProjectNameValue";
            this.lblProjectNameValue.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblProjectNameValue.StylePriority.UseTextAlignment = false;

            // lblCurrentDateValue
            resources.ApplyResources(this.lblCurrentDateValue, "lblCurrentDateValue");
            this.lblCurrentDateValue.Name = "lblCurrentDateValue";
            this.lblCurrentDateValue.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.lblCurrentDateValue.StylePriority.UseTextAlignment = false;

            // xrLabelModuleTitle
            resources.ApplyResources(this.xrLabelModuleTitle, "xrLabelModuleTitle");
            this.xrLabelModuleTitle.Name = "xrLabelModuleTitle";
            this.xrLabelModuleTitle.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            this.xrLabelModuleTitle.StylePriority.UseFont = false;

            // xrPictureLogoCalmeto
            this.xrPictureLogoCalmeto.Image = (System.Drawing.Image)resources.GetObject("xrPictureLogoCalmeto.Image");
            resources.ApplyResources(this.xrPictureLogoCalmeto, "xrPictureLogoCalmeto");
            this.xrPictureLogoCalmeto.Name = "xrPictureLogoCalmeto";
            this.xrPictureLogoCalmeto.Sizing = ImageSizeMode.Squeeze;

            // tblUserInstallerInfo
            this.tblUserInstallerInfo.BorderDashStyle = BorderDashStyle.Solid;
            this.tblUserInstallerInfo.BorderWidth = 5F;
            resources.ApplyResources(this.tblUserInstallerInfo, "tblUserInstallerInfo");
            this.tblUserInstallerInfo.Name = "tblUserInstallerInfo";
            this.tblUserInstallerInfo.Rows.AddRange(new XRTableRow[] { this.xrTableRow2, this.xrTableRow1, this.xrTableRow5, this.xrTableRow4, this.xrTableModuleList, this.xrTableRow3, this.xrTableRow7, this.xrTableRow6 });
            this.tblUserInstallerInfo.StylePriority.UseBackColor = false;
            this.tblUserInstallerInfo.StylePriority.UseBorderDashStyle = false;
            this.tblUserInstallerInfo.StylePriority.UseBorderWidth = false;

            // xrTableRow2
            this.xrTableRow2.Cells.AddRange(new XRTableCell[] { this.xrTableCell1, this.cellNameCustomer });
            this.xrTableRow2.Name = "xrTableRow2";
            resources.ApplyResources(this.xrTableRow2, "xrTableRow2");

            // xrTableCell1
            resources.ApplyResources(this.xrTableCell1, "xrTableCell1");
            this.xrTableCell1.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell1.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell1.BorderWidth = 1F;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell1.StylePriority.UseBackColor = false;
            this.xrTableCell1.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell1.StylePriority.UseBorders = false;
            this.xrTableCell1.StylePriority.UseBorderWidth = false;
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UsePadding = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;

            // cellNameCustomer
            this.cellNameCustomer.BorderDashStyle = BorderDashStyle.Solid;
            this.cellNameCustomer.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellNameCustomer.BorderWidth = 1F;
            this.cellNameCustomer.Name = "cellNameCustomer";
            this.cellNameCustomer.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellNameCustomer.StylePriority.UseBorderDashStyle = false;
            this.cellNameCustomer.StylePriority.UseBorders = false;
            this.cellNameCustomer.StylePriority.UseBorderWidth = false;
            this.cellNameCustomer.StylePriority.UsePadding = false;
            this.cellNameCustomer.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellNameCustomer, "cellNameCustomer");

            // xrTableRow1
            this.xrTableRow1.Cells.AddRange(new XRTableCell[] { this.xrTableCell3, this.cellAddressCustomer });
            this.xrTableRow1.Name = "xrTableRow1";
            resources.ApplyResources(this.xrTableRow1, "xrTableRow1");

            // xrTableCell3
            resources.ApplyResources(this.xrTableCell3, "xrTableCell3");
            this.xrTableCell3.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell3.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell3.BorderWidth = 1F;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell3.StylePriority.UseBackColor = false;
            this.xrTableCell3.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell3.StylePriority.UseBorders = false;
            this.xrTableCell3.StylePriority.UseBorderWidth = false;
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UsePadding = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;

            // cellAddressCustomer
            this.cellAddressCustomer.BorderDashStyle = BorderDashStyle.Solid;
            this.cellAddressCustomer.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellAddressCustomer.BorderWidth = 1F;
            this.cellAddressCustomer.Name = "cellAddressCustomer";
            this.cellAddressCustomer.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellAddressCustomer.StylePriority.UseBorderDashStyle = false;
            this.cellAddressCustomer.StylePriority.UseBorders = false;
            this.cellAddressCustomer.StylePriority.UseBorderWidth = false;
            this.cellAddressCustomer.StylePriority.UsePadding = false;
            this.cellAddressCustomer.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellAddressCustomer, "cellAddressCustomer");

            // xrTableRow5
            this.xrTableRow5.Cells.AddRange(new XRTableCell[] { this.xrTableCell5, this.cellPostal, this.xrTableCell7, this.cellCity });
            this.xrTableRow5.Name = "xrTableRow5";
            resources.ApplyResources(this.xrTableRow5, "xrTableRow5");

            // xrTableCell5
            resources.ApplyResources(this.xrTableCell5, "xrTableCell5");
            this.xrTableCell5.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell5.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell5.BorderWidth = 1F;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell5.StylePriority.UseBackColor = false;
            this.xrTableCell5.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell5.StylePriority.UseBorders = false;
            this.xrTableCell5.StylePriority.UseBorderWidth = false;
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UsePadding = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;

            // cellPostal
            this.cellPostal.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellPostal.BorderWidth = 1F;
            this.cellPostal.Name = "cellPostal";
            this.cellPostal.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellPostal.StylePriority.UseBorders = false;
            this.cellPostal.StylePriority.UseBorderWidth = false;
            this.cellPostal.StylePriority.UsePadding = false;
            this.cellPostal.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellPostal, "cellPostal");

            // xrTableCell7
            resources.ApplyResources(this.xrTableCell7, "xrTableCell7");
            this.xrTableCell7.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell7.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell7.BorderWidth = 1F;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell7.StylePriority.UseBackColor = false;
            this.xrTableCell7.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell7.StylePriority.UseBorders = false;
            this.xrTableCell7.StylePriority.UseBorderWidth = false;
            this.xrTableCell7.StylePriority.UseFont = false;
            this.xrTableCell7.StylePriority.UsePadding = false;
            this.xrTableCell7.StylePriority.UseTextAlignment = false;

            // cellCity
            this.cellCity.BorderDashStyle = BorderDashStyle.Solid;
            this.cellCity.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellCity.BorderWidth = 1F;
            this.cellCity.Name = "cellCity";
            this.cellCity.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellCity.StylePriority.UseBorderDashStyle = false;
            this.cellCity.StylePriority.UseBorders = false;
            this.cellCity.StylePriority.UseBorderWidth = false;
            this.cellCity.StylePriority.UsePadding = false;
            this.cellCity.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellCity, "cellCity");

            // xrTableRow4
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] { this.xrTableCell9, this.cellCountry, this.xrTableCell11, this.cellPhone });
            this.xrTableRow4.Name = "xrTableRow4";
            resources.ApplyResources(this.xrTableRow4, "xrTableRow4");

            // xrTableCell9
            resources.ApplyResources(this.xrTableCell9, "xrTableCell9");
            this.xrTableCell9.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell9.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell9.BorderWidth = 1F;
            this.xrTableCell9.Name = "xrTableCell9";
            this.xrTableCell9.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell9.StylePriority.UseBackColor = false;
            this.xrTableCell9.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell9.StylePriority.UseBorders = false;
            this.xrTableCell9.StylePriority.UseBorderWidth = false;
            this.xrTableCell9.StylePriority.UseFont = false;
            this.xrTableCell9.StylePriority.UsePadding = false;
            this.xrTableCell9.StylePriority.UseTextAlignment = false;

            // cellCountry
            this.cellCountry.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellCountry.BorderWidth = 1F;
            this.cellCountry.Name = "cellCountry";
            this.cellCountry.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellCountry.StylePriority.UseBorders = false;
            this.cellCountry.StylePriority.UseBorderWidth = false;
            this.cellCountry.StylePriority.UsePadding = false;
            this.cellCountry.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellCountry, "cellCountry");

            // xrTableCell11
            resources.ApplyResources(this.xrTableCell11, "xrTableCell11");
            this.xrTableCell11.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell11.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell11.BorderWidth = 1F;
            this.xrTableCell11.Name = "xrTableCell11";
            this.xrTableCell11.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell11.StylePriority.UseBackColor = false;
            this.xrTableCell11.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell11.StylePriority.UseBorders = false;
            this.xrTableCell11.StylePriority.UseBorderWidth = false;
            this.xrTableCell11.StylePriority.UseFont = false;
            this.xrTableCell11.StylePriority.UsePadding = false;
            this.xrTableCell11.StylePriority.UseTextAlignment = false;

            // cellPhone
            this.cellPhone.BorderDashStyle = BorderDashStyle.Solid;
            this.cellPhone.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellPhone.BorderWidth = 1F;
            this.cellPhone.Name = "cellPhone";
            this.cellPhone.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellPhone.StylePriority.UseBorderDashStyle = false;
            this.cellPhone.StylePriority.UseBorders = false;
            this.cellPhone.StylePriority.UseBorderWidth = false;
            this.cellPhone.StylePriority.UsePadding = false;
            this.cellPhone.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellPhone, "cellPhone");

            // xrTableModuleList
            this.xrTableModuleList.Cells.AddRange(new XRTableCell[] { this.xrTableCell13, this.cellMail });
            this.xrTableModuleList.Name = "xrTableModuleList";
            resources.ApplyResources(this.xrTableModuleList, "xrTableModuleList");

            // xrTableCell13
            resources.ApplyResources(this.xrTableCell13, "xrTableCell13");
            this.xrTableCell13.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell13.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell13.BorderWidth = 1F;
            this.xrTableCell13.Name = "xrTableCell13";
            this.xrTableCell13.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell13.StylePriority.UseBackColor = false;
            this.xrTableCell13.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell13.StylePriority.UseBorders = false;
            this.xrTableCell13.StylePriority.UseBorderWidth = false;
            this.xrTableCell13.StylePriority.UseFont = false;
            this.xrTableCell13.StylePriority.UsePadding = false;
            this.xrTableCell13.StylePriority.UseTextAlignment = false;

            // cellMail
            this.cellMail.BorderDashStyle = BorderDashStyle.Solid;
            this.cellMail.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellMail.BorderWidth = 1F;
            this.cellMail.Name = "cellMail";
            this.cellMail.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellMail.StylePriority.UseBorderDashStyle = false;
            this.cellMail.StylePriority.UseBorders = false;
            this.cellMail.StylePriority.UseBorderWidth = false;
            this.cellMail.StylePriority.UsePadding = false;
            this.cellMail.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellMail, "cellMail");

            // xrTableRow3
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] { this.xrTableCell15, this.cellWebPage });
            this.xrTableRow3.Name = "xrTableRow3";
            resources.ApplyResources(this.xrTableRow3, "xrTableRow3");

            // xrTableCell15
            resources.ApplyResources(this.xrTableCell15, "xrTableCell15");
            this.xrTableCell15.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell15.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell15.BorderWidth = 1F;
            this.xrTableCell15.Name = "xrTableCell15";
            this.xrTableCell15.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell15.StylePriority.UseBackColor = false;
            this.xrTableCell15.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell15.StylePriority.UseBorders = false;
            this.xrTableCell15.StylePriority.UseBorderWidth = false;
            this.xrTableCell15.StylePriority.UseFont = false;
            this.xrTableCell15.StylePriority.UsePadding = false;
            this.xrTableCell15.StylePriority.UseTextAlignment = false;

            // cellWebPage
            this.cellWebPage.BorderDashStyle = BorderDashStyle.Solid;
            this.cellWebPage.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellWebPage.BorderWidth = 1F;
            this.cellWebPage.Name = "cellWebPage";
            this.cellWebPage.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellWebPage.StylePriority.UseBorderDashStyle = false;
            this.cellWebPage.StylePriority.UseBorders = false;
            this.cellWebPage.StylePriority.UseBorderWidth = false;
            this.cellWebPage.StylePriority.UsePadding = false;
            this.cellWebPage.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellWebPage, "cellWebPage");

            // xrTableRow7
            this.xrTableRow7.Cells.AddRange(new XRTableCell[] { this.xrTableCell17, this.cellContactPerson });
            this.xrTableRow7.Name = "xrTableRow7";
            resources.ApplyResources(this.xrTableRow7, "xrTableRow7");

            // xrTableCell17
            resources.ApplyResources(this.xrTableCell17, "xrTableCell17");
            this.xrTableCell17.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell17.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.xrTableCell17.BorderWidth = 1F;
            this.xrTableCell17.Name = "xrTableCell17";
            this.xrTableCell17.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell17.StylePriority.UseBackColor = false;
            this.xrTableCell17.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell17.StylePriority.UseBorders = false;
            this.xrTableCell17.StylePriority.UseBorderWidth = false;
            this.xrTableCell17.StylePriority.UseFont = false;
            this.xrTableCell17.StylePriority.UsePadding = false;
            this.xrTableCell17.StylePriority.UseTextAlignment = false;

            // cellContactPerson
            this.cellContactPerson.BorderDashStyle = BorderDashStyle.Solid;
            this.cellContactPerson.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellContactPerson.BorderWidth = 1F;
            this.cellContactPerson.Name = "cellContactPerson";
            this.cellContactPerson.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellContactPerson.StylePriority.UseBorderDashStyle = false;
            this.cellContactPerson.StylePriority.UseBorders = false;
            this.cellContactPerson.StylePriority.UseBorderWidth = false;
            this.cellContactPerson.StylePriority.UsePadding = false;
            this.cellContactPerson.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellContactPerson, "cellContactPerson");

            // xrTableRow6
            this.xrTableRow6.Cells.AddRange(new XRTableCell[] { this.xrTableCell19, this.cellOrderInfo });
            this.xrTableRow6.Name = "xrTableRow6";
            resources.ApplyResources(this.xrTableRow6, "xrTableRow6");

            // xrTableCell19
            resources.ApplyResources(this.xrTableCell19, "xrTableCell19");
            this.xrTableCell19.BorderDashStyle = BorderDashStyle.Solid;
            this.xrTableCell19.Borders = BorderSide.All;
            this.xrTableCell19.BorderWidth = 1F;
            this.xrTableCell19.Name = "xrTableCell19";
            this.xrTableCell19.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.xrTableCell19.StylePriority.UseBackColor = false;
            this.xrTableCell19.StylePriority.UseBorderDashStyle = false;
            this.xrTableCell19.StylePriority.UseBorders = false;
            this.xrTableCell19.StylePriority.UseBorderWidth = false;
            this.xrTableCell19.StylePriority.UseFont = false;
            this.xrTableCell19.StylePriority.UsePadding = false;
            this.xrTableCell19.StylePriority.UseTextAlignment = false;

            // cellOrderInfo
            this.cellOrderInfo.BorderDashStyle = BorderDashStyle.Solid;
            this.cellOrderInfo.Borders = BorderSide.All;
            this.cellOrderInfo.BorderWidth = 1F;
            this.cellOrderInfo.Name = "cellOrderInfo";
            this.cellOrderInfo.Padding = new PaddingInfo(5, 0, 0, 0, 100F);
            this.cellOrderInfo.StylePriority.UseBorderDashStyle = false;
            this.cellOrderInfo.StylePriority.UseBorders = false;
            this.cellOrderInfo.StylePriority.UseBorderWidth = false;
            this.cellOrderInfo.StylePriority.UsePadding = false;
            this.cellOrderInfo.StylePriority.UseTextAlignment = false;
            resources.ApplyResources(this.cellOrderInfo, "cellOrderInfo");

            // PageHeader
            this.PageHeader.Controls.AddRange(new XRControl[] { this.xrLine3, this.xrTable1 });
            resources.ApplyResources(this.PageHeader, "PageHeader");
            this.PageHeader.Name = "PageHeader";

            // xrLine3
            resources.ApplyResources(this.xrLine3, "xrLine3");
            this.xrLine3.Name = "xrLine3";

            // xrTable1
            resources.ApplyResources(this.xrTable1, "xrTable1");
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new XRTableRow[] { this.xrTableRow8 });

            // xrTableRow8
            this.xrTableRow8.Cells.AddRange(new XRTableCell[] { this.cellIndex, this.cellFamily, this.cellPartNumber, this.cellName, this.cellSin, this.cellSubnet, this.cellLocation });
            this.xrTableRow8.Name = "xrTableRow8";
            resources.ApplyResources(this.xrTableRow8, "xrTableRow8");

            // cellIndex
            resources.ApplyResources(this.cellIndex, "cellIndex");
            this.cellIndex.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellIndex.Name = "cellIndex";
            this.cellIndex.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellIndex.StylePriority.UseBackColor = false;
            this.cellIndex.StylePriority.UseBorders = false;
            this.cellIndex.StylePriority.UsePadding = false;
            this.cellIndex.StylePriority.UseTextAlignment = false;

            // cellFamily
            resources.ApplyResources(this.cellFamily, "cellFamily");
            this.cellFamily.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellFamily.Name = "cellFamily";
            this.cellFamily.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellFamily.StylePriority.UseBackColor = false;
            this.cellFamily.StylePriority.UseBorders = false;
            this.cellFamily.StylePriority.UsePadding = false;
            this.cellFamily.StylePriority.UseTextAlignment = false;

            // cellPartNumber
            resources.ApplyResources(this.cellPartNumber, "cellPartNumber");
            this.cellPartNumber.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellPartNumber.Name = "cellPartNumber";
            this.cellPartNumber.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellPartNumber.StylePriority.UseBackColor = false;
            this.cellPartNumber.StylePriority.UseBorders = false;
            this.cellPartNumber.StylePriority.UsePadding = false;
            this.cellPartNumber.StylePriority.UseTextAlignment = false;

            // cellName
            resources.ApplyResources(this.cellName, "cellName");
            this.cellName.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellName.Name = "cellName";
            this.cellName.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellName.StylePriority.UseBackColor = false;
            this.cellName.StylePriority.UseBorders = false;
            this.cellName.StylePriority.UsePadding = false;
            this.cellName.StylePriority.UseTextAlignment = false;

            // cellSin
            resources.ApplyResources(this.cellSin, "cellSin");
            this.cellSin.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellSin.Name = "cellSin";
            this.cellSin.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellSin.StylePriority.UseBackColor = false;
            this.cellSin.StylePriority.UseBorders = false;
            this.cellSin.StylePriority.UsePadding = false;
            this.cellSin.StylePriority.UseTextAlignment = false;

            // cellSubnet
            resources.ApplyResources(this.cellSubnet, "cellSubnet");
            this.cellSubnet.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellSubnet.Name = "cellSubnet";
            this.cellSubnet.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellSubnet.StylePriority.UseBackColor = false;
            this.cellSubnet.StylePriority.UseBorders = false;
            this.cellSubnet.StylePriority.UsePadding = false;
            this.cellSubnet.StylePriority.UseTextAlignment = false;

            // cellLocation
            resources.ApplyResources(this.cellLocation, "cellLocation");
            this.cellLocation.Borders = BorderSide.Left | BorderSide.Top | BorderSide.Right;
            this.cellLocation.Name = "cellLocation";
            this.cellLocation.Padding = new PaddingInfo(2, 0, 0, 0, 100F);
            this.cellLocation.StylePriority.UseBackColor = false;
            this.cellLocation.StylePriority.UseBorders = false;
            this.cellLocation.StylePriority.UsePadding = false;
            this.cellLocation.StylePriority.UseTextAlignment = false;

            // Calculated fields
            this.Family.Name = "Family";
            this.PartNumber.Name = "PartNumber";
            this.ModName.Name = "ModName";
            this.Sin.Name = "Sin";
            this.Subnet.Name = "Subnet";
            this.Location.Name = "Location";
            this.Index.Name = "Index";

            // PageFooter
            this.PageFooter.Controls.AddRange(new XRControl[] { this.xrPageInfo2 });
            resources.ApplyResources(this.PageFooter, "PageFooter");
            this.PageFooter.Name = "PageFooter";

            // xrPageInfo2
            resources.ApplyResources(this.xrPageInfo2, "xrPageInfo2");
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(2, 2, 0, 0, 100F);

            // XtraReportModulesList
            this.Bands.AddRange(new Band[] { this.Detail, this.TopMargin, this.BottomMargin, this.ReportHeader, this.PageHeader, this.PageFooter });
            this.CalculatedFields.AddRange(new CalculatedField[] { this.Index, this.Family, this.PartNumber, this.ModName, this.Sin, this.Subnet, this.Location });
            this.DataSource = this.bindingSource1;
            this.DefaultPrinterSettingsUsing.UsePaperKind = true;
            resources.ApplyResources(this, "$this");
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)this.xrTableModules).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.tblUserInstallerInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xrTable1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource6).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.bindingSource7).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
