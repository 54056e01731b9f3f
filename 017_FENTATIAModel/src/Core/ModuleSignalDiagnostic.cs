/*
 * Module signal that carries diagnostic data: a scheduler priority, an optional DiagnosticInfo, a
 * current value and an error flag. Three constructors chain, each adding one argument, and the
 * family becomes Signal__Module__Diagnostic. CurrentValue and HasErrors raise a change
 * notification only when their value actually changes.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
  internal class ModuleSignalDiagnostic : ModuleSignal, ISignalDiagnosable
  {

    #region  Ctor

    /// <summary>
    /// No constructor sets DiagnosticFamily, so it keeps its default until a caller sets it through
    /// its public setter.
    /// </summary>
    public ModuleSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, int counter = 0, int counterByType = 0)
      : base(provider, direction, setupInfos, counter, counterByType)
    {
      Family = ElementFamilies.Signal__Module__Diagnostic;
    }

    public ModuleSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, SchedulerPriority priority, int counter = 0, int counterByType = 0)
      : this(provider, direction, setupInfos, counter, counterByType)
    {
      // Runs the first constructor, then stores the priority.
      Priority = priority;
    }

    public ModuleSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, SchedulerPriority priority,
      DiagnosticInfo diagnostic, int counter = 0, int counterByType = 0)
      : this(provider, direction, setupInfos, priority, counter, counterByType)
    {
      // Runs the priority constructor before storing the diagnostic.
      Diagnostic = diagnostic;
    }


    #endregion

    #region Messages

    public SchedulerPriority Priority { get; protected set; }

    #endregion


    private double _currentValue;
    private bool _hasErrors;


    public double CurrentValue
    {
      get { return _currentValue; }
      set
      {
        if (_currentValue == value) return;
        _currentValue = value;
        OnPropertyChanged("CurrentValue");
      }
    }

    public bool HasErrors
    {
      get { return _hasErrors; }
      // The setter is private, so only this class can change the flag.
      private set
      {
        if (_hasErrors == value) return;
        _hasErrors = value;
        OnPropertyChanged("HasErrors");
      }
    }

    public DiagnosticInfo Diagnostic { get; set; }
    public DiagnosticFamily DiagnosticFamily { get; set; }

  }
}
