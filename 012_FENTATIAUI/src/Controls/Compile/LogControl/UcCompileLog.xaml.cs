/*
 * Shows the compile log grid to the user. The grid is filtered once, at construction, to hide
 * entries older than the control. The ViewModel property reads the DataContext. A left click on a
 * text block whose text equals the localized duplicate-id compile message opens a fixed PDF
 * document.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static FENTATIA.Localization.Keys.Configuration;

namespace FENTATIA.UI.Controls.Compile.LogControl
{
    /// <summary>
    /// Logica di interazione per UcCompileLog.xaml
    /// </summary>
    public partial class UcCompileLog : UserControl
    {
        public UcCompileLog()
        {
            InitializeComponent();
            // Keeps only rows whose TickForCurrentDate is at or after the moment this control was
            // built. Log entries recorded before the window opened stay hidden.
            logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }

        public UcCompileLogViewModel ViewModel
        {
            get
            {
                // Returns null when no DataContext is set or when it holds another type.
                return DataContext as UcCompileLogViewModel;
            }
        }

        private void tbContent_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a press that includes the left button is handled; other buttons fall through
            // with nothing done.
            if ((e.LeftButton == MouseButtonState.Pressed) && (sender != null))
            {
                TextBlock tb = sender as TextBlock;

                if (tb!=null)
                {
                    // Both sides are converted to strings and compared exactly. A change in the
                    // localized text or in the text block's wording stops the link from opening.
                    if (tb.Text.ToString() == Actions.CompileDuplicateId.Localize().ToString())
                    {
                        // Process.Start hands the address to the shell's default handler, normally
                        // a browser.
                        Process.Start("https://docs.example/images/PIM/OTHERSTUFF/UWP3.0_TOOL_SW_DOWNLOAD.pdf");
                    }
                }                
            }
        }
    }
}
