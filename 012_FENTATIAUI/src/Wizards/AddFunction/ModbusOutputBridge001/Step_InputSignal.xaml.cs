/*
 * Wizard step where the user picks the bridge function's input signal and a scaling multiplier.
 * The signal item is registered with the page and shown in the signals panel, while the multiplier
 * is read from and written back to the frame configurator options object. OnBeforeShow binds the
 * controls, and OnBeforeHide saves the chosen multiplier and unbinds them, so the options hold the
 * choice once the page is left. OnDispose clears the bindings for good.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Common;
using System.Linq.Expressions;
using Dispatcher.Library.Common;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusOutputBridge001
{
    /// <summary>
    /// Interaction logic for Step_InputSignal.xaml
    /// </summary>
    public partial class Step_InputSignal : WizardStepPage
    {
        public Step_InputSignal(FunctionItemSignal fiSignal, FunctionItemFrameConfiguratorOptions fiframeConfigurator, BaseKey header = null)
        {
            InitializeComponent();
            // Without a header key, the step name falls back to a key built from the literal text.
            this.UIStepName = header ?? new BaseStringKey("Input signal", null);

            AvailableMultipliers = new Dictionary<Double, Double>();
            this.FiSignal = fiSignal;
            FiframeConfigurator = fiframeConfigurator;
            this.AddFunctionItem(this.FiSignal);

            this.IsCollapsable = false;
            lblMultiplier.Content = UILabels.Multiplier.Localize();

            // The nine multipliers are powers of ten from 0.0001 to 10000, each with equal key and
            // value. Dictionary.Add throws on a repeated key, so every entry must stay distinct.
            AvailableMultipliers.Add(0.0001, 0.0001);
            AvailableMultipliers.Add(0.001, 0.001);
            AvailableMultipliers.Add(0.01, 0.01);
            AvailableMultipliers.Add(0.1, 0.1);
            AvailableMultipliers.Add(1, 1);
            AvailableMultipliers.Add(10, 10);
            AvailableMultipliers.Add(100, 100);
            AvailableMultipliers.Add(1000, 1000);
            AvailableMultipliers.Add(10000, 10000);
        }

        private FunctionItemSignal FiSignal { get; set; }

        private FunctionItemFrameConfiguratorOptions FiframeConfigurator { get; set; }


        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FiSignal;
            this.cbBoudrate.ItemsSource = AvailableMultipliers;
            // Preselects the stored multiplier, so a value saved earlier shows again when the user
            // comes back to this step.
            this.cbBoudrate.SelectedValue = this.FiframeConfigurator.Multiplier;
        }

        protected override void OnBeforeHide()
        {
            // With no selection, the stored multiplier is kept rather than overwritten. For
            // example, choosing 0.01 stores 0.01.
            if (this.cbBoudrate.SelectedValue != null)
                FiframeConfigurator.Multiplier = Convert.ToDouble(this.cbBoudrate.SelectedValue);
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
            this.cbBoudrate.DataContext = null;
            this.cbBoudrate.ItemsSource = null;
        }


        public override void OnBeforeAdvancedHide()
        {
            // Clears the chosen signal through the item's own Reset.
            this.FiSignal.Reset();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            //Just in case, force to reset
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
            this.cbBoudrate.DataContext = null;

            //Don't forget to clear binding
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpHeader);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.uwpSignals);
            System.Windows.Data.BindingOperations.ClearAllBindings(this.cbBoudrate);
            // Drops the page's reference to the signal item once its bindings are cleared.
            this.FiSignal = null;
        }

        public Dictionary<Double, Double> AvailableMultipliers { get; set; }
    }
}
