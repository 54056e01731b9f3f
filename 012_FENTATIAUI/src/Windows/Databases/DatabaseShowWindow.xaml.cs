/*
 * Lets the user pick a semicolon-separated CSV file and shows its rows in a grid. The constructor
 * opens the file dialog directly, so the file is chosen and read before the window is shown. The
 * first non-blank line is taken as the header, and each later line with at least six fields
 * becomes a PersonalInfo object by position. The resulting list replaces the grid's ItemsSource,
 * and every catch block rethrows unchanged, so errors reach whoever constructs the window.
 */
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.IO;
using System.Windows.Controls;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Shell;

namespace FENTATIA.UI.Windows.Databases
{
    /// <summary>
    /// Interaction logic for DatabaseShowWindow.xaml
    /// </summary>
    public partial class DatabaseShowWindow : DXWindow
    {
        internal Installation Installation => Installation.GetInstance();

        #region Constructor

        public DatabaseShowWindow()
        {
            InitializeComponent();
            // Loading happens inside construction, so a failure here stops the window from being
            // created.
            Read();
        }

        #endregion

        #region Private members

        private void Read()
        {
            try
            {
                lFnLoadFileData();
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace.
                throw;
            }
        }

        private void lFnLoadFileData()
        {
            try
            {
                Microsoft.Win32.OpenFileDialog opnFileDlg = new Microsoft.Win32.OpenFileDialog();
                opnFileDlg.Filter = "CSV Files|*.csv";
                opnFileDlg.FilterIndex = 1;
                opnFileDlg.Multiselect = false;

                // The path stays empty when no name is taken from the dialog; File.Exists returns
                // false for an empty string, so nothing is read.
                string strPathFile = "";
                bool? bResult = opnFileDlg.ShowDialog();
                if ((bResult != null) || (bResult == true))
                {
                    strPathFile = opnFileDlg.FileName;
                }

                if (File.Exists(strPathFile))
                {
                    StreamReader sReader = new StreamReader(strPathFile);
                    lFnGenerateData(sReader);
                    sReader.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void lFnGenerateData(StreamReader aReader)
        {
            try
            {
                // True until the first non-blank line is consumed; that line becomes the header.
                bool bHeader = true;
                string[] vstrHeaders = null;
                List<PersonalInfo> vLiPersonalInfo = new List<PersonalInfo>();
                // Old columns are removed before reading, so a reload does not keep columns from
                // an earlier file.
                dtgGrid.Columns.Clear();
                while (aReader.Peek() > 0)
                {
                    string strLine = aReader.ReadLine();
                    if (strLine == null)
                    {
                        break;
                    }
                    // Blank and whitespace-only lines are skipped everywhere, including before the
                    // header.
                    if (strLine.Trim() == "")
                    {
                        continue;
                    }
                    string[] vstrlines = null;
                    // Plain split with no quote handling: "a;\"b;c\"" yields three fields.
                    vstrlines = strLine.Split(';');
                    if (vstrlines == null)
                    {
                        continue;
                    }
                    if (bHeader)
                    {
                        vstrHeaders = vstrlines;
                        foreach (string colname in vstrlines)
                        {
                            DataGridTextColumn titleColumn = new DataGridTextColumn();
                            titleColumn.Header = colname;
                            titleColumn.Binding = new System.Windows.Data.Binding(colname);
                        }
                        bHeader = false;
                        continue;
                    }
                    if (vstrHeaders == null)
                    {
                        continue;
                    }
                    // A data line with fewer than six fields is skipped.
                    if (vstrlines.Length < 6)
                    {
                        continue;
                    }
                    // Fields map by position and any fields past the sixth are ignored:
                    // "7;t;u1;open;on;hall" sets cfg_reload_count to "7" and location_name to
                    // "hall".
                    PersonalInfo vPersonalInfo = new PersonalInfo();
                    vPersonalInfo.cfg_reload_count = vstrlines[0];
                    vPersonalInfo.datetime = vstrlines[1];
                    vPersonalInfo.unique_id = vstrlines[2];
                    vPersonalInfo.@event = vstrlines[3];
                    vPersonalInfo.new_state = vstrlines[4];
                    vPersonalInfo.location_name = vstrlines[5];
                    vLiPersonalInfo.Add(vPersonalInfo);
                }
                aReader.Close();
                // The whole list is assigned once after reading, so the grid shows nothing from a
                // file until every line has been parsed.
                dtgGrid.ItemsSource = vLiPersonalInfo;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }

    /// <summary>
    /// Holds one CSV data row as raw strings with no parsing; datetime stays text.
    /// </summary>
    class PersonalInfo
    {
        public string cfg_reload_count { get; set; }
        public string datetime { get; set; }
        public string unique_id { get; set; }
        public string @event { get; set; }
        public string new_state { get; set; }
        public string display_name { get; set; }
        public string location_name { get; set; }
    }
}
