/*
 * Fills a DALI diagnostic window with one row per signal, adding a ballast no-answer column. The
 * constructor builds the XAML, localizes the five column headers and calls SetupContent.
 * SetupContent derives one network-shorted flag from the module entries and then adds a row for
 * each entry whose key resolves to a signal.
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
    ///     Lógica de interacción para DaliDiagnosticWindowV4.xaml
    /// </summary>
    public partial class DaliDiagnosticWindowV4
    {
        public DaliDiagnosticWindowV4(int id, Dictionary<int, LiveDataOptionLegacyFunction> daliInfo)
        {
            this.InitializeComponent();
            this.LocalizeComponent();

            this.SetupContent(id, daliInfo);
        }

        private void SetupContent(int currId, Dictionary<int, LiveDataOptionLegacyFunction> daliInfo)
        {
            Installation installation = FENTATIA.Model.Installation.Installation.GetInstance();


            // Removes 64 children from index 1 onward, so the first child of the panel stays.
            stkMain.Children.RemoveRange(1, 64);
            var isDaliNetworkShorted = false;
            foreach (var info in daliInfo)
            {
                // The flag latches on the first module reporting a short. Module entries of false,
                // true, false yield true.
                if (installation[info.Key] is IModule && !isDaliNetworkShorted)
                {
                    isDaliNetworkShorted = info.Value.IsDaliNetworkShorted;
                }
            }

            foreach (var info in daliInfo)
            {
                if (installation[info.Key] is FENTATIA.Model.Interfaces.ISignal signal)
                {
                    // Each row shows the shared network flag together with its own lamp failure,
                    // ballast status and no-answer values. Entries that are neither signals nor
                    // modules add nothing.
                    TooltipDetailsDaliDiagnosticValuesV4 tooltipItem = new TooltipDetailsDaliDiagnosticValuesV4(signal.Name, info.Value.IsDaliLampFailure, isDaliNetworkShorted, info.Value.StatusOfBallastDali, info.Value.IsDaliBallastNoAnswer);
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
            this.lblCol4.Content = UILabels.DaliBallastNoAnswer.Localize();
        }
    }
}
