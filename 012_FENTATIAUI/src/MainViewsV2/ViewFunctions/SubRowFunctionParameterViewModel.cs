/*
 * Holds the bindable state of one parameter sub-row under a row function: names, ids, limits, the
 * current and stored values, and a send command. Each setter skips unchanged values and raises
 * change notifications, including for derived properties such as ParameterEditedByUser and
 * ParameterAdditionalString, which have no setter. When ParameterEditor is
 * "SpinEditIntForRollerEditor", the current value is treated as a word split into movement and
 * tilt parts, and an edit to either part rebuilds the word. Callers construct the row, call Init
 * to create the command, and call Dismiss to release the owner and the command; equality rests
 * only on ParameterId and ParameterKeyId.
 */
using DevExpress.Mvvm;
using System;
using System.Windows;
using FENTATIA.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Definisce la classe ViewModel per la sotto riga dei parametri.
    /// </summary>
    public class SubRowFunctionParameterViewModel : SubRowFunctionBaseViewModel
    {
        #region PROPERTIES

        /// <summary>
        /// Set only by the constructor and by Dismiss. It is a separate field from the inherited
        /// OwnerFunctionRowViewModel, and setting one does not update the other.
        /// </summary>
        private RowFunctionViewModel _ownerFunction;
        /// <summary>
        /// Ottiene la funzione titolare della riga.
        /// </summary>
        public RowFunctionViewModel OwnerFunction
        {
            get { return _ownerFunction; }
            private set
            {
                if (_ownerFunction == value)
                {
                    return;
                }

                _ownerFunction = value;
                OnPropertyChanged(nameof(OwnerFunction));
            }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// Inizializza una nuova istanza della classe <see cref="SubRowFunctionParameterViewModel"/> class.
        /// </summary>
        /// <param name="ownerFunction">The owner function.</param>
		public SubRowFunctionParameterViewModel(RowFunctionViewModel ownerFunction)
        {
            // The defaults go through the property setters, so notifications are raised during
            // construction. IsEditButtonVisible = Visible matches the enum's default value, so
            // that setter returns early, while TiltVisibility = Collapsed does notify.
            OwnerFunction = ownerFunction;
            ParameterSendValue = null;
            IsEditButtonVisible = Visibility.Visible;
            ParameterName = "";
            ParameterAdditionalName = "";
            ParameterMeasureUnit = "";
            ParameterKeyId = "";
            ParameterOwnerKeyId = "";
            // ParameterCurrentValue goes from null to an empty string, so this assignment already
            // calls BaseStartAnimation. The roller branch is skipped because ParameterEditor is
            // still null at this point. This empty default is why ParameterAdditionalString tests
            // for string.Empty before converting.
            ParameterCurrentValue = string.Empty;
            TiltVisibility = Visibility.Collapsed;
        }

        #endregion

        #region COMMANDS
        /// <summary>
        /// Inizializza la vista.
        /// </summary>
        public void Init(UcFunctionViewModel vm)
        {
            // The command is created only once. A second Init with a different vm keeps the first
            // command, unless Dismiss has cleared it in between.
            if (ParameterSendValue==null)
            {
                ParameterSendValue = new Commands.Row.ParameterSendValueCommand(vm, this);
            }
        }

        /// <summary>
        /// Dismisses this instance.
        /// </summary>
        public void Dismiss()
        {
            // The owner is released first, then the command is dismissed through a
            // null-conditional call, so calling Dismiss before Init, or twice in a row, skips that
            // step. The property is cleared last so that a later Init builds a fresh command.
            OwnerFunction = null;
            ParameterSendValue?.Dismiss();
            ParameterSendValue = null;
        }

        #endregion

        #region PROPERTIES 

        private Commands.Row.ParameterSendValueCommand _parameterSendValue;
        /// <summary>
        /// Ottiene il comando per l'invio del parametro.
        /// </summary>
        public Commands.Row.ParameterSendValueCommand ParameterSendValue
        {
            get
            {
                return _parameterSendValue;
            }
            set
            {
                // The command is compared with object.Equals, so an equal command assigned again
                // raises no notification.
                if (object.Equals(_parameterSendValue, value))
                {
                    return;
                }

                _parameterSendValue = value;
                OnPropertyChanged(nameof(ParameterSendValue));
            }
        }

        private int _parameterId;
        /// <summary>
        /// Ottiene l'identificatore del parametro.
        /// </summary>
        public int ParameterId
        {
            get
            {
                return _parameterId;
            }
            set
            {
                if (_parameterId == value)
                {
                    return;
                }

                _parameterId = value;
                OnPropertyChanged(nameof(ParameterId));
            }
        }

        private string _parameterKeyId;
        /// <summary>
        /// Ottiene l'identificatore del parametro.
        /// </summary>
        public string ParameterKeyId
        {
            get
            {
                return _parameterKeyId;
            }
            set
            {
                // The comparison is ordinal, so case matters, and null differs from the empty
                // string the constructor assigns.
                if (string.Equals(_parameterKeyId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterKeyId = value;
                OnPropertyChanged(nameof(ParameterKeyId));
            }
        }

        private string _parameterOwnerKeyId;
        /// <summary>
        /// Ottiene l'identificatore del parametro.
        /// </summary>
        public string ParameterOwnerKeyId
        {
            get
            {
                return _parameterOwnerKeyId;
            }
            set
            {
                if (string.Equals(_parameterOwnerKeyId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterOwnerKeyId = value;
                OnPropertyChanged(nameof(ParameterOwnerKeyId));
            }
        }

        private string _parameterName;
        /// <summary>
        /// Ottiene il nome del parametro.
        /// </summary>
        public string ParameterName
        {
            get
            {
                return _parameterName;
            }
            set
            {
                if (string.Equals(_parameterName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterName = value;
                OnPropertyChanged(nameof(ParameterName));
            }
        }

        private string _parameterAdditionalName;
        /// <summary>
        /// Ottiene il secondo nome del parametro.
        /// </summary>
        public string ParameterAdditionalName
        {
            get
            {
                return _parameterAdditionalName;
            }
            set
            {
                if (string.Equals(_parameterAdditionalName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterAdditionalName = value;
                OnPropertyChanged(nameof(ParameterAdditionalName));
            }
        }

        private string _parameterEditor;
        /// <summary>
        /// Ottiene editor del parametro.
        /// </summary>
        public string ParameterEditor
        {
            get
            {
                return _parameterEditor;
            }
            set
            {
                if (string.Equals(_parameterEditor, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterEditor = value;
                // ParameterAdditionalString is notified because its choice of branch depends on
                // the editor name. Changing the editor does not recompute the movement and tilt
                // values; only the ParameterCurrentValue setter refreshes them.
                OnPropertyChanged(nameof(ParameterAdditionalString));
                OnPropertyChanged(nameof(ParameterEditor));
            }
        }

        private string _parameterMeasureUnit;
        /// <summary>
        /// Ottiene le unità di misura del parametro.
        /// </summary>
        public string ParameterMeasureUnit
        {
            get
            {
                return _parameterMeasureUnit;
            }
            set
            {
                if (string.Equals(_parameterMeasureUnit, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterMeasureUnit = value;
                OnPropertyChanged(nameof(ParameterMeasureUnit));
            }
        }

        private bool _isGroupRow;
        public bool IsGroupRow
        {
            get { return _isGroupRow; }
            set
            {
                if (_isGroupRow != value)
                {
                    _isGroupRow = value;
                    OnPropertyChanged(nameof(IsGroupRow));
                    // IsGroupRowEditable is derived from this value and has no setter, so it must
                    // be notified here for its bindings to refresh.
                    OnPropertyChanged(nameof(IsGroupRowEditable));
                }
            }
        }

        public bool IsGroupRowEditable
        {
            get
            {
                return !IsGroupRow;
            }
        }

        private Visibility _isEditButtonVisible;
        public Visibility IsEditButtonVisible
        {
            get { return _isEditButtonVisible; }
            set
            {
                if (_isEditButtonVisible == value)
                {
                    return;
                }

                _isEditButtonVisible = value;
                // ParameterEditedByUser reads this visibility, so making the button Hidden or
                // Collapsed turns the edited flag off and needs a refresh.
                OnPropertyChanged(nameof(ParameterEditedByUser));
                OnPropertyChanged(nameof(IsEditButtonVisible));
            }
        }


        private Visibility _tiltVisibility;
        public Visibility TiltVisibility
        {
            get { return _tiltVisibility; }
            set
            {
                if (_tiltVisibility == value)
                {
                    return;
                }

                _tiltVisibility = value;
                OnPropertyChanged(nameof(TiltVisibility));
            }
        }

        /// <summary>
        /// This is the enum counterpart of the string ParameterMeasureUnit. The two are stored
        /// separately, and setting one does not change the other.
        /// </summary>
        private MeasureUnits _measureUnit;
        public MeasureUnits MeasureUnit
        {
            get { return _measureUnit; }
            set
            {
                if (_measureUnit == value)
                {
                    return;
                }

                _measureUnit = value;
                OnPropertyChanged(nameof(MeasureUnit));
            }
        }

        private object _parameterCurrentValue;
        /// <summary>
        /// Ottiene il valore corrente del parametro.
        /// </summary>
        public object ParameterCurrentValue
        {
            get
            {
                return _parameterCurrentValue;
            }
            set
            {
                // The comparison is by reference on object, so a newly boxed value equal to the
                // old one, such as a second boxed 5, still counts as a change. It then repeats the
                // notifications and the animation call.
                if (_parameterCurrentValue != value)
                {
                    _parameterCurrentValue = value;
                    OnPropertyChanged(nameof(ParameterCurrentValue));
                    OnPropertyChanged(nameof(ParameterAdditionalString));
                    if (_parameterCurrentValue != null)
                    {

                        // Called only for non-null values, so clearing the value to null raises
                        // the notifications without calling it.
                        BaseStartAnimation();
                    }
                    // For the roller editor the word is split into movement and tilt. Each of
                    // those setters calls UpdateLabel, which rebuilds a word and assigns it back
                    // here, re-entering this setter. Because movement is set first, its
                    // UpdateLabel combines the new movement with the still-old tilt. The re-entry
                    // stops once the recomputed movement and tilt equal the stored ones, since
                    // those setters skip equal values. Convert.ToInt32 throws on a non-numeric
                    // string, so the value must be numeric whenever this editor is set.
                    if (ParameterEditor == "SpinEditIntForRollerEditor")
                    {
                        var position = MovementAndTiltHelper.GetPositionFromWord(Convert.ToInt32(_parameterCurrentValue));
                        ParameterCurrentValueMovement = position.GetMovementForPercentage();
                        ParameterCurrentValueTilt = position.GetTiltForPercentage();
                    }
                    // Raised last, so the edited flag is evaluated after any roller recomputation
                    // above.
                    OnPropertyChanged(nameof(ParameterEditedByUser));
                }
            }
        }

        public bool ParameterEditedByUser
        {
            get
            {
                // Both values are compared through ToString. So the int 5, the double 5.0 and the
                // string "5" all count as unchanged, while "5" and "05" count as an edit. The flag
                // is also false while the edit button is Hidden or Collapsed.
                if (ParameterCurrentValue == null || ParameterCurrentValueStored == null)
                {
                    return false;
                }
                if (IsEditButtonVisible != Visibility.Visible)
                {
                    return false;
                }
                return ParameterCurrentValue.ToString() != ParameterCurrentValueStored.ToString();
            }
        }


        /// <summary>
        /// Raises only the notification and changes no state. It lets other code force the edited
        /// flag to be re-evaluated after a change that did not pass through these setters.
        /// </summary>
        internal void CheckUserChange()
        {
            OnPropertyChanged(nameof(ParameterEditedByUser));
        }

        private int _parameterCurrentValueMovement;
        /// <summary>
        /// Ottiene il valore corrente del parametro.
        /// </summary>
        public int ParameterCurrentValueMovement
        {
            get
            {
                return _parameterCurrentValueMovement;
            }
            set
            {
                if (_parameterCurrentValueMovement != value)
                {
                    _parameterCurrentValueMovement = value;
                    OnPropertyChanged(nameof(ParameterCurrentValueMovement));
                    // Rebuilds the word from both parts and writes it back to
                    // ParameterCurrentValue; the re-entry this causes is described at the roller
                    // branch of that setter.
                    UpdateLabel();
                }
            }
        }


        private int _parameterCurrentValueTilt;
        /// <summary>
        /// Ottiene il valore corrente del parametro.
        /// </summary>
        public int ParameterCurrentValueTilt
        {
            get
            {
                return _parameterCurrentValueTilt;
            }
            set
            {
                if (_parameterCurrentValueTilt != value)
                {
                    _parameterCurrentValueTilt = value;
                    OnPropertyChanged(nameof(ParameterCurrentValueTilt));
                    UpdateLabel();
                }
            }
        }

        private object _parameterCurrentValueStored;
        /// <summary>
        /// Ottiene il valore memorizzato del parametro.
        /// </summary>
        public object ParameterCurrentValueStored
        {
            get
            {
                return _parameterCurrentValueStored;
            }
            set
            {
                // Unlike ParameterCurrentValue, this uses object.Equals, so an equal boxed value
                // assigned again is ignored. ParameterEditedByUser is notified because the stored
                // value is the baseline it compares against.
                if (object.Equals(_parameterCurrentValueStored, value))
                {
                    return;
                }

                _parameterCurrentValueStored = value;
                OnPropertyChanged(nameof(ParameterEditedByUser));
                OnPropertyChanged(nameof(ParameterCurrentValueStored));
            }
        }

        private void UpdateLabel()
        {
            // The word is assigned back through the property setter. Boxing always produces a new
            // reference, so that setter always treats it as a change, raises its notifications and
            // re-runs the roller split.
            int value = MovementAndTiltHelper.GetWordFromMoveAndTilt(ParameterCurrentValueMovement, (ParameterCurrentValueTilt));
            ParameterCurrentValue = value;
            OnPropertyChanged(nameof(ParameterAdditionalString));
        }

        private double _parameterMinValue;
        /// <summary>
        /// Ottiene il valore minimo del parametro.
        /// </summary>
        public double ParameterMinValue
        {
            get
            {
                return _parameterMinValue;
            }
            set
            {
                // The check is an exact double comparison. NaN never equals itself, so assigning
                // NaN always notifies. Nothing keeps the minimum at or below ParameterMaxValue.
                if (_parameterMinValue == value)
                {
                    return;
                }

                _parameterMinValue = value;
                OnPropertyChanged(nameof(ParameterMinValue));
            }
        }

        private double _parameterMaxValue;
        /// <summary>
        /// Ottiene il valore massimo del paramtro
        /// </summary>
        public double ParameterMaxValue
        {
            get
            {
                return _parameterMaxValue;
            }
            set
            {
                if (_parameterMaxValue == value)
                {
                    return;
                }

                _parameterMaxValue = value;
                OnPropertyChanged(nameof(ParameterMaxValue));
            }
        }

        /// <summary>
        /// Ottiene il valore esteso del parametro corrente.
        /// </summary>
        public string ParameterAdditionalString
        {
            get
            {
                // For the roller editor the text comes from the word through the helper, and the
                // label delegate is ignored. Other editors need EventStateLabelGetter; without it
                // the text is empty.
                if (ParameterEditor == "SpinEditIntForRollerEditor")
                {
                    if (_parameterCurrentValue != null && !string.Empty.Equals(_parameterCurrentValue))
                    {
                        return MovementAndTiltHelper.GetPositionFromWord( Convert.ToInt32(_parameterCurrentValue)).GetMovementAndTiltingAsText();
                    }
                    return string.Empty;
                }
                if (EventStateLabelGetter == null)
                {
                    return string.Empty;
                }
                if (ParameterCurrentValue != null && !string.Empty.Equals(ParameterCurrentValue))
                {
                    var value = Convert.ToDouble(ParameterCurrentValue);
                    return EventStateLabelGetter(value);
                }
                return string.Empty;
            }
        }

        private GetLabelDelegate _eventStateLabelGetter;
        /// <summary>
        /// Ottiene la funzione per ottenere la label da valore corrente
        /// </summary>
        public GetLabelDelegate EventStateLabelGetter
        {
            get
            {
                return _eventStateLabelGetter;
            }
            set
            {
                // Delegates compare equal when their targets and methods match, so reassigning an
                // equivalent delegate raises no notification.
                if (object.Equals(_eventStateLabelGetter, value))
                {
                    return;
                }

                _eventStateLabelGetter = value;
                OnPropertyChanged(nameof(ParameterAdditionalString));
                OnPropertyChanged(nameof(EventStateLabelGetter));
            }
        }

        private string _parameterSystemName;
        public string ParameterSystemName
        {
            get { return _parameterSystemName; }
            set
            {
                if (string.Equals(_parameterSystemName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _parameterSystemName = value;
                OnPropertyChanged(nameof(ParameterSystemName));
            }
        }

        #endregion

        #region FUNCTIONS/METHODS

        #region Object override

        /// <summary>
        /// Verifica l'uguaglianza con altro oggetto indicato.
        /// </summary>
        /// <param name="obj">L'oggetto da verificare.</param>
        /// <returns>
        /// Vero se l'oggetto corrente è uguale all'obbetto indicato; falso in caso contrario.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality matches the == operator: the same ParameterId and an ordinal-equal
            // ParameterKeyId. Values, names and owner are ignored.
            if (obj == null)
            {
                return false;
            }

            SubRowFunctionParameterViewModel eparameter = obj as SubRowFunctionParameterViewModel;
            if (eparameter == null)
            {
                return false;
            }

            return
                ParameterId == eparameter.ParameterId &&
                ParameterKeyId == eparameter.ParameterKeyId;
        }

        /// <summary>
        /// The cast to object and ReferenceEquals avoid calling this overload recursively. Two null
        /// operands are equal; a single null operand is not.
        /// </summary>
        public static bool operator ==(SubRowFunctionParameterViewModel a, SubRowFunctionParameterViewModel b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return
                a.ParameterId == b.ParameterId &&
                a.ParameterKeyId == b.ParameterKeyId;
        }

        /// <summary>
        /// Stabilisce l'uguaglianza con l'oggetto dato.
        /// </summary>
        /// <param name="obj1">Il primo oggetto.</param>
        /// <param name="obj2">Il secondo oggetto.</param>
        /// <returns>Vero se i due oggetti sono differenti, falso in caso contrario.</returns>
        public static bool operator !=(SubRowFunctionParameterViewModel obj1, SubRowFunctionParameterViewModel obj2)
        {
            // Defined through ==, so both operators always agree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Ottiene l'hash code dell'oggetto corrente.
        /// </summary>
        /// <returns>
        /// Restituisce l'hash code dell'oggetto.
        /// </returns>
		public override int GetHashCode()
        {
            // With ParameterId 4 the result is 130*27 + 4 + the key's hash, that is 3514 plus the
            // string hash, which wraps in an unchecked context. A null ParameterKeyId throws here;
            // the constructor's "" default avoids this until the key is set to null. Changing
            // either key property while the instance is in a hashed collection leaves it under its
            // old hash.
            int hash = 27;
            hash = (130 * hash) + ParameterId.GetHashCode() + ParameterKeyId.GetHashCode();
            return hash;
        }
        #endregion

        #endregion
    }

}
