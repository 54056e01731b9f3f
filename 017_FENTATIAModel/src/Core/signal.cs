using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Core.Requests;
using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Localization;
using FENTATIA.Common;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.Core
{
    /// <summary>
    /// Rappresenta il segnale.
    /// </summary>
    internal abstract class Signal : AbstractElement, ISignal
    {
        /// <summary>
        /// Indica quante volte il segnale è utilizzato.
        /// </summary>
        private int _usedTimes = -1;
        /// <summary>
        /// Rappresenta il set di opzioni correnti per il segnale.
        /// </summary>
		private OptionAnalogueSignal _analogInfo;
		private MeasureUnits _measureUnit;
        /// <summary>
        /// Oggetto opzione che permette di scegliere la modalità di funzionamento del segnale.
        /// </summary>
        private OptionExclusiveSelectionValued<SignalModalities> _availableModes;
        /// <summary>
        /// Provider al quale il segnale appartiene.
        /// </summary>
        private ISignalProvider _signalProvider;

        /// <summary>
        /// WorkModeChanged is a plain delegate property, not an event. Assigning it replaces every
        /// previous handler, and disposal sets it to null.
        /// </summary>
        public delegate void OnWorkModeChanged(Signal changedSigna);
        public OnWorkModeChanged WorkModeChanged { get; set; }
        #region public properties (root provider infos))

        /// <summary>
        /// Both ProviderId and CurrentLocationId require Provider, which is null after disposal.
        /// </summary>
        public int CurrentLocationId => Provider.CurrentLocation.UId;

        public int ProviderId => Provider.UId;

        /// <summary>
        /// Restituisce l'opzione rappresentata in formato tag 'options'
        /// </summary>
        public string FormattedCurrentWorkModeOptions => OnFormattedCurrentWorkModeOptions();

        /// <summary>
        /// Restituisce l'opzione rappresentata in formato tag 'options'
        /// </summary>
        public string FormattedAnalogInfo => AnalogInfo == null ? "" : AnalogInfo.GetAsTag();

        #endregion

        #region public functions

        public void SetOptionAs(ISignal signal)
        {
            // Only the selected index is copied, not the value. This relies on both signals
            // listing their modes in the same order. The mode used below is read from the source
            // signal.
            AvailableModes.SelectedIndex = signal.AvailableModes.SelectedIndex;
            SignalModalities currentSignalMode = signal.AvailableModes.SelectedValue;
            
            // If this signal has no options for the source mode, no option values are copied, but
            // the mode index above has already been applied.
            if (AvailableOptions.ContainsKey(currentSignalMode))
            {
                foreach (var myOption in AvailableOptions[currentSignalMode])
                {
                    // The source signal must also have options for this mode; otherwise the
                    // dictionary lookup throws.
                    foreach (var iOption in signal.AvailableOptions[currentSignalMode])
                    {
                        // Options are paired by OptionFamily. Each destination option receives the
                        // values of every source option with the same family. Only the destination
                        // type is tested, so a source option of another type makes the cast yield
                        // null and the copy throws NullReferenceException.
                        if (myOption.OptionFamily == iOption.OptionFamily)
                        {
							#region Opzioni One Value
							if (myOption is OptionSingleValued<bool>)
								(myOption as OptionSingleValued<bool>).CurrentValue = (iOption as OptionSingleValued<bool>).CurrentValue;
							else if (myOption is OptionSingleValued<Int32>) (myOption as OptionSingleValued<Int32>).CurrentValue = (iOption as OptionSingleValued<Int32>).CurrentValue;
							else if (myOption is OptionExclusiveSelection) (myOption as OptionExclusiveSelection).SelectedIndex = (iOption as OptionExclusiveSelection).SelectedIndex;
							else if (myOption is OptionRangeValued<double>) (myOption as OptionRangeValued<double>).CurrentValue = (iOption as OptionRangeValued<double>).CurrentValue;
							else if (myOption is OptionTwoRangeValued<double>)
							{
								(myOption as OptionTwoRangeValued<double>).One.CurrentValue = (iOption as OptionTwoRangeValued<double>).One.CurrentValue;
								(myOption as OptionTwoRangeValued<double>).Two.CurrentValue = (iOption as OptionTwoRangeValued<double>).Two.CurrentValue;
							}
							else if (myOption is OptionSingleValued<double>) (myOption as OptionSingleValued<double>).CurrentValue = (iOption as OptionSingleValued<double>).CurrentValue;
							#endregion
							#region Opzioni diverse
							else if (myOption is OptionThermistorModule)
							{
								(myOption as OptionThermistorModule).TemperatureRange30130 = (iOption as OptionThermistorModule).TemperatureRange30130;
								(myOption as OptionThermistorModule).TemperatureRange30250 = (iOption as OptionThermistorModule).TemperatureRange30250;
								(myOption as OptionThermistorModule).Ni1000 = (iOption as OptionThermistorModule).Ni1000;
								(myOption as OptionThermistorModule).Pt1000 = (iOption as OptionThermistorModule).Pt1000;
							}
							else if (myOption is OptionSixRangeValued<double>)
							{
								(myOption as OptionSixRangeValued<double>).One.CurrentValue = (iOption as OptionSixRangeValued<double>).One.CurrentValue;
								(myOption as OptionSixRangeValued<double>).Two.CurrentValue = (iOption as OptionSixRangeValued<double>).Two.CurrentValue;
								(myOption as OptionSixRangeValued<double>).Tree.CurrentValue = (iOption as OptionSixRangeValued<double>).Tree.CurrentValue;
								(myOption as OptionSixRangeValued<double>).Four.CurrentValue = (iOption as OptionSixRangeValued<double>).Four.CurrentValue;
								(myOption as OptionSixRangeValued<double>).Five.CurrentValue = (iOption as OptionSixRangeValued<double>).Five.CurrentValue;
								(myOption as OptionSixRangeValued<double>).Six.CurrentValue = (iOption as OptionSixRangeValued<double>).Six.CurrentValue;
							}
							else if (myOption is OptionIglassDimmerInterface)
							{
								(myOption as OptionIglassDimmerInterface).SelectedDimmerInterfaces = (iOption as OptionIglassDimmerInterface).SelectedDimmerInterfaces;
								(myOption as OptionIglassDimmerInterface).SelectedDimmerInterfacesOptions = (iOption as OptionIglassDimmerInterface).SelectedDimmerInterfacesOptions;

							}
							else if (myOption is OptionIglassTemdisInterface)
							{
								(myOption as OptionIglassTemdisInterface).SelectedTemdisInterfacesOptions = (iOption as OptionIglassTemdisInterface).SelectedTemdisInterfacesOptions;
							}
							else if (myOption is OptionOneRangeValued)
							{
								(myOption as OptionOneRangeValued).RangeOneValueCurrentValue = (iOption as OptionOneRangeValued).RangeOneValueCurrentValue;
							}
							else if (myOption is OptionAnalogueSignal)
							{
								(myOption as OptionAnalogueSignal).Max_Value = (iOption as OptionAnalogueSignal).Max_Value;
								(myOption as OptionAnalogueSignal).Min_Value = (iOption as OptionAnalogueSignal).Min_Value;
								(myOption as OptionAnalogueSignal).Min_value_by_User = (iOption as OptionAnalogueSignal).Min_value_by_User;
								(myOption as OptionAnalogueSignal).Max_value_by_User = (iOption as OptionAnalogueSignal).Max_value_by_User;
								(myOption as OptionAnalogueSignal).IsInputModule = (iOption as OptionAnalogueSignal).IsInputModule;

								(myOption as OptionAnalogueSignal).MeasureUnit = (iOption as OptionAnalogueSignal).MeasureUnit;
								(myOption as OptionAnalogueSignal).MeasureUnitRaw = (iOption as OptionAnalogueSignal).MeasureUnitRaw;
							}
							else if (myOption is OptionSimpleDuplineFastIO)
							{
                                // The Dupline network lives on the owning module, not on the
                                // option. Both the network and the channel are copied only when
                                // both owners are IModuleSimpleDupline; otherwise this option is
                                // left unchanged.
                                IModuleSimpleDupline parentOfSourceOption = iOption.Owner as IModuleSimpleDupline;
                                IModuleSimpleDupline parentOfDestinationOption = myOption.Owner as IModuleSimpleDupline;

                                if (parentOfSourceOption != null && parentOfDestinationOption != null)
                                {
                                    parentOfDestinationOption.UserRequestedNetwork = parentOfSourceOption.UserRequestedNetwork;
                                    (myOption as OptionSimpleDuplineFastIO).CurrentChannel = (iOption as OptionSimpleDuplineFastIO).CurrentChannel;
                                }
							}
							#endregion
						}
					}
				}
			}

			// In dimmer-interface mode the name depends on the copied options, so it is marked
			// dirty and re-announced.
			if (CurrentWorkMode == SignalModalities.In_Real_Digital_Dimmer_Interface)
			{
				NameDetails.IsNameDirty = true;
				OnPropertyChanged("Name");
			}
		}

		public OptionAnalogueSignal AnalogInfo
		{
			get
			{
				return _analogInfo;
			}
			set
			{
				// Assigning the same instance does nothing. Otherwise the handler is moved from
				// the old option to the new one, so a replaced option no longer forwards its
				// changes and the handler is never attached twice.
				if (_analogInfo != value)
				{
					if (_analogInfo != null) _analogInfo.PropertyChanged -= _analogInfo_PropertyChanged;
					_analogInfo = value;
					if (_analogInfo != null) _analogInfo.PropertyChanged += _analogInfo_PropertyChanged;
				}
			}
		}

		public MeasureUnits MeasureUnit
		{
			get
			{
				// When AnalogInfo is present, its unit takes precedence over _measureUnit.
				if (AnalogInfo != null) return AnalogInfo.MeasureUnit;
				return _measureUnit;
			}
			set
			{
				if (AnalogInfo != null)
				{
					// No change notification is raised here. It reaches listeners through
					// _analogInfo_PropertyChanged, if the option raises "MeasureUnit".
					// _measureUnit is kept in step so the value survives if AnalogInfo is later
					// set to null.
					if (AnalogInfo.MeasureUnit != value)
					{
						AnalogInfo.MeasureUnit = value;
						_measureUnit = value;
					}
				}
				else
				{
					// The event fires only on a real change.
					if (_measureUnit != value)
					{
						_measureUnit = value;
						OnPropertyChanged();
					}
				}
			}
		}

		/// <summary>
		/// Property pilotabile tramite XSetting. Il contenuto della stringa è: "O" per il segnale analogico di output
		/// "I" per il segnale analogico di Input e empty per i signal digitali.
		/// </summary>
		public string Relationship
		{
			get;
			set;
		}

		/// <summary>
		/// Name of the signal's variable in the controller, for example "in_1" or
		/// "diagnostic_qi".
		/// </summary>
		public string SystemName
		{
			get;
			set;
		}

		/// <summary>
		/// E' la MU inserita dall'utente, associata al segnale GENERICFAIL, GENERICINT, GENERICUINT, GENERICFLOAT (code == CM103)
		/// </summary>
		public string GenericMeasureUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Property impostata dalla factory and to be used in creation of a Signal Variable inside the Controller Wizard;
        /// Indicates the key used to build a relationship between a SignalVariable that have this signal in the assigned list
        /// and the Provider, to know if this signal is present or not as its property Option.
        /// </summary>
        public OptionFamilies ProviderRelatedPropertyKey
        {
            get;
            set;
        }

        public bool MatchSearchCriteria(ISearchCriteria sc)
        {
            return sc.GetMatchingMemebers().Contains(UId);
        }

        public override string ToString()
        {
            var visibility = Visibility == Visibilities.HiddenToTheUser ? "Hidden" : "Visibile";
            var providerName = Provider.Name;
            var uId = UId.ToString();

            return String.Format("Signal :{0}, Type:{1}, {2}, UID:{3}", providerName, "ss", visibility, uId);
        }

        /// <summary>
        /// UId and UidManager are updated together, so the restored id is recorded as taken.
        /// </summary>
        internal void RestoreUid(int restoredUid)
        {
            UId = restoredUid;
            UidManager.RestoreUid(restoredUid);
        }

        /// <summary>
        /// Restituisce i segnali associati rappresentati in formato tag 'related_signals'
        /// </summary>
        public string FormattedReleatedSignals => OnFormattedReleatedSignals();

        /// <summary>
        /// Restituisce l'UID del segnale principale di riferimento, -1000 se non presente.
        /// </summary>
        public int RelatedParentSignalId => RelatedParentSignal != null ? RelatedParentSignal.UId : -1000;

        #endregion

        #region constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="provider"></param>
        /// <param name="setupInfos"></param>	
        protected Signal(ISignalProvider provider, SignalDirections direction, FactorySignal.SignalSetupInfo setupInfos, int counter = 0, int counterByType = 0, string energyMeterMeasureTag = null, bool isDctDigitalVariableTag = false) : base(((AbstractElement)provider).UidManager)
        {
            Provider = provider;
            Direction = direction;
            OrdinalCounter = counter;

            RelatedParentSignal = null;
            Visibility = Visibilities.Visible;
            ProviderRelatedPropertyKey = OptionFamilies.Undefined;
			// AnalogInfo is still null at this point, so this value goes into _measureUnit only.
			// MeasureUnit is set before the options are built, so the signal always starts with a
			// unit value, even one that no AnalogInfo will later replace.
			MeasureUnit = MeasureUnits.UnknownUnit;

			//I don't want to add the complicated foreach to get the signal modalities, so I add a col here only.
			List<SignalModalities> availableSignalModalities = setupInfos.Infos.Select(opt => opt.SignalMode).ToList();

			// AvailableModes is set first. Its setter subscribes OnAvailableModesPropertyChanged,
			// and its option list comes from the modes in setupInfos, in the same order.
			AvailableModes = FactoryOption.GetSignalOption(OptionFamilies.Signal_WorkMode, availableSignalModalities,
				ModelLabels.AvailableMode.Localize(), Keys.Application.CommonEntries.Signal.WorkMode, 0, false, this);

			AvailableOptions = new Dictionary<SignalModalities, IList<Option>>();

            AvailableOptionModels = new List<OptionBase>();

            // AvailableModes, AvailableOptions and AvailableOptionModels are all created before
            // FactorySignal.UpdateSignal is handed this signal.
            FactorySignal.UpdateSignal(this, setupInfos);

			RelatedSignals = new List<ISignal>();

            // NameDetails is built last, after the modes and options exist.
            NameDetails = new SignalName(this, counterByType, energyMeterMeasureTag, isDctDigitalVariableTag);
        }
        #endregion

        #region private functions

        /// <summary>
        /// Opera sulla property <see cref="RelatedSignals"/> per generare il tag inherente.
        /// </summary>
        /// <returns></returns>
        private string OnFormattedReleatedSignals()
        {
            // With related UIDs 5 and 7 this gives
            // "<related_signals><uid>5</uid><uid>7</uid></related_signals>". With none it gives
            // "<related_signals></related_signals>".
            var releatedSignalTag = RelatedSignals.Aggregate("<related_signals>", (current, iSig) => current + $"<uid>{iSig.UId}</uid>");
            releatedSignalTag += "</related_signals>";
            return releatedSignalTag;
        }

        /// <summary>
        /// _usedTimes starts at -1. So the first refresh notifies unless the helper also returns
        /// -1. forceNotity raises "UsedTimes" even when the count is unchanged. Returns true only
        /// when a notification was raised.
        /// </summary>
        internal bool RefreshUsedTimes(bool forceNotity=false)
        {
            int newVal = UsedTimesHelper.GetInstance().GetUsedTimesForSignal(this);
            if (newVal == _usedTimes && !forceNotity) return false;
            _usedTimes = newVal;
            OnPropertyChanged("UsedTimes");
            return true;
        }

        public IList<OptionBase> AvailableOptionModels { get; private set; } 


        /// <summary>
        /// Manages the event generated from the change of the  Available Modes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAvailableModesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The Name notification follows AvailableModes, and WorkModeChanged is invoked last,
            // after the name has been marked dirty.
            OnPropertyChanged("AvailableModes");

            IsNameDirty = true;
            OnPropertyChanged("Name");
            if (WorkModeChanged != null) WorkModeChanged(this);
        }
        
        /// <summary>
        /// Opera sulla property <see cref="OptionsForCurrentWorkMode"/> per generare il tag inherente.
        /// </summary>
        /// <returns></returns>
        private string OnFormattedCurrentWorkModeOptions()
        {
            // Throws if the selected mode has no entry in AvailableOptions. With no options it
            // returns "<options></options>".
            return OptionsForCurrentWorkMode.Aggregate("<options>", (current, item) => current + item.GetAsTag()) + "</options>";
        }
        #endregion

        #region interface IDispose

        /// <summary>
        /// Only "MeasureUnit" and "Multiplier" changes on AnalogInfo are re-raised on this signal;
        /// others are ignored.
        /// </summary>
        private void _analogInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MeasureUnit") OnPropertyChanged("MeasureUnit");
            if (e.PropertyName == "Multiplier") OnPropertyChanged("Multiplier");
        }

        /// <summary>
        /// Provider is cleared here, so members that read Provider, such as ProviderId,
        /// CurrentLocationId and ToString, cannot be used after disposal.
        /// </summary>
        protected override void OnDispose()
        {
            RelatedParentSignal = null;

            Provider = null;

            // The handler is detached before the option is disposed, so disposal cannot call back
            // into this signal.
            _availableModes.PropertyChanged -= OnAvailableModesPropertyChanged;
            _availableModes.Dispose();
            _availableModes = null;

            WorkModeChanged = null;
            // Every option of every mode is disposed, not only those of the current mode.
            foreach (var signalMode in AvailableOptions.Keys)
            {
                foreach (var tmpOpt in AvailableOptions[signalMode])
                {
                    tmpOpt.Dispose();
                }
            }

            // Clear runs after the loops, because changing the dictionary while enumerating its
            // keys throws.
            AvailableOptions.Clear();

            // Related signals are disposed together with this one, and each is expected to be an
            // AbstractElement.
            foreach (var relatedSig in RelatedSignals)
            {
               ((AbstractElement)relatedSig).Dispose();
            }
        }

        #endregion


        public override IResponse Execute(IRequest requestToExecute)
        {
            IResponse resp = null;
            // The Dupline reset is forwarded only when the current mode is a counter. The Modbus
            // and WiDup resets are forwarded in any mode. Each request gets this signal's UId
            // before it goes to the provider. Any other request type returns null.
            if (requestToExecute is DuplineResetCounterRawPacketsRequest && CurrentWorkMode.IsCounter())
            {
                (requestToExecute as DuplineResetCounterRawPacketsRequest).SetSignalId(UId);
                resp = Provider.Execute(requestToExecute);
            }
            else if (requestToExecute is ModbusResetCounterFrameRequest)
            {
                (requestToExecute as ModbusResetCounterFrameRequest).SetSignalId(UId);
                resp = Provider.Execute(requestToExecute);
            }
            else if (requestToExecute is WiDupResetCounterRawPacketRequest)
            {
                WiDupResetCounterRawPacketRequest req = requestToExecute as WiDupResetCounterRawPacketRequest;
                req.SetSignalId(UId);
                resp = Provider.Execute(req);
            }
            else if (requestToExecute is WiDupResetCounterSmartRawPacketRequest)
            {
                WiDupResetCounterSmartRawPacketRequest req = requestToExecute as WiDupResetCounterSmartRawPacketRequest;
                req.SetSignalId(UId);
                resp = Provider.Execute(req);
            }
            return resp;
        }

        #region public properties
        /// <summary>
        /// Indica se il segnale è utilizzato o meno.
        /// </summary>
        public bool IsUsed => _usedTimes > 0;
        #endregion

        #region implementations of ISignal interface

        /// <summary>
        /// Restituisce l'opzione di selezione della modalità di funzionamento del segnale
        /// </summary>
        public OptionExclusiveSelectionValued<SignalModalities> AvailableModes
        {
            get { return _availableModes; }
            private set
            {
                // Reassigning the same instance returns early so the handler is not added twice.
                if(_availableModes == value)
                    return;
                if (_availableModes != null)
                {
                    _availableModes.PropertyChanged -= OnAvailableModesPropertyChanged;
                }
                _availableModes = value;
                // The value must not be null, since the handler is attached without a check.
                _availableModes.PropertyChanged += OnAvailableModesPropertyChanged;
            }
        }

        /// <summary>
        /// Indica il valore di counter del segnale
        /// </summary>
        public int OrdinalCounter { get; private set; } 

        /// <summary>
        /// Indica tutte le opzioni in formato lista indicizzte dalle modalità di funzionamento del segnale associate.
        /// </summary>
        public IDictionary<SignalModalities, IList<Option>> AvailableOptions { get; private set; }

        /// <summary>
        /// Indica le opzioni associate alla modalità corrente.
        /// </summary>
        public IList<Option> OptionsForCurrentWorkMode => AvailableOptions[AvailableModes.SelectedValue];

        /// <summary>
        /// Indica la modalità corrente
        /// </summary>
        public SignalModalities CurrentWorkMode => AvailableModes.SelectedValue;

        /// <summary>
        /// Indica se il segnale è ingresso o uscita.
        /// </summary>
        public SignalDirections Direction { get; set; }

        /// <summary>
        /// Indica tutti i segnali associati a questo segnale. 
        /// </summary>
        public IList<ISignal> RelatedSignals { get; private set; }

        /// <summary>
        /// Indica il segnale principale di riferimento se questo risulta essere associato ad un sengale principale
        /// tramite l'opzione <see cref="SignalModalities.Out_Real_Digital_Dimmer_Interface"/>.
        /// </summary>
        public ISignal RelatedParentSignal { get; internal set; }

        /// <summary>
        /// Indica se questo segnale è relazionato ad un signale principale.
        /// </summary>
        public bool IsRelatedSignal => RelatedParentSignal != null;

        /// <summary>
        /// Indicia il provider a cui appartiene questo segnale.
        /// </summary>
        public ISignalProvider Provider
        {
            get { return _signalProvider; }
            private set
            {
                _signalProvider = value;
            }
        }

        /// <summary>
        /// Indica quante volte il segnale è utilizzato.
        /// </summary>
        public int UsedTimes => Installation.Installation.GetInstance().IsLoadingConfiguration ? 0 : _usedTimes;
        #endregion

        /// <summary>
        /// Sets the value to be used for the subtype of a Energy Meter Measure Signal (if it is)
        /// </summary>
        public string SetEnergyMeterMeasureTag { set { ((SignalName)NameDetails).SetEnergyMeterMeasureTag(value); } }

    }
}
