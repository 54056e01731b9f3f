/*
 * Fills report controls that callers pass in with customer details, project name, print time and
 * tool version, and can also build a simple list report from scratch. The header methods only set
 * Text on existing labels and table cells. Their values come from the document of the Installation
 * returned by GetInstance on each access, or from localized label keys. No method keeps state
 * between calls, so they can be called in any order.
 */
using DevExpress.XtraReports.UI;
using System;
using FENTATIA.Localization;
using static FENTATIA.Localization.Keys.Wizards.SystemSettings.Pages;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Reports
{
	public class ReportSetupHeader
	{
		public void SetupProjectInstallerInformationTable(XRTable headerTable)
		{
			// Cells are found by name within fixed row indexes, so the table needs at least eight
			// rows with these names. Rows 2 and 3 each hold a second cell, for city and phone.
			headerTable.Rows[0].Cells["cellNameCustomer"].Text = CurrentInstallation.Document.CustomerName;
			headerTable.Rows[1].Cells["cellAddressCustomer"].Text = CurrentInstallation.Document.CustomerAddress;
			headerTable.Rows[2].Cells["cellPostal"].Text = CurrentInstallation.Document.CustomerPostal;
			headerTable.Rows[3].Cells["cellCountry"].Text = CurrentInstallation.Document.CustomerCountry;
			headerTable.Rows[4].Cells["cellMail"].Text = CurrentInstallation.Document.CustomerEmail;
			headerTable.Rows[5].Cells["cellWebPage"].Text = CurrentInstallation.Document.CustomerWebPage;
			headerTable.Rows[6].Cells["cellContactPerson"].Text = CurrentInstallation.Document.CustomerContactPerson;
			headerTable.Rows[7].Cells["cellOrderInfo"].Text = CurrentInstallation.Document.CustomerOrderInformation;
			headerTable.Rows[2].Cells["cellCity"].Text = CurrentInstallation.Document.CustomerCity;
			headerTable.Rows[3].Cells["cellPhone"].Text = CurrentInstallation.Document.CustomerPhone;
		}

		public void SetupProjectName(XRLabel prjName, XRLabel prjNameValue)
		{
			prjName.Text = InstallerInfoPage.ProjectName;
			prjNameValue.Text = CurrentInstallation.Document.CurrentProjectName;
		}

		public void SetupCurrentDate(XRLabel prjCurrentDate, XRLabel prjCurrentDateValue)
		{
			prjCurrentDate.Text = UILabels.PrintDate.Localize();
			// Hour and minute are padded to two digits, so 9:05 becomes "09:05" after the short
			// date and two spaces.
			prjCurrentDateValue.Text = DateTime.Now.Date.ToShortDateString() + "  " + DateTime.Now.Hour.ToString().PadLeft(2, '0') +
										":" + DateTime.Now.Minute.ToString().PadLeft(2, '0');
		}

		public void SetupConfiguratorVersion(XRLabel prjConfiguratorVersion, XRLabel prjConfiguratorVersionValue)
		{
			prjConfiguratorVersion.Text = UILabels.ConfigurationToolVersion.Localize();
			prjConfiguratorVersionValue.Text = CurrentInstallation.CurrentToolVersion.ToString(false);
		}

		/// <summary>
		/// Lays out a list report: its title in the report header and, in the detail band, one
		/// table row whose cells show the named fields of each data row.
		/// </summary>
		public void SetupListReport(XtraReport report, string title, object rows, params string[] fields)
		{
			var header = new ReportHeaderBand();
			header.Controls.Add(new XRLabel { Name = "lblTitle", Text = title });
			var row = new XRTableRow();
			foreach (var field in fields)
			{
				// Equal weights give every field column the same share of the row width.
				var cell = new XRTableCell { Name = "cell" + field, Weight = 1 };
				// The null data source makes the cell bind to the field on the report's own
				// DataSource, the rows set below.
				cell.DataBindings.Add("Text", null, field);
				row.Cells.Add(cell);
			}
			var table = new XRTable();
			table.Rows.Add(row);
			var detail = new DetailBand();
			detail.Controls.Add(table);
			// Each call adds a new header and detail band, so calling twice on one report
			// duplicates them.
			report.Bands.Add(header);
			report.Bands.Add(detail);
			report.DataSource = rows;
		}

		private Installation CurrentInstallation { get => Installation.GetInstance(); }
	}
}
