/*
 * Function signal that carries diagnostic data: a diagnostic family, a scheduler priority, an
 * optional DiagnosticInfo, a current value and an error flag. The three constructors chain, each
 * adding one argument to the one before, and the family is overwritten with
 * Signal__Function__Diagnostic after the base constructor sets Signal__Function.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core
{
  internal class FunctionSignalDiagnostic : FunctionSignal, ISignalDiagnosable
  {
    #region  Ctor

    public FunctionSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, DiagnosticFamily diaFamily, int counter = 0,
      int counterByType = 0)
      : base(provider, direction, setupInfos, counter, counterByType)
    {
      DiagnosticFamily = diaFamily;
      Family = ElementFamilies.Signal__Function__Diagnostic;
    }

    /// <summary>
    /// Runs the first constructor, then stores the priority.
    /// </summary>
    public FunctionSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, DiagnosticFamily diaFamily, SchedulerPriority priority,
      int counter = 0, int counterByType = 0)
      : this(provider, direction, setupInfos, diaFamily, counter, counterByType)
    {
      Priority = priority;
    }

    /// <summary>
    /// Runs the priority constructor, so family, priority and diagnostic are all set.
    /// </summary>
    public FunctionSignalDiagnostic(ISignalProvider provider, SignalDirections direction,
      FactorySignal.SignalSetupInfo setupInfos, DiagnosticFamily diaFamily, SchedulerPriority priority,
      DiagnosticInfo diagnostic, int counter = 0, int counterByType = 0)
      : this(provider, direction, setupInfos, diaFamily, priority, counter, counterByType)
    {
      Diagnostic = diagnostic;
    }


    #endregion

    #region Messages

    private SchedulerPriority _priority;

    public SchedulerPriority Priority
    {
      get { return _priority; }
      protected set { _priority = value; }
    }

    #endregion



    private double _currentValue;
    /// <summary>
    /// Backing field for HasErrors.
    /// </summary>
    private bool _hasHerrors;


    public double CurrentValue
    {
      get { return _currentValue; }
      set
      {
        // Unlike HasErrors, a changed CurrentValue here raises no change notification.
        if (_currentValue != value)
        {
          _currentValue = value;
        }
      }
    }

    public bool HasErrors
    {
      get { return _hasHerrors; }
      set
      {
        if (_hasHerrors != value)
        {
          _hasHerrors = value;
          // Raised only when the flag flips, so repeated equal assignments stay silent.
          OnPropertyChanged("HasErrors");
        }
      }
    }


    public DiagnosticInfo Diagnostic { get; set; }
    public DiagnosticFamily DiagnosticFamily { get; set; }

  }
}
