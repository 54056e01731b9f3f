/*
 * Abstract base for an element that owns signals, grouped by direction, together with its options
 * and live commands. Both constructors run Init, which sets the part number first and its display
 * text second, then creates empty collections and marks the provider active. Renaming the provider
 * marks the name of each of its signals as dirty, and disposing it disposes each signal and each
 * live command and empties the signal table. Subclasses supply Copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Core
{
  /// <summary>
  /// The provide of the Signal. 
  /// <para>Provider is above all a set of signals. It is the list of actuators or sensors to use for the executions.</para>
  /// </summary>
  public abstract class SignalProvider : AbstractElement, ISignalProvider
  {

    /// <summary>
    /// Creates the element with a new identifier, optionally from the given generator.
    /// </summary>
    protected SignalProvider(string partNumber, ElementFamilies family, bool useSecondaryId = false,
      IUniqueIdentifierHelper uniqueIdGenerator = null, string partNumberDisplay = "")
      : base(family, useSecondaryId, uniqueIdGenerator)
    {
      Init(partNumber, partNumberDisplay);
    }

    /// <summary>
    /// Rebuilds the element with an identifier that was stored before.
    /// </summary>
    internal SignalProvider(string partNumber, ElementFamilies family, int restoredId, string partNumberDisplay = "")
      : base(family, restoredId)
    {
      Init(partNumber, partNumberDisplay);
    }

    #region Methods

    public abstract ISignalProvider Copy(bool isCopyFromFunction);

    #endregion

    #region Public Properties

    private ILocation _currentLocation;
    private bool _isActive;
    private int _ordinal;
    private string _partNumber;
    private string _partNumberDisplay;

    public int CurrentLocationId
    {
      // Reads through CurrentLocation, so this throws when no location is set, which is also the
      // case after disposal.
      get { return CurrentLocation.UId; }
    }

    public bool IsActive
    {
      get { return _isActive; }
      set
      {
        if (_isActive == value)
        {
          return;
        }
        _isActive = value;
        OnPropertyChanged("IsActive");
      }
    }

    public IDictionary<Commands, LiveCommand> AvailableLiveCommands { get; private set; }

    public string PartNumber
    {
      get { return _partNumber; }
      private set
      {
        if (_partNumber == value)
        {
          return;
        }
        _partNumber = value;
        OnPropertyChanged("PartNumber");
      }
    }

    public string PartNumberDisplay
    {
      get { return _partNumberDisplay; }
      private set
      {
        if (_partNumberDisplay == value) return;
        // Whatever this line stores is replaced by the branch below. An empty value, or one equal
        // to the part number, shows the part number in user form; any other value is shown in its
        // own user form. For example, with part number "P1" and an empty display, the display
        // shows "P1".ToUserString().
        _partNumberDisplay = string.Equals(value, _partNumber) ? value.ToUserString() : value;
        if (string.IsNullOrEmpty(value) || string.Equals(value, _partNumber))
        {
          _partNumberDisplay = _partNumber.ToUserString();
        }
        else
        {
          _partNumberDisplay = value.ToUserString();
        }
        OnPropertyChanged("PartNumberDisplay");
      }
    }

    public IDictionary<SignalDirections, IList<ISignal>> ProvidedSignals { get; private set; }

    public virtual ILocation CurrentLocation
    {
      get { return _currentLocation; }
      set
      {
        if (_currentLocation == value)
          return;

        _currentLocation = value;
        OnPropertyChanged("CurrentLocation");
      }
    }


    public int Ordinal
    {
      get { return _ordinal; }
      set
      {
        if (_ordinal == value)
        {
          return;
        }
        _ordinal = value;
        OnPropertyChanged("Ordinal");
      }
    }

    public DescriptiveInformations Informations
    {
      // Looks up the description in DescInfoHelper, keyed by the part number converted to a string
      // by Namer.
      get { return DescInfoHelper[Namer.GetPartNumberAsString(PartNumber)]; }
    }

    #endregion

    #region Private Methods

    private void Init(string partNumber, string partNumberDisplay)
    {
      // The part number must be set before the display text, since the PartNumberDisplay setter
      // reads _partNumber.
      PartNumber = partNumber;
      PartNumberDisplay = partNumberDisplay;
      AvailableOptions = new List<OptionBase>();
      AvailableLiveCommands = new Dictionary<Commands, LiveCommand>();

      // Adding all four directions up front lets other code index ProvidedSignals by any of them
      // without checking for a missing key first.
      ProvidedSignals =
        new Dictionary<SignalDirections, IList<ISignal>>
      {
        {SignalDirections.Input, new List<ISignal>()},
        {SignalDirections.Output, new List<ISignal>()},
        {SignalDirections.State, new List<ISignal>()},
        {SignalDirections.Diagnostic, new List<ISignal>()}
      };

      // Runs through the setter, so it raises the IsActive notification on creation.
      IsActive = true;
    }

    #endregion


    protected override void OnSetName()
    {
      // Each provided signal must be a Signal, or the cast throws; marking the name dirty lets the
      // name be built again under the new provider name.
      foreach (var signalName in ProvidedSignals.Keys.SelectMany(key => ProvidedSignals[key]))
      {
        ((Signal)signalName).NameDetails.IsNameDirty = true;
      }
    }

    #region Options

    public IList<OptionBase> AvailableOptions { get; private set; }

    #endregion

    protected override void OnDispose()
    {
      CurrentLocation = null;

      // ToList copies each direction's list, so changes to the lists while a signal is being
      // disposed do not break this loop.
      foreach (var signal in ProvidedSignals.Keys.SelectMany(direction => ProvidedSignals[direction].ToList()))
      {
        signal.Dispose();
      }

      // Emptied after disposal, so the provider no longer refers to the disposed signals.
      ProvidedSignals.Clear();

      foreach (var liveCommand in AvailableLiveCommands.Values)
      {
        liveCommand.Dispose();
      }
    }

  }
}
