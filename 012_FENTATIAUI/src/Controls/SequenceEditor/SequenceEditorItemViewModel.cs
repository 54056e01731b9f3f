/*
 * Holds one signal item for the sequence editor, with each setter notifying bindings only on a
 * real change, and copies itself through GetCopy. The only logic is in the Action setter, which
 * refreshes ActionLabel through the GetSequenceEventLabel delegate when one is set; all other
 * values are stored as given, with no range checks.
 */
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Controls.SequenceEditor
{
    /// <summary>
    /// One signal of the sequence editor: a candidate in the available list, or a step of the
    /// sequence with its requested state (Action) and the delay before the next step.
    /// </summary>
    public class SequenceEditorItemViewModel : BaseViewModel
    {
        /// <summary>
        /// Turns a requested state into its label; Action keeps ActionLabel in step with it.
        /// </summary>
        public GetLabelDelegate GetSequenceEventLabel;

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                // Equals(object, object) boxes the values and compares them by content, so equal
                // strings with different references still count as unchanged.
                if (Equals(_name, value))
                    return;
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string _partNumber;
        public string PartNumber
        {
            get { return _partNumber; }
            set
            {
                if (Equals(_partNumber, value))
                    return;
                _partNumber = value;
                OnPropertyChanged(nameof(PartNumber));
            }
        }

        private int _ordinal;
        public int Ordinal
        {
            get { return _ordinal; }
            set
            {
                if (Equals(_ordinal, value))
                    return;
                _ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }

        private string _workModeImagePath;
        public string WorkModeImagePath
        {
            get { return _workModeImagePath; }
            set
            {
                if (Equals(_workModeImagePath, value))
                    return;
                _workModeImagePath = value;
                OnPropertyChanged(nameof(WorkModeImagePath));
            }
        }

        private string _locationName;
        public string LocationName
        {
            get { return _locationName; }
            set
            {
                if (Equals(_locationName, value))
                    return;
                _locationName = value;
                OnPropertyChanged(nameof(LocationName));
            }
        }

        private int _uid;
        public int Uid
        {
            get { return _uid; }
            set
            {
                if (Equals(_uid, value))
                    return;
                _uid = value;
                OnPropertyChanged(nameof(Uid));
            }
        }

        private int _locationId;
        public int LocationId
        {
            get { return _locationId; }
            set
            {
                if (Equals(_locationId, value))
                    return;
                _locationId = value;
                OnPropertyChanged(nameof(LocationId));
            }
        }

        private double _minValue;
        public double MinValue
        {
            get { return _minValue; }
            set
            {
                // Boxed double.Equals treats NaN as equal to NaN, unlike ==, so assigning NaN to a
                // field that already holds NaN raises no notification; the other double setters
                // behave the same way.
                if (Equals(_minValue, value))
                    return;
                _minValue = value;
                OnPropertyChanged(nameof(MinValue));
            }
        }

        private double _maxValue;
        public double MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (Equals(_maxValue, value))
                    return;
                _maxValue = value;
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        /// <summary>
        /// Neither pair of bounds is checked against the other, so a minimum above its maximum is
        /// stored as given.
        /// </summary>
        private double _minValueForRoller;
        public double MinValueForRoller
        {
            get { return _minValueForRoller; }
            set
            {
                if (Equals(_minValueForRoller, value))
                    return;
                _minValueForRoller = value;
                OnPropertyChanged(nameof(MinValueForRoller));
            }
        }

        private double _maxValueForRoller;
        public double MaxValueForRoller
        {
            get { return _maxValueForRoller; }
            set
            {
                if (Equals(_maxValueForRoller, value))
                    return;
                _maxValueForRoller = value;
                OnPropertyChanged(nameof(MaxValueForRoller));
            }
        }

        /// <summary>
        /// ActionMovement and ActionTilting are stored independently of Action; the Action setter
        /// does not touch them.
        /// </summary>
        private double _actionMovement;
        public double ActionMovement
        {
            get { return _actionMovement; }
            set
            {
                if (Equals(_actionMovement, value))
                    return;
                _actionMovement = value;
                OnPropertyChanged(nameof(ActionMovement));
            }
        }

        private double _actionTilting;
        public double ActionTilting
        {
            get { return _actionTilting; }
            set
            {
                if (Equals(_actionTilting, value))
                    return;
                _actionTilting = value;
                OnPropertyChanged(nameof(ActionTilting));
            }
        }

        /// <summary>
        /// ActionLabel can be set directly, and a direct value holds until the next change of
        /// Action replaces it through the delegate.
        /// </summary>
        private string _actionLabel;
        public string ActionLabel
        {
            get { return _actionLabel; }
            set
            {
                if (Equals(_actionLabel, value))
                    return;
                _actionLabel = value;
                OnPropertyChanged(nameof(ActionLabel));
            }
        }

        /// <summary>
        /// The delay parts are stored separately and are not normalized, so 90 minutes stays 90
        /// minutes rather than becoming 1 hour 30.
        /// </summary>
        private int _delayHours;
        public int DelayHours
        {
            get { return _delayHours; }
            set
            {
                if (Equals(_delayHours, value))
                    return;
                _delayHours = value;
                OnPropertyChanged(nameof(DelayHours));
            }
        }

        private int _delayMinutes;
        public int DelayMinutes
        {
            get { return _delayMinutes; }
            set
            {
                if (Equals(_delayMinutes, value))
                    return;
                _delayMinutes = value;
                OnPropertyChanged(nameof(DelayMinutes));
            }
        }

        private int _delaySeconds;
        public int DelaySeconds
        {
            get { return _delaySeconds; }
            set
            {
                // Negative values are also accepted, and nothing here turns the three parts into
                // one duration.
                if (Equals(_delaySeconds, value))
                    return;
                _delaySeconds = value;
                OnPropertyChanged(nameof(DelaySeconds));
            }
        }

        private double _action;
        public double Action
        {
            get { return _action; }
            set
            {
                if (Equals(_action, value))
                    return;
                _action = value;
                // The notification for Action comes before the label refresh, so a binding that
                // reacts to Action may still read the old ActionLabel at that moment.
                OnPropertyChanged(nameof(Action));
                // With no delegate, the label keeps its old text. Because the refresh only runs on
                // a change, a delegate assigned after Action was set does not relabel the item
                // until Action changes again.
                if (GetSequenceEventLabel != null)
                    ActionLabel = GetSequenceEventLabel(value);
            }
        }

        /// <summary>
        /// A new item with the same values, for adding a candidate to the sequence.
        /// </summary>
        public SequenceEditorItemViewModel GetCopy()
        {
            // GetSequenceEventLabel is set first so that the copy's Action setter can relabel, but
            // ActionLabel is assigned afterwards and overwrites that label, so the copy always
            // ends with the source's label. When the source's Action is 0, the setter returns
            // early and only the later assignment sets the label. The copy shares the same
            // delegate but has its own field values, so later edits to either item do not affect
            // the other.
            return new SequenceEditorItemViewModel
            {
                GetSequenceEventLabel = GetSequenceEventLabel,
                Name = Name,
                PartNumber = PartNumber,
                Ordinal = Ordinal,
                WorkModeImagePath = WorkModeImagePath,
                LocationName = LocationName,
                Uid = Uid,
                LocationId = LocationId,
                MinValue = MinValue,
                MaxValue = MaxValue,
                MinValueForRoller = MinValueForRoller,
                MaxValueForRoller = MaxValueForRoller,
                Action = Action,
                ActionMovement = ActionMovement,
                ActionTilting = ActionTilting,
                ActionLabel = ActionLabel,
                DelayHours = DelayHours,
                DelayMinutes = DelayMinutes,
                DelaySeconds = DelaySeconds
            };
        }
    }
}
