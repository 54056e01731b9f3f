/*
 * Wizard page where the user picks a measure unit and edits a counter's default, minimum, maximum
 * and feedback-threshold values, keeping those values inside their allowed ranges. On show it
 * binds the controls to the counter options, copies the option ranges into the spin editors and
 * fills the unit combo. On hide it unbinds the controls and pushes the chosen unit to the
 * function's signals. UpdateFxMeasureUnit is the shared clamping routine. It runs after the combo
 * is filled, on a unit change when no signal is consumed, on spin edits, and on hide. When the
 * function's outputs consume a signal, the range comes from the first consumed signal's workmode;
 * otherwise it comes from the selected measure unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Options;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.LiveCommands;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.AddFunction.Counter001
{
  /// <summary>
  /// Logica di interazione per Step_CounterOptions.xaml
  /// </summary>
  public partial class Step_CounterOptions : WizardStepPage
  {
    /// <summary>
    /// The options object passed in is bound to the page's controls and also registered with the
    /// base page through AddFunctionItem, so the page's edits land in that same instance.
    /// </summary>
    public Step_CounterOptions( FunctionItemCounterOption fiCounterOptions, BaseKey header )
      : base()
    {
      InitializeComponent();
      UIStepName = header;

      FICounterOptions = fiCounterOptions;
      AddFunctionItem( FICounterOptions );
    }
    //---------------------------------------------
    private FunctionItemCounterOption FICounterOptions { get; set; }

    //---------------------------------------------
    protected override void OnLocalizePage()
    {
    }
    //---------------------------------------------
    public override void OnBeforeAdvancedHide()
    {
      // Runs before the page's advanced view is hidden and resets the counter options through
      // their own Reset.
      FICounterOptions.Reset();
    }
    //---------------------------------------------
    private bool _isUpdating = false;
    protected override void OnBeforeShow()
    {
      // The unit label text is set here each time the page is shown, because OnLocalizePage does
      // nothing.
      lblMeasureUnitType.Content = UILabels.UnitOfMeasure.Localize();

      // The header binds to the wizard view model, while the content grid and the rollover radio
      // bind to the counter options.
      uwpHeader.DataContext = IWizardViewModel;
      grdContent.DataContext = FICounterOptions;

      // The spin editor limits are copied from the option ranges as they stand now. Later they are
      // refreshed only in the no-consumed-signal branch of UpdateFxMeasureUnit.
      spinDefaultValue.MinValue = (decimal)FICounterOptions.DefaultValue.MinValue;
      spinDefaultValue.MaxValue = (decimal)FICounterOptions.DefaultValue.MaxValue;

      spinMaxValue.MinValue = (decimal)FICounterOptions.MaxValue.MinValue;
      spinMaxValue.MaxValue = (decimal)FICounterOptions.MaxValue.MaxValue;

      spinMinValue.MinValue = (decimal)FICounterOptions.MinValue.MinValue;
      spinMinValue.MaxValue = (decimal)FICounterOptions.MinValue.MaxValue;

      // isEditable stays false. So when the outputs consume at least one signal, the unit, minimum
      // and maximum controls are disabled, because the signal dictates them. With no consumed
      // signal they are enabled.
      Boolean isEditable = false;
      if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0 )
      {
        lblMeasureUnitType.IsEnabled = cmbMeasureUnitType.IsEnabled = 
        lblMinValue.IsEnabled = spinMinValue.IsEnabled = 
        lblMaxValue.IsEnabled = spinMaxValue.IsEnabled = isEditable;
      }
      else
      {
        lblMeasureUnitType.IsEnabled = cmbMeasureUnitType.IsEnabled =
        lblMinValue.IsEnabled = spinMinValue.IsEnabled =
        lblMaxValue.IsEnabled = spinMaxValue.IsEnabled = !isEditable;
      }

      rbIsRolloverEnabled.DataContext = FICounterOptions;

      // Filling the combo ends with UpdateFxMeasureUnit, so the values are clamped every time the
      // page is shown.
      UpdateMeasureUnits();
    }
    //---------------------------------------------
    protected override void OnBeforeHide()
    {
      // The data contexts are cleared first, so the hidden page's controls no longer write into
      // the options while the unit is pushed and the values are re-clamped.
      rbIsRolloverEnabled.DataContext = null;
      grdContent.DataContext = null;
      uwpHeader.DataContext = null;

      // The selected unit is copied to the function's fx signals before the last clamping pass.
      WizardViewModel.CurrentFunction.UpdateMeasureUnitForFxSignals( FICounterOptions.MeasureUnitType );
      
      // Update the fx measure unit.
      UpdateFxMeasureUnit();
    }

    /// <summary>
    /// Builds a map from every MeasureUnits value except None to its localized text. The combo
    /// selects by Key and displays Value, so SelectedValue is a MeasureUnits value.
    /// </summary>
    private void UpdateMeasureUnits( )
    {
      // Creo il dizionario con le coppie unità di misura e valore di visualizzazione.
      var Measurements = Enum.GetValues( typeof( MeasureUnits ) ).Cast<MeasureUnits>( )
        .Where( elemento => elemento != MeasureUnits.None )
        .ToDictionary( elemento => elemento, elemento => elemento.Localize( ) );

      // Setto i parametri per recuperare e visualizzare i dati
      cmbMeasureUnitType.SelectedValuePath = "Key";
      cmbMeasureUnitType.DisplayMemberPath = "Value";

      // Inserisco i valori
      cmbMeasureUnitType.ItemsSource = Measurements;
      // With a consumed signal, the unit follows the first consumed signal's workmode. Analogue
      // inputs and pulse inputs take that signal's unit at index 0. Real analogue and real digital
      // outputs take Integer. Any other workmode sets no selection here. With no consumed signal,
      // the unit already stored in the options is selected.
      if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0 )
      {
        if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue
          || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue_Pulse
          || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals()[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue_Pulse
          )
        {
          cmbMeasureUnitType.SelectedValue = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetMeasureUnit( 0 );
        }
        else if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.Out_Real_Analogue
          || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.Out_Real_Digital )
        {
          cmbMeasureUnitType.SelectedValue = MeasureUnits.Integer;
        }
      }
      else
      {
        if ( FICounterOptions != null )
        {
          cmbMeasureUnitType.SelectedValue = FICounterOptions.MeasureUnitType;
        }
      }
      // Clamps the ranges against the unit or signal just selected.
      UpdateFxMeasureUnit( );
    }

    private void cmbMeasureUnitType_SelectionChanged( object sender, SelectionChangedEventArgs e )
    {
      // _isUpdating is raised while the chosen unit is written into the options, so a
      // SelectionChanged raised during that write skips the write. The flag is cleared on every
      // path out of the check.
      if ( cmbMeasureUnitType.SelectedItem != null && _isUpdating == false)
      {
        if ( FICounterOptions != null )
        {
          _isUpdating = true;
          // SelectedItem is a boxed KeyValuePair from the dictionary, so the cast to a nullable
          // pair recovers the MeasureUnits key.
          var localizedUnit = (KeyValuePair<MeasureUnits, string>?)cmbMeasureUnitType.SelectedItem;
          if ( FICounterOptions != null && localizedUnit != null )
          {
            FICounterOptions.MeasureUnitType = localizedUnit.Value.Key;
          }
        }
      }

      _isUpdating = false;

      // With a consumed signal, the range depends on the signal and not on the unit, so no
      // re-clamp is needed after a unit change.
      if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() == 0 )
      {
        UpdateFxMeasureUnit();
      }
    }

    /// <summary>
    /// Clamps the counter's default, minimum, maximum and feedback threshold, plus the force-value
    /// live command parameter, into a range. It then makes that range their new limits. The signal
    /// branch works on CurrentFunction.OptionsCounter. The no-signal branch works on
    /// FICounterOptions and also refreshes the spin editors.
    /// </summary>
    private void UpdateFxMeasureUnit()
    {
      if ( FICounterOptions != null )
      {
        if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignalsCount() > 0 )
        {
          // The range starts at 0..10 and stays there when the first consumed signal's workmode
          // matches none of the cases below. Example: an In_Real_Analogue signal with a user
          // maximum of 50 and no user minimum gives 0..50.
          double maxValue = 10;
          double minValue = 0;
          if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue )
          {
            if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Max_value_by_User != null )
            {
              maxValue = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Max_value_by_User.Value;
            }
            if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Min_value_by_User != null )
            {
              minValue = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Min_value_by_User.Value;
            }
          }
          else if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.Out_Real_Analogue
            || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.Out_Real_Digital )
          {
            // Real analogue and real digital outputs use a fixed 0..100 range.
            maxValue = 100;
            minValue = 0;
          }
          else if ( WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue_Pulse 
            || WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].CurrentWorkmode( ) == SignalModalities.In_Real_Analogue_Pulse )
          {
            // Pulse inputs take the signal's own analogue minimum and maximum instead of the
            // user-set ones.
            maxValue = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Max_Value;
            minValue = WizardViewModel.CurrentFunction.Outputs.ConsumedSignals( )[ 0 ].GetConsumedSignalsAnalogueInfo( ).Min_Value;
          }
          // Each value is clamped into [minValue, maxValue] before its limits are replaced.
          // Example: with a range of 0..100 and a default of 150, the default becomes 100.
          if ( WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue > maxValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue = maxValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue < minValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.CurrentValue = minValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue > maxValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = maxValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue < minValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = minValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue > maxValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = maxValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue < minValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = minValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue > maxValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue = maxValue;
          }
          if ( WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue < minValue )
          {
            WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.CurrentValue = minValue;
          }

          WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.MaxValue = maxValue;
          WizardViewModel.CurrentFunction.OptionsCounter.MinValue.MaxValue = maxValue;
          WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.MaxValue = maxValue;
          WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.MaxValue = maxValue;
          WizardViewModel.CurrentFunction.OptionsCounter.DefaultValue.MinValue = minValue;
          WizardViewModel.CurrentFunction.OptionsCounter.MinValue.MinValue = minValue;
          WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.MinValue = minValue;
          WizardViewModel.CurrentFunction.OptionsCounter.FeedbackThreshold.MinValue = minValue;
          // After clamping, the Max and Min current values are overwritten with the range ends. So
          // in this branch the counter always spans the full signal range, whatever was entered.
          WizardViewModel.CurrentFunction.OptionsCounter.MaxValue.CurrentValue = maxValue;
          WizardViewModel.CurrentFunction.OptionsCounter.MinValue.CurrentValue = minValue;
          // The state options receive the same range as the counter values.
          WizardViewModel.CurrentFunction.UpdateStateOptionsMinRange( minValue );
          WizardViewModel.CurrentFunction.UpdateStateOptionsMaxRange( maxValue );
          // The force-counter-value command's parameter is clamped the same way, but only when
          // that command exists and its parameter is a double range option. Each current value is
          // clamped before its limit is set.
          if ( WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey( Commands.ForceCounterValue ) )
          {
            var liveForceCommand = WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[ Commands.ForceCounterValue ] as LiveCommandCounter;
            if ( liveForceCommand != null && liveForceCommand.InvolvedParameter is OptionRangeValued<double> )
            {
              var opt = liveForceCommand.InvolvedParameter as OptionRangeValued<double>;

              if ( opt.CurrentValue > maxValue )
              {
                opt.CurrentValue = maxValue;
              }
              opt.MaxValue = maxValue;

              if ( opt.CurrentValue < minValue )
              {
                opt.CurrentValue = minValue;
              }
              opt.MinValue = minValue;
            }
          }
        }
        else
        {
          // With no consumed signal, the unit alone sets the outer range through
          // MeasureUnitConversionHelper.
          double maxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit( FICounterOptions.MeasureUnitType, false );
          double minValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit( FICounterOptions.MeasureUnitType, false );
          // Aggiustiamo il valore in caso sia leggermente diverso dal valore Max.
          if ( FICounterOptions.DefaultValue.CurrentValue > FICounterOptions.MaxValue.CurrentValue )
          {
            FICounterOptions.DefaultValue.CurrentValue = FICounterOptions.MaxValue.CurrentValue;
          }
          if ( FICounterOptions.DefaultValue.CurrentValue < FICounterOptions.MinValue.CurrentValue )
          {
            FICounterOptions.DefaultValue.CurrentValue = FICounterOptions.MinValue.CurrentValue;
          }
          if ( FICounterOptions.MinValue.CurrentValue > maxValue )
          {
            FICounterOptions.MinValue.CurrentValue = maxValue;
          }
          if ( FICounterOptions.MinValue.CurrentValue < minValue )
          {
            FICounterOptions.MinValue.CurrentValue = minValue;
          }
          if ( FICounterOptions.MaxValue.CurrentValue > maxValue )
          {
            FICounterOptions.MaxValue.CurrentValue = maxValue;
          }
          if ( FICounterOptions.FeedbackThreshold.CurrentValue > FICounterOptions.MaxValue.CurrentValue )
          {
            FICounterOptions.FeedbackThreshold.CurrentValue = FICounterOptions.MaxValue.CurrentValue;
          }
          if ( FICounterOptions.FeedbackThreshold.CurrentValue < FICounterOptions.MinValue.CurrentValue )
          {
            FICounterOptions.FeedbackThreshold.CurrentValue = FICounterOptions.MinValue.CurrentValue;
          }
          // The default and the threshold get the current Min..Max window as their limits. Min and
          // Max get the unit's full range.
          FICounterOptions.DefaultValue.MaxValue = FICounterOptions.MaxValue.CurrentValue;
          FICounterOptions.MinValue.MaxValue = maxValue;
          FICounterOptions.MaxValue.MaxValue = maxValue;
          FICounterOptions.FeedbackThreshold.MaxValue = FICounterOptions.MaxValue.CurrentValue;
          FICounterOptions.DefaultValue.MinValue = FICounterOptions.MinValue.CurrentValue;
          FICounterOptions.MinValue.MinValue = minValue;
          FICounterOptions.MaxValue.MinValue = minValue;
          FICounterOptions.FeedbackThreshold.MinValue = FICounterOptions.MinValue.CurrentValue;
          WizardViewModel.CurrentFunction.UpdateStateOptionsMinRange( minValue );
          WizardViewModel.CurrentFunction.UpdateStateOptionsMaxRange( maxValue );
          // The force command's parameter is held inside the user's current Min..Max window, not
          // the unit's full range.
          if ( WizardViewModel.RawFunction.AvailableLiveCommands.ContainsKey( Commands.ForceCounterValue ) )
          {
            var liveForceCommand = WizardViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[ Commands.ForceCounterValue ] as LiveCommandCounter;
            if ( liveForceCommand != null && liveForceCommand.InvolvedParameter is OptionRangeValued<double> )
            {
              var opt = liveForceCommand.InvolvedParameter as OptionRangeValued<double>;

              if ( opt.CurrentValue > FICounterOptions.MaxValue.CurrentValue )
              {
                opt.CurrentValue = FICounterOptions.MaxValue.CurrentValue;
              }
              opt.MaxValue = FICounterOptions.MaxValue.CurrentValue;

              if ( opt.CurrentValue < FICounterOptions.MinValue.CurrentValue )
              {
                opt.CurrentValue = FICounterOptions.MinValue.CurrentValue;
              }
              opt.MinValue = FICounterOptions.MinValue.CurrentValue;
            }
          }
          // aggiona il valore minimo e il valore massimo.
          // Aggiustiamo i valori in caso siano leggermente superiori all range dispositivo
          spinDefaultValue.MinValue = (decimal)FICounterOptions.DefaultValue.MinValue;
          spinDefaultValue.MaxValue = (decimal)FICounterOptions.DefaultValue.MaxValue;

          spinMaxValue.MinValue = (decimal)FICounterOptions.MaxValue.MinValue;
          spinMaxValue.MaxValue = (decimal)FICounterOptions.MaxValue.MaxValue;

          spinMinValue.MinValue = (decimal)FICounterOptions.MinValue.MinValue;
          spinMinValue.MaxValue = (decimal)FICounterOptions.MinValue.MaxValue;
        }
      }
    }

    /// <summary>
    /// Casts the base page's view model. A view model of any other type makes this getter throw
    /// InvalidCastException.
    /// </summary>
    private FnViewModel WizardViewModel
    {
      get { return (FnViewModel)IWizardViewModel; }
    }
    /// <summary>
    /// Any spin editor wired to this handler reruns the full clamping on each value change, so
    /// dependent limits and the spin ranges follow at once.
    /// </summary>
    private void spinMaxMinValue_EditValueChanged( object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e )
    {
      UpdateFxMeasureUnit();
    }
  }
}
