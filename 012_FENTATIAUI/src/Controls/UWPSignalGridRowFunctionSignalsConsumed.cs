/*
 * Presents signals as grid rows through two view models that share an abstract base raising
 * INotifyPropertyChanged. The base holds the editable sequence settings. The action value is split
 * into movement and tilt percentages by MovementAndTiltHelper for the roller part number. The
 * delay is entered as hours, minutes and seconds and recombined into one total. Each edit of these
 * settings goes through two virtual hooks, and only the consumed-signal row overrides them to call
 * EditSequenceOptions. Each row reads its other display values from the wrapped model and
 * re-raises the model's PropertyChanged events under the names its own bindings use.
 */
using System;
using System.ComponentModel;
using System.Windows;
using FENTATIA.Model;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.UI.Helpers;
using IIdentificable = FENTATIA.Model.Interfaces.IIdentificable;
using ISignal = FENTATIA.Model.Interfaces.ISignal;
using ISignalState = FENTATIA.Model.Interfaces.ISignalState;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Derived rows supply the model-backed read-only values; the base owns the sequence fields and
    /// turns each change into notifications plus a call to the matching hook.
    /// </summary>
    public abstract class UWPSignalGridRowBaseViewModel : INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// The 2 is assigned through the property, so OnSetSequenceDelayNextSeconds runs before the
        /// derived constructor body; the consumed row's override skips the call then because its
        /// IModel is still null.
        /// </summary>
        public UWPSignalGridRowBaseViewModel()
        {
            SequenceDelaySeconds = 2;
        }

        #endregion

        #region Delegate

        /// <summary>
        /// Turns an action value into its display label; SequenceSelectedAction calls it with no
        /// null check whenever VisilityForOther is Visible, so it must be assigned before such an
        /// action is set.
        /// </summary>
        public GetLabelDelegate GetSequenceEventLabel;

        #endregion

        #region Propetties

        public abstract int UidKey { get; }

        public abstract string Name { get; set; }

        public abstract string Description { get; }

        public abstract string LocationName { get; }

        public abstract string SignalTooltip { get; }

        public abstract string WorkModeImagePathSignal { get; }

        public abstract string ModuleImagePath { get; }

        public abstract string WorkModeValue { get; }

        public abstract bool IsVisible { get; }

        public abstract bool IsUsed { get; }

        public abstract int Ordinal { get; }

        public abstract bool IsEnabled { get; }

        private string _partNumber;
        
        /// <summary>
        /// Ordinal comparison keeps an unchanged value silent. A change re-raises both visibilities
        /// and both bounds, since all four are computed from the part number rather than stored.
        /// </summary>
        public virtual string PartNumber
        {
            get
            {
                return _partNumber;
            }
            protected set
            {
                if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                _partNumber = value;

                OnPropertyChanged("VisilityForRollerWithTilt");
                OnPropertyChanged("SequenceMinValue");
                OnPropertyChanged("SequenceMaxValue");
                OnPropertyChanged("VisilityForOther");
                OnPropertyChanged("PartNumber");
            }
        }

        /// <summary>
        /// The encoded action word; for the roller part number the two percentage properties below
        /// decode movement and tilt from it on every read.
        /// </summary>
        private double _sequenceSelectedAction;

        public double SequenceSelectedAction
        {
            get { return _sequenceSelectedAction; }
            set
            {
                if (_sequenceSelectedAction != value)
                {
                    _sequenceSelectedAction = value;
                    // Movement and tilt are raised first because they are decoded from this field;
                    // the hook then hands the new value to the model. The label is computed only
                    // outside roller mode, and while PartNumber is still null VisilityForOther
                    // counts as Visible, so it is computed then too.
                    OnPropertyChanged("SequenceSelectedActionMovement");
                    OnPropertyChanged("SequenceSelectedActionTilting");
                    OnSetSequenceAction(value);
                    OnPropertyChanged("SequenceSelectedAction");

                    if (VisilityForOther == Visibility.Visible)
                    {
                        SequenceSelectedActionLabel = GetSequenceEventLabel(_sequenceSelectedAction);
                    }
                }
            }
        }


        #region SequenceDelayHours
        /// <summary>
        /// Each delay part is stored separately; a change to any one recomputes the total from all
        /// three and sends it through OnSetSequenceDelayNextSeconds, so the hook receives a whole
        /// delay rather than a single part.
        /// </summary>
        private int _sequenceDelayHours;
        public int SequenceDelayHours
        {
            get { return _sequenceDelayHours; }
            set
            {
                if (_sequenceDelayHours != value)
                {
                    _sequenceDelayHours = value;
                    // With 1 hour, 2 minutes and 3 seconds stored, the hook receives 3723.
                    OnSetSequenceDelayNextSeconds(GetSeconds(_sequenceDelayHours, _sequenceDelayMinutes, _sequenceDelaySeconds));

                    OnPropertyChanged("SequenceDelayHours");
                }
            }
        }
        #endregion
        #region SequenceDelayMinutes
        private int _sequenceDelayMinutes;
        public int SequenceDelayMinutes
        {
            get { return _sequenceDelayMinutes; }
            set
            {
                if (_sequenceDelayMinutes != value)
                {
                    _sequenceDelayMinutes = value;
                    OnSetSequenceDelayNextSeconds(GetSeconds(_sequenceDelayHours, _sequenceDelayMinutes, _sequenceDelaySeconds));
                    OnPropertyChanged("SequenceDelayMinutes");
                }
            }
        }
        #endregion
        #region SequenceDelaySeconds
        private int _sequenceDelaySeconds;
        public int SequenceDelaySeconds
        {
            get { return _sequenceDelaySeconds; }
            set
            {
                if (_sequenceDelaySeconds != value)
                {
                    _sequenceDelaySeconds = value;
                    OnSetSequenceDelayNextSeconds(GetSeconds(_sequenceDelayHours, _sequenceDelayMinutes, _sequenceDelaySeconds));
                    OnPropertyChanged("SequenceDelaySeconds");
                }
            }
        }
        #endregion

        private string _sequenceSelectedActionLabel;

        public string SequenceSelectedActionLabel
        {
            get { return _sequenceSelectedActionLabel; }
            set
            {
                if (_sequenceSelectedActionLabel != value)
                {
                    _sequenceSelectedActionLabel = value;
                    OnPropertyChanged("SequenceSelectedActionLabel");
                }
            }
        }

        /// <summary>
        /// Outside roller mode this returns the stored bound; in roller mode it returns negative
        /// infinity, and the stored value is ignored until the part number changes.
        /// </summary>
        private double _sequenceMinValue;
        public double SequenceMinValue
        {
            get
            {
                if (VisilityForRollerWithTilt == Visibility.Visible)
                    return double.NegativeInfinity;
                return _sequenceMinValue;
            }
            set
            {
                if (_sequenceMinValue != value)
                {
                    _sequenceMinValue = value;
                    OnPropertyChanged("SequenceMinValue");
                }
            }
        }
        /// <summary>
        /// Same rule as SequenceMinValue: positive infinity in roller mode, otherwise the stored
        /// bound.
        /// </summary>
        private double _sequenceMaxValue;
        public double SequenceMaxValue
        {
            get
            {
                if (VisilityForRollerWithTilt == Visibility.Visible)
                    return double.PositiveInfinity;
                return _sequenceMaxValue;
            }
            set
            {
                if (_sequenceMaxValue != value)
                {
                    _sequenceMaxValue = value;
                    OnPropertyChanged("SequenceMaxValue");
                }
            }
        }

        /// <summary>
        /// The getter is fixed at -1 whatever was stored, while the setter writes the same backing
        /// field as SequenceMinValue, which is why it raises SequenceMinValue as well.
        /// </summary>
        public double SequenceMinValueForRoller
        {
            get
            {
                //HardCodeOnlyForRollerBlind
                return -1;
            }
            set
            {
                if (_sequenceMinValue != value)
                {
                    _sequenceMinValue = value;
                    OnPropertyChanged("SequenceMinValueForRoller");
                    OnPropertyChanged("SequenceMinValue");
                }
            }
        }
        /// <summary>
        /// The getter is fixed at 100; the setter shares the backing field of SequenceMaxValue and
        /// raises both names.
        /// </summary>
        public double SequenceMaxValueForRoller
        {
            get
            {
                //HardCodeOnlyForRollerBlind
                return 100;
            }
            set
            {
                if (_sequenceMaxValue != value)
                {
                    _sequenceMaxValue = value;
                    OnPropertyChanged("SequenceMaxValueForRoller");
                    OnPropertyChanged("SequenceMaxValue");
                }
            }
        }

        /// <summary>
        /// For any part number, including null, exactly one of this and VisilityForOther is
        /// Visible, because both test the same literal with opposite operators.
        /// </summary>
        public Visibility VisilityForRollerWithTilt
        {
            get { return PartNumber == "FN__Rollerblind001" ? Visibility.Visible : Visibility.Collapsed; }
        }

        public Visibility VisilityForOther
        {
            get { return PartNumber != "FN__Rollerblind001" ? Visibility.Visible : Visibility.Collapsed; }
        }

        public double SequenceSelectedActionMovement
        {
            get { return MovementAndTiltHelper.GetPositionFromWord(_sequenceSelectedAction).GetMovementForPercentage(); }
            // The incoming percentage is rounded by Convert.ToInt32, which sends halves to the
            // nearest even number (2.5 gives 2), then re-encoded with the current tilt kept.
            set
            {
                if (_sequenceSelectedAction == value)
                    return;

                var position = MovementAndTiltHelper.GetPositionFromWord(_sequenceSelectedAction);
                int valueToSet = Convert.ToInt32(value);

                // Only a differing whole-number movement rebuilds the word. Assigning
                // SequenceSelectedAction raises both percentages and pushes the new word to the
                // model, while a change within the same integer only raises the notification
                // below.
                if (position.GetMovementForPercentage() != valueToSet)
                {
                    SequenceSelectedAction = MovementAndTiltHelper.GetWordFromMoveAndTilt(valueToSet, position.Tilting);
                }

                OnPropertyChanged("SequenceSelectedActionMovement");
            }
        }
        /// <summary>
        /// Mirror of SequenceSelectedActionMovement: the movement is kept from the decoded position
        /// and only the tilt is replaced.
        /// </summary>
        public double SequenceSelectedActionTilting
        {
            get { return MovementAndTiltHelper.GetPositionFromWord(_sequenceSelectedAction).GetTiltForPercentage(); }
            set
            {
                if (_sequenceSelectedAction == value)
                    return;

                var position = MovementAndTiltHelper.GetPositionFromWord(_sequenceSelectedAction);
                int valueToSet = Convert.ToInt32(value);

                if (position.GetTiltForPercentage() != valueToSet)
                {
                    SequenceSelectedAction = MovementAndTiltHelper.GetWordFromMoveAndTilt(position.Movement, valueToSet);
                }

                OnPropertyChanged("SequenceSelectedActionTilting");
            }
        }

        /// <summary>
        /// Makes bindings decode the current action again, for callers that need the roller
        /// graphics refreshed without the value changing.
        /// </summary>
        public void UpdateGraphicsForRoller()
        {
            OnPropertyChanged("SequenceSelectedActionMovement");
            OnPropertyChanged("SequenceSelectedActionTilting");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Plain int arithmetic; 2 hours, 30 minutes and 15 seconds give 7200 + 1800 + 15 = 9015.
        /// </summary>
        int GetSeconds(int hours, int minutes, int seconds)
        {
            return hours * 3600 + minutes * 60 + seconds;
        }

        #endregion

        #region UWPSignalGridRowBaseViewModel


        /// <summary>
        /// Called by the delay and action setters after their field changes; the base versions do
        /// nothing, so a row that does not override them keeps sequence edits in the view model
        /// only.
        /// </summary>
        protected virtual void OnSetSequenceDelayNextSeconds(int seconds)
        { }

        protected virtual void OnSetSequenceAction(double seqAction)
        { }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check makes raising with no subscribers a no-op.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Each derived row decides which model property names it forwards and under which names.
        /// </summary>
        protected abstract void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e);
    }
    /// <summary>
    /// Wraps a ConsumedSignalObject; most display values come from the signal returned by
    /// GetConsumedSignal, while ordinal, function id and sequence settings come from the wrapper
    /// itself.
    /// </summary>
    public class UWPSignalGridRowSignalConsumedViewModel : UWPSignalGridRowBaseViewModel
    {
        #region AggregateInfo

        /// <summary>
        /// Bundles two display values so the view can bind to one object; its properties raise no
        /// change events, so the view sees new values only when ViewAggregateInfo itself is raised.
        /// </summary>
        public class AggregateInfo
        {
            public string WorkModeImagePathSignal { get; set; }
            public string SignalTooltip { get; set; }
        }

        private AggregateInfo _viewAggregateInfo;
        #endregion

        #region Constructor

        public UWPSignalGridRowSignalConsumedViewModel(ConsumedSignalObject sigConsumed)
        {
            // Assigned first so that the sequence setters below already reach the model through
            // the overridden hooks. Sequence settings are loaded only when the consumed signal is
            // an ISignalState; otherwise the row keeps the base defaults and no label delegate.
            IModel = sigConsumed;

            if (sigConsumed.GetConsumedSignal() is ISignalState)
            {
                var com = ((sigConsumed.GetConsumedSignal() as ISignalState).Provider as IFunction);
                // The upper bound comes from the provider function's event range, and the lower
                // bound is pinned at zero.
                SequenceMaxValue = com.StateOption.InfoEvent.MaxValue;
                SequenceMinValue = 0d;

                if (sigConsumed.GetConsumedSignal() is ISignalState)
                {
                    var consumedState = (sigConsumed.GetConsumedSignal() as ISignalState);
                    // Bound before SequenceSelectedAction is set, because that setter calls the
                    // delegate while PartNumber is still null.
                    this.GetSequenceEventLabel = new GetLabelDelegate(consumedState.GetLabelEvent);
                }
                else
                {
                    var providerFunction = (IFunction)sigConsumed.GetConsumedSignal().Provider;
                    this.GetSequenceEventLabel = new GetLabelDelegate(providerFunction.StateLabel.GetEventLabel);
                }

                // Loading the stored action runs the setter, which calls EditSequenceOptions with
                // the value just read.
                SequenceSelectedAction = sigConsumed.SequenceRequestedState;
                SequenceSelectedActionLabel = GetSequenceEventLabel(SequenceSelectedAction);

                // Splits the stored total into parts, and each assignment sends a fresh total:
                // starting from the base default of 2 seconds, a stored 3723 sends 3602, 3722,
                // then 3723. TimeSpan.Hours holds only the part below a day, so 90000 seconds
                // loads as 1 hour.
                TimeSpan ts = new TimeSpan(0, 0, sigConsumed.SequenceDelaySeconds);
                SequenceDelayHours = ts.Hours;
                SequenceDelayMinutes = ts.Minutes;
                SequenceDelaySeconds = ts.Seconds;
                // Set last, so the action and label above were handled in non-roller mode; this
                // assignment then raises the roller-dependent bounds and visibilities.
                PartNumber = sigConsumed.GetConsumedSignal().Provider.PartNumber;  
            }

            (sigConsumed.GetConsumedSignal()).PropertyChanged += OnModelPropertyChanged;

            (sigConsumed.GetConsumedSignal()).PropertyChanged += OnModelPropertyChanged;

            // The info object must exist before UpdateAggragateInfo writes into it.
            ViewAggregateInfo = new AggregateInfo();
            UpdateAggragateInfo();
        }

        #endregion

        #region UWPSignalGridRowBaseViewModel

        public AggregateInfo ViewAggregateInfo
        {
            get { return _viewAggregateInfo; }
            set
            {
                // AggregateInfo does not override Equals, so this compares references and only a
                // new instance raises the notification.
                if (object.Equals(_viewAggregateInfo, value))
                {
                    return;
                }

                _viewAggregateInfo = value;

                OnPropertyChanged("ViewAggregateInfo");
            }
        }

        void UpdateAggragateInfo()
        {
            // The tooltip slot is filled with the localized current work mode, not with
            // SignalTooltip.
            ViewAggregateInfo.SignalTooltip = WorkModeValue;
            ViewAggregateInfo.WorkModeImagePathSignal = WorkModeImagePathSignal;
        }

        #endregion

        ConsumedSignalObject _iModel;
        public ConsumedSignalObject IModel
        {
            get { return _iModel; }
            // Swapping the wrapped object raises every name read from it, including FunctionId,
            // ModuleName and the context flags that the base class does not declare.
            set
            {
                if (_iModel == value)
                {
                    return;
                }
                _iModel = value;
                OnPropertyChanged("Ordinal");
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged("IsUsed");
                OnPropertyChanged("UidKey");
                OnPropertyChanged("Name");
                OnPropertyChanged("Description");
                OnPropertyChanged("LocationName");
                OnPropertyChanged("SignalTooltip");

                OnPropertyChanged("FunctionId");
                OnPropertyChanged("FunctionItemName");

                OnPropertyChanged("IsInContext");
                OnPropertyChanged("SignalConsumedIsInContext");
                OnPropertyChanged("WorkModeImagePathSignal");
                OnPropertyChanged("ToolTipWorkModeSignal");
                OnPropertyChanged("ModuleImagePath");
                OnPropertyChanged("ModuleName");
                OnPropertyChanged("WorkModeValue");
                OnPropertyChanged("IsVisible");
                OnPropertyChanged("IModel");
            }
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the listed names are forwarded, and any other model change is ignored. An
            // AvailableModes change raises the image path, the aggregate info object and
            // IsInContext as well as the original name.
            switch (e.PropertyName)
            {
                case "Ordinal":
                case "Name":
                case "Description":
                    OnPropertyChanged(e.PropertyName);
                    break;
                case "AvailableModes":
                    OnPropertyChanged("WorkModeImagePathSignal");
                    OnPropertyChanged("ViewAggregateInfo");

                    OnPropertyChanged("IsInContext");
                    OnPropertyChanged(e.PropertyName);
                    break;
            }
        }

        public override int Ordinal
        {
            get { return IModel.Ordinal; }
        }

        public override bool IsEnabled
        {
            get { return IModel.GetConsumedSignal().IsEnabled; }
        }

        public override bool IsUsed
        {
            // A signal counts as used once its UsedTimes is above zero.
            get { return IModel.GetConsumedSignal().UsedTimes > 0; }
        }

        public override int UidKey
        {
            get { return IModel.GetConsumedSignal().UId; }
        }

        public override string Name
        {
            get { return IModel.GetConsumedSignal().Name; }
            set
            {
                if (IModel.GetConsumedSignal().Name != value)
                {
                    IModel.GetConsumedSignal().Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        public override string Description
        {
            get { return IModel.GetConsumedSignal().Description; }
        }
        public override string LocationName
        {
            // Falls back to an empty string when the provider or its current location is null.
            get { return IModel.GetConsumedSignal().Provider != null && IModel.GetConsumedSignal().Provider.CurrentLocation != null ? IModel.GetConsumedSignal().Provider.CurrentLocation.Name : string.Empty; }
        }
        public override string SignalTooltip
        {
            get
            {
                // Looked up on every read from the shared helper instance by the signal's UId
                // rather than cached in the row.
                return ConsumedSignalTooltipNameHelper.GetInstance().GetConsumedSignalTooltip(IModel.GetConsumedSignal().UId);
            }
        }

        public int FunctionId
        {
            get { return IModel.FuntionId; }
        }

        public string FunctionItemName
        {
            get { return IModel.GetConsumedSignal().Name; }
        }

        public bool IsInContext
        {
            get { return IModel.GetConsumedSignal().IsInContext; }
        }

        public string SignalConsumedIsInContext
        {
            // Text form of IsInContext as bool.ToString gives it, True or False.
            get { return IsInContext.ToString(); }
        }

        public override string WorkModeImagePathSignal
        {
            get { return ImageLoaderHelper.GetImageFileInfo(IModel.GetConsumedSignal()); }
        }

        public string ToolTipWorkModeSignal
        {
            get
            {
                return IModel.GetConsumedSignal().AvailableModes.SelectedValue.Localize();
            }
        }

        public override string ModuleImagePath
        {
            get
            {
                return IModel.GetConsumedSignal().Provider.Informations.ImageFileInfo.FullName;
            }
        }

        public string ModuleName
        {
            get { return IModel.GetConsumedSignal().Provider.Name; }
        }
        public override string WorkModeValue
        {
            get { return IModel.GetConsumedSignal().CurrentWorkMode.Localize(); }
        }
        public override bool IsVisible
        {
            get
            {
                return IModel.GetConsumedSignal().Visibility == FENTATIA.Model.Common.Visibilities.Visible;
            }
        }

        protected override void OnSetSequenceAction(double seqAction)
        {
            // Passes the new action to the wrapped object whenever one is set.
            if (IModel != null)
            {
                IModel.EditSequenceOptions(seqAction);
            }
        }

        protected override void OnSetSequenceDelayNextSeconds(int seconds)
        {
            // Skipped while IModel is null, which is the case during the base constructor's
            // default delay assignment. The null goes in the action position, with the total
            // seconds as the second argument.
            if (IModel != null)
            {
                IModel.EditSequenceOptions(null, seconds);
            }
        }


        public override bool Equals(object obj)
        {
            // Two rows are equal when their hash codes match, so rows wrapping the same
            // ConsumedSignalObject compare equal; so does any object whose GetHashCode returns the
            // same number.
            return obj != null && this.GetHashCode() == obj.GetHashCode();
        }

        public override int GetHashCode()
        {
            // A model hash of 5 gives 55; IModel must be non-null here.
            return 11 * IModel.GetHashCode();
        }
    }
    /// <summary>
    /// Row for a plain ISignal that overrides neither sequence hook, so sequence edits stay in the
    /// view model.
    /// </summary>
    public class UWPSignalGridRowSignalViewModel : UWPSignalGridRowBaseViewModel
    {
        #region Constructor

        public UWPSignalGridRowSignalViewModel(ISignal iSignal)
        {
            // The model is stored before subscribing, and only the finalizer below removes the
            // subscription.
            IModel = iSignal;

            IModel.PropertyChanged += OnModelPropertyChanged;
        }

        #endregion

        #region Propreties

        ISignal _iModel;
        public ISignal IModel
        {
            get { return _iModel; }
            set
            {
                // object.Equals keeps a re-assignment of the same signal silent.
                if (object.Equals(_iModel, value))
                {
                    return;
                }
                _iModel = value;
                OnPropertyChanged("UidKey");
                OnPropertyChanged("Name");
                OnPropertyChanged("IsUsed");
                OnPropertyChanged("IsEnabled");
                OnPropertyChanged("Description");
                OnPropertyChanged("LocationName");
                OnPropertyChanged("SignalTooltip");
                OnPropertyChanged("WorkModeImagePathSignal");
                OnPropertyChanged("ModuleImagePath");
                OnPropertyChanged("WorkModeValue");
                OnPropertyChanged("IsVisible");
                OnPropertyChanged("IModel");
            }
        }

        public override int Ordinal
        {
            // Plain signals have no ordinal of their own, so every such row reports 0.
            get { return 0; }
        }
        public override int UidKey
        {
            get { return IModel.UId; }
        }

        public override string Name
        {
            get { return IModel.Name; }
            set
            {
                if (IModel.Name != value)
                {
                    IModel.Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public override bool IsUsed
        {
            get { return IModel.UsedTimes > 0; }
        }

        public override bool IsEnabled
        {
            get { return IModel.IsEnabled; }
        }

        public override string Description
        {
            get { return IModel.Description; }
        }

        public override string LocationName
        {
            // Falls back to an empty string when the provider or its current location is null.
            get { return IModel.Provider != null && IModel.Provider.CurrentLocation != null ? IModel.Provider.CurrentLocation.Name : string.Empty; }
        }
        public override string SignalTooltip
        {
            get
            {
                // Uses the same tooltip helper as the consumed row, keyed by this signal's UId.
                return ConsumedSignalTooltipNameHelper.GetInstance().GetConsumedSignalTooltip(IModel.UId);
            }
        }

        public override string WorkModeImagePathSignal
        {
            get { return ImageLoaderHelper.GetImageFileInfo(IModel); }
        }
        public override string ModuleImagePath
        {
            get
            {
                return IModel.Provider.Informations.ImageFileInfo.FullName;
            }
        }

        public override string WorkModeValue
        {
            get
            {
                return IModel.CurrentWorkMode.Localize();
            }
        }

        public override bool IsVisible
        {
            get
            {
                return IModel.Visibility == FENTATIA.Model.Common.Visibilities.Visible;
            }
        }
        #endregion

        #region UWPSignalGridRowModel overrides

        public override bool Equals(object obj)
        {
            // Equality by matching hash codes, so two rows over the same signal compare equal.
            return obj != null && this.GetHashCode() == obj.GetHashCode();
        }

        public override int GetHashCode()
        {
            // Multiplies the model's hash by 11; IModel must be non-null here.
            return 11 * IModel.GetHashCode();
        }

        #endregion

        #region UWPSignalGridRowBaseViewModel

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Name, Description, PulseWeight and Multiplier are forwarded under their own names.
            // MeasureUnit and AvailableModes also raise the image path, and a Visibility change is
            // renamed to IsVisible, the property the row exposes.
            switch (e.PropertyName)
            {
                case "Name":
                case "Description":
                case "PulseWeight":
                case "Multiplier":
                    OnPropertyChanged(e.PropertyName);
                    break;
                case "MeasureUnit":
                case "AvailableModes":
                    OnPropertyChanged("WorkModeImagePathSignal");
                    OnPropertyChanged(e.PropertyName);
                    break;
                case "Visibility":
                    OnPropertyChanged("IsVisible");

                    break;
            }
        }
        #endregion
        #region Destructor

        /// <summary>
        /// Removes the handler added in the constructor when the garbage collector finalizes the
        /// row.
        /// </summary>
        ~UWPSignalGridRowSignalViewModel()
        {
            IModel.PropertyChanged -= OnModelPropertyChanged;
        }
        #endregion
    }
}
