/*
 * Keeps one integer range parameter in two-way sync with a combo value, a spin value, a spin label
 * and a spin-enabled flag. The parameter value encodes the action: -1 and 0 are themselves, 30001
 * and 30002 are fixed choices, and any other number is a step value shown in the spin.
 * UpdateComboAndSpin carries parameter changes to the UI under the _isParameterUpdateByParameter
 * guard, so the property setters do not write back. ComboOrSpinChanged carries UI edits to the
 * parameter and raises _updateValueParameterByComboOrSpin, so the CurrentValue notification that
 * comes back is skipped once. ReleaseParameter must be called to unsubscribe from the parameter's
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    /// <summary>
    /// View-side adapter for one parameter; it subscribes in its constructor and holds that
    /// subscription until ReleaseParameter is called.
    /// </summary>
    public class DimmerEnergySaveActionValue : INotifyPropertyChanged
    {
        #region  Fields
        /// <summary>
        /// Builds the spin label text when the Step action is active.
        /// </summary>
        private readonly FnLight005SignalStateLabelGenerator _lblGenerator;
        #endregion
        #region Fields
        private int _comboCurrentValue;
    private IParameterRangeValued<int> _currentParameter;
    /// <summary>
    /// True only while UpdateComboAndSpin runs, so setter calls made from a parameter change are
    /// not written back to the parameter.
    /// </summary>
    private bool _isParameterUpdateByParameter;
    private bool _isSpinEnabled;
    private int _spinCurrentValue;
    private string _spinValueLabel;
    #endregion
        #region Constructors
        /// <summary>
        /// The parameter must not be null because it is dereferenced at once. The initial sync runs
        /// before the subscription, so the constructor never writes to the parameter.
        /// </summary>
        public DimmerEnergySaveActionValue(IParameterRangeValued<int> parameterToBind)
    {
      this._currentParameter = parameterToBind;
      this._lblGenerator = new FnLight005SignalStateLabelGenerator();
      this.UpdateComboAndSpin(this._currentParameter.CurrentValue);
            
      this._currentParameter.PropertyChanged += this._currentParameter_PropertyChanged;
    }
        #endregion

        #region Properties
        public IParameterRangeValued<int> CurrentParameter
    {
      get
      {
        return this._currentParameter;
      }
    }

    public int ComboCurrentValue
    {
      get
      {
        return this._comboCurrentValue;
      }
      set
      {
        if (this._comboCurrentValue != value)
        {
          this._comboCurrentValue = value;
          this.OnPropertyChanged("ComboCurrentValue");
          // IsSpinEnabled is announced here because changing the combo can change whether the spin
          // applies, even though this setter does not change that field.
          this.OnPropertyChanged("IsSpinEnabled");
                    
          // Only user edits reach the parameter; values pushed in by UpdateComboAndSpin stop here.
          if (!this._isParameterUpdateByParameter)
          {
            this.ComboOrSpinChanged();
          }
        }
      }
    }

    public int SpinCurrentValue
    {
      get
      {
        return this._spinCurrentValue;
      }
      set
      {
        if (this._spinCurrentValue != value)
        {
          this._spinCurrentValue = value;
          this.OnPropertyChanged("SpinCurrentValue");
          this.OnPropertyChanged("SpinValueLabel");

          // Same guard as for the combo, so a spin value copied from the parameter is not echoed
          // back.
          if (!this._isParameterUpdateByParameter)
          {
            this.ComboOrSpinChanged();
          }
        }
      }
    }

    public Boolean IsSpinEnabled
    {
      get
      {
        return this._isSpinEnabled;
      }
      set
      {
        if (this._isSpinEnabled != value)
        {
          this._isSpinEnabled = value;
          this.OnPropertyChanged("IsSpinEnabled");
        }
      }
    }

    public string SpinValueLabel
    {
      get
      {
        return this._spinValueLabel;
      }
      set
      {
        if (this._spinValueLabel != value)
        {
          this._spinValueLabel = value;
          this.OnPropertyChanged("SpinValueLabel");
        }
      }
    }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region  Methods
        /// <summary>
        /// Unsubscribes and drops the reference, after which parameter changes no longer reach this
        /// instance. CurrentParameter returns null from then on.
        /// </summary>
        public void ReleaseParameter()
    {
      if (this._currentParameter != null)
      {
                this._currentParameter.PropertyChanged -= this._currentParameter_PropertyChanged;
      }
      this._currentParameter = null;      
    }
        #endregion
        #region Methods
        /// <summary>
        /// Set just before ComboOrSpinChanged writes the parameter, so the CurrentValue
        /// notification caused by that write is ignored once and the combo and spin are not reset.
        /// </summary>
        private Boolean _updateValueParameterByComboOrSpin =false;
    private void _currentParameter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A notification from a LiveSignalInfo always clears the pending-echo flag, so live signal
      // updates are never skipped as echoes.
      if (sender is LiveSignalInfo)
      {
        this._updateValueParameterByComboOrSpin = false;
      }

      if(e.PropertyName == "CurrentValue")
      {
        if (this._updateValueParameterByComboOrSpin)
        {
          this._updateValueParameterByComboOrSpin = false;
          return;
        }
        
        // A parameter sender supplies its own value. A LiveSignalInfo_PirLuxFunction sender makes
        // this instance re-read the bound parameter instead.
        if (sender is IParameterRangeValued<Int32>)
        {
          var parameterSender = sender as IParameterRangeValued<Int32>;
          UpdateComboAndSpin(parameterSender.CurrentValue);
        }
        else if (sender is LiveSignalInfo_PirLuxFunction)
        {
          UpdateComboAndSpin(this._currentParameter.CurrentValue);
        }
      }      
    }

    /// <summary>
    /// Maps the combo to a parameter value. ExternalFunction gives -1, No gives 0, Min gives 30001
    /// and Max gives 30002, each with the spin disabled and its label cleared. Step writes the spin
    /// value and labels it.
    /// </summary>
    public void ComboOrSpinChanged()
    {
      this._updateValueParameterByComboOrSpin = true;
      EnergySaveTimerDimmerActions saveInCache = (EnergySaveTimerDimmerActions)this.ComboCurrentValue;
      if (saveInCache == EnergySaveTimerDimmerActions.ExternalFunction)
      {
        this.CurrentParameter.CurrentValue = -1;
        this.SpinValueLabel = string.Empty;
        this.IsSpinEnabled = false;
      }
      else if (saveInCache == EnergySaveTimerDimmerActions.No)
      {
        this.CurrentParameter.CurrentValue = 0;
        this.SpinValueLabel = string.Empty;
        this.IsSpinEnabled = false;
      }
      else if (saveInCache == EnergySaveTimerDimmerActions.Min)
      {
        this.CurrentParameter.CurrentValue = 30001;
        this.SpinValueLabel = string.Empty;
        this.IsSpinEnabled = false;
      }
      else if (saveInCache == EnergySaveTimerDimmerActions.Max)
      {
        this.CurrentParameter.CurrentValue = 30002;
        this.SpinValueLabel = string.Empty;
        this.IsSpinEnabled = false;
      }
      else if (saveInCache == EnergySaveTimerDimmerActions.Step)
      {
        // The spin is enabled first so the UI can edit it while the step value is written and
        // labelled.
        this.IsSpinEnabled = true;
        this.CurrentParameter.CurrentValue = this.SpinCurrentValue;
        this.SpinValueLabel = this._lblGenerator.GetEventLabel(this.SpinCurrentValue);
      }
    }

    /// <summary>
    /// Maps the parameter back to combo values -1, 0, 1, 2 or 4. For example, 30002 gives combo 2
    /// with the spin disabled, and 150 gives combo 4 with the spin enabled and set to 150. In the
    /// fixed cases the last spin value is kept.
    /// </summary>
    private void UpdateComboAndSpin(Int32 valueToApply)
    {
      this._isParameterUpdateByParameter = true;
      if (valueToApply == -1)
      {
        this.ComboCurrentValue = -1;
        this.IsSpinEnabled = false;
      }
      else if (valueToApply == 0)
      {
        this.ComboCurrentValue = 0;
        this.IsSpinEnabled = false;
      }
      else if (valueToApply == 30001)
      {
        this.ComboCurrentValue = 1;
        this.IsSpinEnabled = false;
      }
      else if (valueToApply == 30002)
      {
        this.ComboCurrentValue = 2;
        this.IsSpinEnabled = false;
      }
      else
      {
        this.ComboCurrentValue = 4;
        this.IsSpinEnabled = true;
        this.SpinCurrentValue = valueToApply;
      }
      // Clearing the guard restores write-back for later user edits.
      this._isParameterUpdateByParameter = false;
    }

    internal virtual void OnPropertyChanged(string propertyName)
    {
      // The handler is copied to a local first, so an unsubscribe between the null check and the
      // call cannot leave a null delegate to invoke.
      PropertyChangedEventHandler eh = this.PropertyChanged;
      if (eh != null)
      {
        eh(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion
    }
}
