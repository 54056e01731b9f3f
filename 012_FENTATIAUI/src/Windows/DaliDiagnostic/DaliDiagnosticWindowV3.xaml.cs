/*
 * Fills a DALI diagnostic window with one row per signal. The constructor builds the XAML,
 * localizes the four column headers and then calls SetupContent. SetupContent reduces the module
 * entries in the dictionary to a single network-shorted flag and adds a row for each entry whose
 * key resolves to a signal.
 */
using System.Collections.Generic;
using System.Windows;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Controls.ToolTipDaliDiagnostic;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Windows.DaliDiagnostic
{
    /// <summary>
    ///     Lógica de interacción para DaliDiagnosticWindowV3.xaml
    /// </summary>
    public partial class DaliDiagnosticWindowV3
    {
        public DaliDiagnosticWindowV3(int id, Dictionary<int, LiveDataOptionLegacyFunction> daliInfo)
        {
            this.InitializeComponent();
            this.LocalizeComponent();

            this.SetupContent(id, daliInfo);
        }

        private void SetupContent(int currId, Dictionary<int, LiveDataOptionLegacyFunction> daliInfo)
        {
            Installation installation = Installation.GetInstance();


            // Removes 64 children starting at index 1, so the first child of the panel stays in
            // place.
            stkMain.Children.RemoveRange(1, 64);
            var isDaliNetworkShorted = false;
            foreach (var info in daliInfo)
            {
                // The first module entry that reports a short sets the flag, and later entries are
                // then ignored. For example, modules reporting false, true, false give true.
                if (installation[info.Key] is IModule && !isDaliNetworkShorted)
                {
                    isDaliNetworkShorted = info.Value.IsDaliNetworkShorted;
                }
            }

            // Entries whose key resolves to neither a module nor a signal are skipped, and rows
            // follow the dictionary's enumeration order.
            foreach (var info in daliInfo)
            {
                if (installation[info.Key] is ISignal signal)
                {
                    // Every row gets the shared network flag rather than a value of its own entry.
                    TooltipDetailsDaliDiagnosticValuesV3 tooltipItem = new TooltipDetailsDaliDiagnosticValuesV3(signal.Name, info.Value.IsDaliLampFailure, isDaliNetworkShorted, info.Value.StatusOfBallastDali);
                    stkMain.Children.Add(tooltipItem);
                }
            }
        }

        private void LocalizeComponent()
        {
            this.lblCol0.Content = UILabels.BallastNumber.Localize();
            this.lblCol1.Content = UILabels.DaliLampFailure.Localize();
            this.lblCol2.Content = UILabels.DaliNetworkShorted.Localize();
            this.lblCol3.Content = UILabels.DaliStatusOfBallast.Localize();
        }
    }
}
