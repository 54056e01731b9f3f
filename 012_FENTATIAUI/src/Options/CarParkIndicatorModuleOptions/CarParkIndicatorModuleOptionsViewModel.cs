/*
 * Edits a car-park indicator module's options: two colour categories, one for the full state and
 * one for the not-full state, and a line/lane/position placement held by the CarParkLlpManager
 * singleton. Bind copies the colour category values from the bound options object. It asks the
 * manager for the owner's placement through a token and sets bounds and localized labels.
 * RestoreEditableValues writes the colour categories back into the options, while UnBind sends the
 * placement to the manager and drops the binding, so RestoreEditableValues must run first to have
 * any effect. Each property setter raises PropertyChanged only when the new value differs.
 */
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.Model.Management;
using FENTATIA.Model.Management.CarParkLlpManager;
using FENTATIA.Model.Management.CarParkLlpManager.Tokens.Response;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Interfaces;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FENTATIA.ObjectModel.Management.CarParkLlpManager;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.Helpers.CarPark;

namespace FENTATIA.UI.Options.CarParkIndicatorModuleOptions
{
    /// <summary>
    /// Represents the view model for the UcCarParkIndicatorModuleOption view
    /// </summary>
    public class CarParkIndicatorModuleOptionsViewModel : BaseViewModel, IEditableViewModel
    {
        #region Attributes

        /// <summary>
        /// Store and work on the currently bound <see cref="ObjectModel.OptionModels.CarParkModels.CarParkIndicatorModuleOptions"/>  for this view model.
        /// </summary>
        private FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkIndicatorModuleOptions _currentBoundOption;

        /// <summary>
        /// Filled once in the constructor from the project's colour categories; Bind does not
        /// reload it, so one instance keeps the list it was created with.
        /// </summary>
        private Dictionary<int, string> _availableColorCategory;

        /// <summary>
        /// Localized labels, refreshed on every successful Bind.
        /// </summary>
        private string _lineLanePositionDisplayName;
        private string _fullOccupiedColorCategoryDisplayName;
        private string _notFullOccupiedColorCategoryDisplayName;

        /// <summary>
        /// Placement values and their bounds; all three axes share one minimum and one maximum from
        /// the manager, and no setter clamps a value into its range.
        /// </summary>
        private int _line;
        private int _lineMin;
        private int _lineMax;

        private int _lane;
        private int _laneMin;
        private int _laneMax;

        private int _position;
        private int _positionMin;
        private int _positionMax;

        /// <summary>
        /// Working copies of the option's colour category values, taken in Bind and copied back
        /// only by RestoreEditableValues.
        /// </summary>
        private int _fullOccupiedColorCategory;
        private int _notFullOccupiedColorCategory;



        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CarParkIndicatorModuleOptionsViewModel"/> class.
        /// </summary>
        public CarParkIndicatorModuleOptionsViewModel()
        {
            // Runs once per instance, before any Bind, so the view has its category list ready
            // when the first option arrives.
            AvailableColorCategory = CarParkCategoryHelper.GetInstance().GetCurrentProjectColorCategory();
        }

        public Dictionary<int, string> AvailableColorCategory
        {
            get => _availableColorCategory;
            set
            {
                // Dictionary does not override Equals, so this compares references: a new
                // dictionary with identical contents still raises a change notification.
                if (Equals(_availableColorCategory, value))
                {
                    return;
                }

                _availableColorCategory = value;
                OnPropertyChanged(nameof(AvailableColorCategory));
            }
        }

        #region Interface implementation

        /// <inheritdoc />
        public void Bind(IEditable elemToEdit)
        {
            // A non-matching editable casts to null, and Bind then changes nothing, so the view
            // keeps showing whatever the previous option left behind.
            _currentBoundOption = elemToEdit as FENTATIA.ObjectModel.OptionModels.CarParkModels.CarParkIndicatorModuleOptions;
            if (_currentBoundOption != null)
            {
                // Only the value is copied, so edits in the view stay in this view model until
                // RestoreEditableValues writes them back.
                FullOccupiedColorCategory = _currentBoundOption
                    .FullOccupiedColorCategory
                    .Value;

                NotFullOccupiedColorCategory =
                    _currentBoundOption.NotFullOccupiedColorCategory
                        .Value;

                //Line/Lane/Position
                GetLlpElementTokenResponse llpResponse =
                    CarParkLlpManager
                        .Instance
                        .ProcessToken(TokenFactory.GetLlpElementTokenRequest(_currentBoundOption
                            .Identifier.OwnerId)) as
                        GetLlpElementTokenResponse;

                // The manager's reply is cast. If it is another response type, or has no placement
                // object, all three axes reset to 0 so values from a previously bound option do
                // not linger.
                if (llpResponse != null && llpResponse.CarParkLlpObj != null)
                {
                    Lane = llpResponse.CarParkLlpObj.Lane;
                    Line = llpResponse.CarParkLlpObj.Line;
                    Position = llpResponse.CarParkLlpObj.Position;
                }
                else
                {
                    Lane = 0;
                    Line = 0;
                    Position = 0;
                }
                // The bounds are read after the values are set, and the setters do not clamp, so a
                // stored placement outside the manager's range is shown unchanged.
                var minMaxLlpValue = CarParkLlpManager.Instance.LaneLinePositionMinValue;

                LineMin = minMaxLlpValue;
                LaneMin = minMaxLlpValue;

                var maxLlpValue = CarParkLlpManager.Instance.LaneLinePositionMaxValue;
                LineMax = maxLlpValue;
                LaneMax = maxLlpValue;

                PositionMin = minMaxLlpValue;

                PositionMax = maxLlpValue;

                LineLanePositionDisplayName = UILabels.LaneLinePosition.Localize();

                // The labels come from localizing the option's category objects themselves, while
                // the numeric selections come from their Value.
                FullOccupiedColorCategoryDisplayName =
                    _currentBoundOption
                        .FullOccupiedColorCategory
                        .Localize();

                NotFullOccupiedColorCategoryDisplayName =
                    _currentBoundOption
                        .NotFullOccupiedColorCategory
                        .Localize();
            }
        }

        /// <inheritdoc />
        public void UnBind()
        {
            // Only the placement is saved here, as an update token keyed by the option's owner id.
            // Colour categories reach the option solely through RestoreEditableValues.
            if (_currentBoundOption != null)
            {
                // ===============================================
                // Save Line/Lane/Position
                // ===============================================

                CarParkLlpManager.Instance.ProcessToken(
                    TokenFactory.UpdateLlpElementTokenRequestModule(
                        _currentBoundOption.Identifier.OwnerId, Lane, Line, Position
                   ));

                // Clearing the reference makes a later UnBind or RestoreEditableValues do nothing
                // until the next Bind.
                _currentBoundOption = null;
            }
        }

        /// <inheritdoc />
        public void RestoreEditableValues()
        {
            // Does nothing when nothing is bound, including after UnBind.
            if (_currentBoundOption != null)
            {
                // Overwrites the option's values with the view model's copies, whether or not the
                // user changed them.
                _currentBoundOption
                    .FullOccupiedColorCategory.Value = FullOccupiedColorCategory;

                _currentBoundOption
                    .NotFullOccupiedColorCategory.Value = NotFullOccupiedColorCategory;
            }
        }
        /// <summary>
        /// Header label for the placement editor, set by Bind.
        /// </summary>
        public string LineLanePositionDisplayName
        {
            get => _lineLanePositionDisplayName;
            set
            {
                if (_lineLanePositionDisplayName != value)
                {
                    _lineLanePositionDisplayName = value;
                    OnPropertyChanged(nameof(LineLanePositionDisplayName));
                }
            }
        }

        /// <summary>
        /// Label for the full-state category, localized from the bound option's category object.
        /// </summary>
        public string FullOccupiedColorCategoryDisplayName
        {
            get => _fullOccupiedColorCategoryDisplayName;
            set
            {
                if (_fullOccupiedColorCategoryDisplayName != value)
                {
                    _fullOccupiedColorCategoryDisplayName = value;
                    OnPropertyChanged(nameof(FullOccupiedColorCategoryDisplayName));
                }
            }
        }

        /// <summary>
        /// Label for the not-full-state category, built the same way from the other category
        /// object.
        /// </summary>
        public string NotFullOccupiedColorCategoryDisplayName
        {
            get => _notFullOccupiedColorCategoryDisplayName;
            set
            {
                if (_notFullOccupiedColorCategoryDisplayName != value)
                {
                    _notFullOccupiedColorCategoryDisplayName = value;
                    OnPropertyChanged(nameof(NotFullOccupiedColorCategoryDisplayName));
                }
            }
        }

        /// <summary>
        /// Kept only in the view model until UnBind sends it to the manager together with Lane and
        /// Position.
        /// </summary>
        public int Line
        {
            get => _line;
            set
            {
                if (_line != value)
                {
                    _line = value;
                    OnPropertyChanged(nameof(Line));
                }
            }
        }

        /// <summary>
        /// Set in Bind from the manager's shared minimum; Line itself is not checked against it.
        /// </summary>
        public int LineMin
        {
            get => _lineMin;
            set
            {
                if (_lineMin != value)
                {
                    _lineMin = value;
                    OnPropertyChanged(nameof(LineMin));
                }
            }
        }

        /// <summary>
        /// Set in Bind from the manager's shared maximum, the same value as LaneMax and
        /// PositionMax.
        /// </summary>
        public int LineMax
        {
            get => _lineMax;
            set
            {
                if (_lineMax != value)
                {
                    _lineMax = value;
                    OnPropertyChanged(nameof(LineMax));
                }
            }
        }

        /// <summary>
        /// Reset to 0 by Bind when the manager returns no placement for the owner.
        /// </summary>
        public int Lane
        {
            get => _lane;
            set
            {
                if (_lane != value)
                {
                    _lane = value;
                    OnPropertyChanged(nameof(Lane));
                }
            }
        }

        public int LaneMin
        {
            get => _laneMin;
            set
            {
                if (_laneMin != value)
                {
                    _laneMin = value;
                    OnPropertyChanged(nameof(LaneMin));
                }
            }
        }

        public int LaneMax
        {
            get => _laneMax;
            set
            {
                if (_laneMax != value)
                {
                    _laneMax = value;
                    OnPropertyChanged(nameof(LaneMax));
                }
            }
        }

        /// <summary>
        /// Saved in UnBind together with Line and Lane in a single update token.
        /// </summary>
        public int Position
        {
            get => _position;
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged(nameof(Position));
                }
            }
        }

        public int PositionMin
        {
            get => _positionMin;
            set
            {
                if (_positionMin != value)
                {
                    _positionMin = value;
                    OnPropertyChanged(nameof(PositionMin));
                }
            }
        }

        public int PositionMax
        {
            get => _positionMax;
            set
            {
                if (_positionMax != value)
                {
                    _positionMax = value;
                    OnPropertyChanged(nameof(PositionMax));
                }
            }
        }

        /// <summary>
        /// Integer selection for the full state, written back into the option only by
        /// RestoreEditableValues.
        /// </summary>
        public int FullOccupiedColorCategory
        {
            get => _fullOccupiedColorCategory;
            set
            {
                if (_fullOccupiedColorCategory != value)
                {
                    _fullOccupiedColorCategory = value;
                    OnPropertyChanged(nameof(FullOccupiedColorCategory));
                }
            }
        }

        /// <summary>
        /// Integer selection for the not-full state, handled the same way as
        /// FullOccupiedColorCategory.
        /// </summary>
        public int NotFullOccupiedColorCategory
        {
            get => _notFullOccupiedColorCategory;
            set
            {
                if (_notFullOccupiedColorCategory != value)
                {
                    _notFullOccupiedColorCategory = value;
                    OnPropertyChanged(nameof(NotFullOccupiedColorCategory));
                }
            }
        }

        #endregion
    }
}
