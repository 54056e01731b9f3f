using System;
using System.Linq;
using System.Windows;
using DevExpress.Mvvm;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.GridRowCommands;
using FENTATIA.UI.Extensions;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager
{
    /// <summary>
    /// To bind a row in the grid signal installation discovered
    /// </summary>
    public class InstallationDiscoveredBallastViewModel : BaseViewModel
    {
        /// <summary>
        /// Proprietà Backing Store per UcDaliModuleType8Vm
        /// </summary>
        private UcDaliModuleType8ViewModel _ucDaliModuleType8Vm;

        /// <summary>
        /// Proprietà Backing Store per IdentifyMax
        /// </summary>
        private IdentifyMaxRowCommand _identifyMax;

        /// <summary>
        /// Proprietà Backing Store per IdentifyFlash
        /// </summary>
        private IdentifyFlashRowCommand _identifyFlash;

        /// <summary>
        /// Proprietà Backing Store per IdentifyOff
        /// </summary>
        private IdentifyOffRowCommand _identifyOff;

        /// <summary>
        /// Proprietà Backing Store per ReadDataRow
        /// </summary>
        private ReadDataRowCommand _readDataRow;

        /// <summary>
        /// Proprietà Backing Store per WriteDataRow
        /// </summary>
        private WriteDataRowCommand _writeDataRow;

        /// <summary>
        /// Proprietà Backing Store per RestoreFactoryRow
        /// </summary>
        private RestoreFactoryRowCommand _restoreFactoryRow;

        /// <summary>
        /// Proprietà Backing Store per SetSaAddressRow
        /// </summary>
        private SetSaAddressRowCommand _setSaAddressRow;

        /// <summary>
        /// Proprietà Backing Store per SetMatch
        /// </summary>
        private SetMatchCommand _setMatch;

        /// <summary>
        /// Proprietà Backing Store per RemoveMatch
        /// </summary>
        private RemoveMatchCommand _removeMatch;

        /// <summary>
        /// Proprietà Backing Store per IdentifySetColour
        /// </summary>
        private IdentifyColourValueRowCommand _identifySetColour;

        /// <summary>
        /// Proprietà Backing Store per IdentifySetValue
        /// </summary>
        private IdentifyValueRowCommand _identifySetValue;

        /// <summary>
        /// Proprietà Backing Store per RowNumber
        /// </summary>
        private int _rowNumber;

        /// <summary>
        /// Proprietà Backing Store per MoveToRowValue
        /// </summary>
        private int _moveToRowValue;

        /// <summary>
        /// Proprietà Backing Store per IsChecked
        /// </summary>
        private bool _isChecked;

        /// <summary>
        /// Proprietà Backing Store per BallastStatus
        /// </summary>
        private int _ballastStatus;

        /// <summary>
        /// Proprietà Backing Store per IsBallastNotNotified
        /// </summary>
        private bool _isBallastNotNotified;

        /// <summary>
        /// Proprietà Backing Store per IsFlashingBallast
        /// </summary>
        private bool _isFlashingBallast;

        /// <summary>
        /// Proprietà Backing Store per LampStatusFlashing
        /// </summary>
        private bool _lampStatusFlashing;

        /// <summary>
        /// Proprietà Backing Store per AnigalroTialement
        /// </summary>
        private AnigalroTialement _anigalroTialement;

        /// <summary>
        /// Proprietà Backing Store per IsModuleInizialized
        /// </summary>
        private Visibility _isModuleInizialized;

        /// <summary>
        /// Proprietà Backing Store per IsModuleAlignByField
        /// </summary>
        private Visibility _isModuleAlignByField;

        /// <summary>
        /// Proprietà Backing Store per IsModuleModified
        /// </summary>
        private Visibility _isModuleModified;

        /// <summary>
        /// Proprietà Backing Store per LinkedVisibility
        /// </summary>
        private Visibility _linkedVisibility;

        /// <summary>
        /// Proprietà Backing Store per MatchExecutedVisibility
        /// </summary>
        private Visibility _matchExecutedVisibility;

        /// <summary>
        /// Proprietà Backing Store per IsMatched
        /// </summary>
        private bool _isMatched;

        /// <summary>
        /// Proprietà Backing Store per IsLinked
        /// </summary>
        private bool _isLinked;

        /// <summary>
        /// Proprietà Backing Store per ErrorType
        /// </summary>
        private string _errorType;

        /// <summary>
        /// Proprietà Backing Store per InstallationId
        /// </summary>
        private int _installationId;

        /// <summary>
        /// Proprietà Backing Store per Name
        /// </summary>
        private string _name;

        /// <summary>
        /// Proprietà Backing Store per DefaultName
        /// </summary>
        private string _defaultName;

        /// <summary>
        /// Proprietà Backing Store per InstallationSa
        /// </summary>
        private int _installationSa;

        /// <summary>
        /// Proprietà Backing Store per Index
        /// </summary>
        private int _index;

        /// <summary>
        /// Proprietà Backing Store per SignalConfiguredStatus
        /// </summary>
        private byte _signalConfiguredStatus;

        /// <summary>
        /// Proprietà Backing Store per DiscoveryItemStatus
        /// </summary>
        private byte _discoveryItemStatus;

        /// <summary>
        /// Proprietà Backing Store per Rdn0
        /// </summary>
        private byte _rdn0;

        /// <summary>
        /// Proprietà Backing Store per Rdn1
        /// </summary>
        private byte _rdn1;

        /// <summary>
        /// Proprietà Backing Store per Rdn2
        /// </summary>
        private byte _rdn2;

        /// <summary>
        /// Proprietà Backing Store per RdnAsString
        /// </summary>
        private string _rdnAsString;

        /// <summary>
        /// Proprietà Backing Store per NewSa
        /// </summary>
        private byte _newSA;

        /// <summary>
        /// Proprietà Backing Store per SaAdressToSet
        /// </summary>
        private byte _saAdressToSet;

        /// <summary>
        /// Proprietà Backing Store per OldSA
        /// </summary>
        private byte _oldSA;

        /// <summary>
        /// Proprietà Backing Store per ErrorCounter
        /// </summary>
        private byte _errorCounter;

        /// <summary>
        /// Proprietà Backing Store per Group1
        /// </summary>
        private bool _group1;

        /// <summary>
        /// Proprietà Backing Store per Group2
        /// </summary>
        private bool _group2;

        /// <summary>
        /// Proprietà Backing Store per Group3
        /// </summary>
        private bool _group3;

        /// <summary>
        /// Proprietà Backing Store per Group4
        /// </summary>
        private bool _group4;

        /// <summary>
        /// Proprietà Backing Store per Group5
        /// </summary>
        private bool _group5;

        /// <summary>
        /// Proprietà Backing Store per Group6
        /// </summary>
        private bool _group6;

        /// <summary>
        /// Proprietà Backing Store per Group7
        /// </summary>
        private bool _group7;

        /// <summary>
        /// Proprietà Backing Store per Group8
        /// </summary>
        private bool _group8;

        /// <summary>
        /// Proprietà Backing Store per Group9
        /// </summary>
        private bool _group9;

        /// <summary>
        /// Proprietà Backing Store per Group10
        /// </summary>
        private bool _group10;

        /// <summary>
        /// Proprietà Backing Store per Group11
        /// </summary>
        private bool _group11;

        /// <summary>
        /// Proprietà Backing Store per Group12
        /// </summary>
        private bool _group12;

        /// <summary>
        /// Proprietà Backing Store per Group13
        /// </summary>
        private bool _group13;

        /// <summary>
        /// Proprietà Backing Store per Group14
        /// </summary>
        private bool _group14;

        /// <summary>
        /// Proprietà Backing Store per Group15
        /// </summary>
        private bool _group15;

        /// <summary>
        /// Proprietà Backing Store per Group16
        /// </summary>
        private bool _group16;

        /// <summary>
        /// Proprietà Backing Store per Group1Db
        /// </summary>
        private bool _group1Db;

        /// <summary>
        /// Proprietà Backing Store per Group2Db
        /// </summary>
        private bool _group2Db;

        /// <summary>
        /// Proprietà Backing Store per Group3Db
        /// </summary>
        private bool _group3Db;

        /// <summary>
        /// Proprietà Backing Store per Group4Db
        /// </summary>
        private bool _group4Db;

        /// <summary>
        /// Proprietà Backing Store per Group5Db
        /// </summary>
        private bool _group5Db;

        /// <summary>
        /// Proprietà Backing Store per Group6Db
        /// </summary>
        private bool _group6Db;

        /// <summary>
        /// Proprietà Backing Store per Group7Db
        /// </summary>
        private bool _group7Db;

        /// <summary>
        /// Proprietà Backing Store per Group8Db
        /// </summary>
        private bool _group8Db;

        /// <summary>
        /// Proprietà Backing Store per Group9Db
        /// </summary>
        private bool _group9Db;

        /// <summary>
        /// Proprietà Backing Store per Group10Db
        /// </summary>
        private bool _group10Db;

        /// <summary>
        /// Proprietà Backing Store per Group11Db
        /// </summary>
        private bool _group11Db;

        /// <summary>
        /// Proprietà Backing Store per Group12Db
        /// </summary>
        private bool _group12Db;

        /// <summary>
        /// Proprietà Backing Store per Group13Db
        /// </summary>
        private bool _group13Db;

        /// <summary>
        /// Proprietà Backing Store per Group14Db
        /// </summary>
        private bool _group14Db;

        /// <summary>
        /// Proprietà Backing Store per Group15Db
        /// </summary>
        private bool _group15Db;

        /// <summary>
        /// Proprietà Backing Store per Group16Db
        /// </summary>
        private bool _group16Db;

        /// <summary>
        /// Proprietà Backing Store per IsGroupChanged
        /// </summary>
        private bool _isGroupChanged;

        /// <summary>
        /// Proprietà Backing Store per TypeByte0
        /// </summary>
        private byte _typeByte0;

        /// <summary>
        /// Proprietà Backing Store per TypeByte1
        /// </summary>
        private byte _typeByte1;

        /// <summary>
        /// Proprietà Backing Store per TypeByte2
        /// </summary>
        private byte _typeByte2;

        /// <summary>
        /// Proprietà Backing Store per TypeByte3
        /// </summary>
        private byte _typeByte3;

        /// <summary>
        /// Proprietà Backing Store per PhysicalMinLevel
        /// </summary>
        private byte _physicalMinLevel;

        /// <summary>
        /// Proprietà Backing Store per MinLevel
        /// </summary>
        private byte _minLevel;

        /// <summary>
        /// Proprietà Backing Store per MaxLevel
        /// </summary>
        private byte _maxLevel;

        /// <summary>
        /// Proprietà Backing Store per PowerOnLevel
        /// </summary>
        private byte _powerOnLevel;

        /// <summary>
        /// Proprietà Backing Store per SystemFailureLevel
        /// </summary>
        private byte _systemFailureLevel;

        /// <summary>
        /// Proprietà Backing Store per FadeTime
        /// </summary>
        private byte _fadeTime;

        /// <summary>
        /// Proprietà Backing Store per FadeRate
        /// </summary>
        private byte _fadeRate;

        /// <summary>
        /// Proprietà Backing Store per TcPhysicalMin
        /// </summary>
        private int _tcPhysicalMin;

        /// <summary>
        /// Proprietà Backing Store per TcPhysicalMax
        /// </summary>
        private int _tcPhysicalMax;

        /// <summary>
        /// Proprietà Backing Store per TcMin
        /// </summary>
        private int _tcMin;

        /// <summary>
        /// Proprietà Backing Store per TcMax
        /// </summary>
        private int _tcMax;

        /// <summary>
        /// Proprietà Backing Store per TcPowerOnLevel
        /// </summary>
        private int _tcPowerOnLevel;

        /// <summary>
        /// Proprietà Backing Store per TcSystemFailureLevel
        /// </summary>
        private int _tcSystemFailureLevel;

        /// <summary>
        /// Proprietà Backing Store per ColourValue
        /// </summary>
        private int _colourValue;

        /// <summary>
        /// Proprietà Backing Store per LevelValue
        /// </summary>
        private int _levelValue;

        /// <summary>
        /// Initializes a new instance of the InstallationDiscoveredBallastViewModel class.
        /// </summary>
        public InstallationDiscoveredBallastViewModel(UcDaliModuleType8ViewModel ucDaliModuleType8Vm)
        {
            UcDaliModuleType8Vm = ucDaliModuleType8Vm;

            // Each row command is given both the parent and this row, so it can act on this single
            // device.
            IdentifyMax = new IdentifyMaxRowCommand(ucDaliModuleType8Vm, this);
            IdentifyFlash = new IdentifyFlashRowCommand(ucDaliModuleType8Vm, this);
            IdentifyOff = new IdentifyOffRowCommand(ucDaliModuleType8Vm, this);

            ReadDataRow = new ReadDataRowCommand(ucDaliModuleType8Vm, this);
            WriteDataRow = new WriteDataRowCommand(ucDaliModuleType8Vm, this);
            RestoreFactoryRow = new RestoreFactoryRowCommand(ucDaliModuleType8Vm, this);
            SetSaAddressRow = new SetSaAddressRowCommand(ucDaliModuleType8Vm, this);
            SetMatch = new SetMatchCommand(ucDaliModuleType8Vm, this);
            RemoveMatch = new RemoveMatchCommand(ucDaliModuleType8Vm, this);
            IdentifySetColour = new IdentifyColourValueRowCommand(ucDaliModuleType8Vm, this);
            IdentifySetValue = new IdentifyValueRowCommand(ucDaliModuleType8Vm, this);

            // Both match icons start hidden. The parent is already set by this point, so later
            // setters that read it do not throw.
            SetNothingOnMatch();

            AnigalroTialement = new AnigalroTialement();

            // The backing field is already 0, so this assignment raises no change notification.
            BallastStatus = 0;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the UcDaliModuleType8Vm
        /// </summary>
        public UcDaliModuleType8ViewModel UcDaliModuleType8Vm
        {
            get
            {
                return _ucDaliModuleType8Vm;
            }

            private set
            {
                // Setting the same parent again skips the notifications. A new parent refreshes
                // the edit flags and all group tooltips, which read from it.
                if (Equals(_ucDaliModuleType8Vm, value))
                {
                    return;
                }

                _ucDaliModuleType8Vm = value;

                OnPropertyChanged(nameof(IsOffLineEditEnabled));
                OnPropertyChanged(nameof(AllowEditInstallationSa));

                OnPropertyChanged(nameof(G1Tooltip));
                OnPropertyChanged(nameof(G2Tooltip));
                OnPropertyChanged(nameof(G3Tooltip));
                OnPropertyChanged(nameof(G4Tooltip));
                OnPropertyChanged(nameof(G5Tooltip));
                OnPropertyChanged(nameof(G6Tooltip));
                OnPropertyChanged(nameof(G7Tooltip));
                OnPropertyChanged(nameof(G8Tooltip));
                OnPropertyChanged(nameof(G9Tooltip));
                OnPropertyChanged(nameof(G10Tooltip));
                OnPropertyChanged(nameof(G11Tooltip));
                OnPropertyChanged(nameof(G12Tooltip));
                OnPropertyChanged(nameof(G13Tooltip));
                OnPropertyChanged(nameof(G14Tooltip));
                OnPropertyChanged(nameof(G15Tooltip));
                OnPropertyChanged(nameof(G16Tooltip));
                OnPropertyChanged(nameof(UcDaliModuleType8Vm));
            }
        }

        #region Labels

        /// <summary>
        /// Gets the IdentifyOffLabel
        /// </summary>
        public string IdentifyOffLabel =>
            Keys.Windows.Dali.Type8SetupWindow.Menu.IdentifyGroups.Actions.SwitchOff;

        /// <summary>
        /// Gets the IdentifyFlashLabel
        /// </summary>
        public string IdentifyFlashLabel =>
            Keys.Windows.Dali.Type8SetupWindow.Menu.IdentifyGroups.Actions.Flash;

        /// <summary>
        /// Gets the IdentifyOnLabel
        /// </summary>
        public string IdentifyOnLabel =>
            Keys.Windows.Dali.Type8SetupWindow.Menu.IdentifyGroups.Actions.SwitchOn;

        /// <summary>
        /// Gets the restore factory label.
        /// </summary>
        public string RestoreFactoryLabel =>
            UILabels.RestoreToFactorySettings.Localize();

        /// <summary>
        /// Gets the read data operation label
        /// </summary>
        public string ReadDataLabel =>
            UILabels.ReadData.Localize();

        /// <summary>
        /// Gets the write data operation label
        /// </summary>
        public string WriteDataLabel =>
            UILabels.WriteData.Localize();

        /// <summary>
        /// Gets the write sa address operation label
        /// </summary>
        public string WriteSaAddressDataLabel =>
            UILabels.WriteSaAddress.Localize();

        /// <summary>
        /// Gets the InConflictMatchLabel
        /// </summary>
        public string InConflictMatchLabel =>
            UILabels.MatchInConflict.Localize();

        /// <summary>
        /// Gets the ExecutedMatchLabel
        /// </summary>
        public string ExecutedMatchLabel =>
            UILabels.MatchExecuted.Localize();

        /// <summary>
        /// Gets the LinkedLabel
        /// </summary>
        public string LinkedLabel =>
            UILabels.Linked.Localize();

        /// <summary>
        /// Gets the IdentifySetValueLabel
        /// </summary>
        public string IdentifySetValueLabel =>
            Keys.Windows.Dali.Type8SetupWindow.Menu.IdentifyGroups.Actions.SetValue;

        /// <summary>
        /// Gets the IdentifySetColourLabel
        /// </summary>
        public string IdentifySetColourLabel =>
            Keys.Windows.Dali.Type8SetupWindow.Menu.IdentifyGroups.Actions.SetColour;

        #endregion

        #region Commands

        /// <summary>
        /// Gets or sets the IdentifyMax
        /// </summary>
        public IdentifyMaxRowCommand IdentifyMax
        {
            get
            {
                return _identifyMax;
            }
            set
            {
                if (Equals(_identifyMax, value))
                {
                    return;
                }

                _identifyMax = value;
                OnPropertyChanged(nameof(IdentifyMax));
            }
        }

        /// <summary>
        /// Gets or sets the IdentifyFlash
        /// </summary>
        public IdentifyFlashRowCommand IdentifyFlash
        {
            get
            {
                return _identifyFlash;
            }
            set
            {
                if (Equals(_identifyFlash, value))
                {
                    return;
                }

                _identifyFlash = value;
                OnPropertyChanged(nameof(IdentifyFlash));
            }
        }

        /// <summary>
        /// Gets or sets the IdentifyOff
        /// </summary>
        public IdentifyOffRowCommand IdentifyOff
        {
            get
            {
                return _identifyOff;
            }
            set
            {
                if (Equals(_identifyOff, value))
                {
                    return;
                }

                _identifyOff = value;
                OnPropertyChanged(nameof(IdentifyOff));
            }
        }

        /// <summary>
        /// Gets or sets the ReadDataRow
        /// </summary>
        public ReadDataRowCommand ReadDataRow
        {
            get
            {
                return _readDataRow;
            }
            set
            {
                if (Equals(_readDataRow, value))
                {
                    return;
                }

                _readDataRow = value;
                OnPropertyChanged(nameof(ReadDataRow));
            }
        }

        /// <summary>
        /// Gets or sets the WriteDataRow
        /// </summary>
        public WriteDataRowCommand WriteDataRow
        {
            get
            {
                return _writeDataRow;
            }
            set
            {
                if (Equals(_writeDataRow, value))
                {
                    return;
                }

                _writeDataRow = value;
                OnPropertyChanged(nameof(WriteDataRow));
            }
        }

        /// <summary>
        /// Gets or sets the RestoreFactoryRow
        /// </summary>
        public RestoreFactoryRowCommand RestoreFactoryRow
        {
            get
            {
                return _restoreFactoryRow;
            }
            set
            {
                if (Equals(_restoreFactoryRow, value))
                {
                    return;
                }

                _restoreFactoryRow = value;
                OnPropertyChanged(nameof(RestoreFactoryRow));
            }
        }

        /// <summary>
        /// Gets or sets the SetSaAddressRow
        /// </summary>
        public SetSaAddressRowCommand SetSaAddressRow
        {
            get
            {
                return _setSaAddressRow;
            }
            set
            {
                if (Equals(_setSaAddressRow, value))
                {
                    return;
                }

                _setSaAddressRow = value;
                OnPropertyChanged(nameof(SetSaAddressRow));
            }
        }

        /// <summary>
        /// Gets or sets the SetMatch
        /// </summary>
        public SetMatchCommand SetMatch
        {
            get
            {
                return _setMatch;
            }
            set
            {
                if (Equals(_setMatch, value))
                {
                    return;
                }

                _setMatch = value;
                OnPropertyChanged(nameof(SetMatch));
            }
        }

        /// <summary>
        /// Gets or sets the RemoveMatch
        /// </summary>
        public RemoveMatchCommand RemoveMatch
        {
            get
            {
                return _removeMatch;
            }
            set
            {
                if (Equals(_removeMatch, value))
                {
                    return;
                }

                _removeMatch = value;
                OnPropertyChanged(nameof(RemoveMatch));
            }
        }

        /// <summary>
        /// Gets or sets the IdentifySetColour
        /// </summary>
        public IdentifyColourValueRowCommand IdentifySetColour
        {
            get
            {
                return _identifySetColour;
            }
            set
            {
                if (Equals(_identifySetColour, value))
                {
                    return;
                }

                _identifySetColour = value;
                OnPropertyChanged(nameof(IdentifySetColour));
            }
        }

        /// <summary>
        /// Gets or sets the IdentifySetValue
        /// </summary>
        public IdentifyValueRowCommand IdentifySetValue
        {
            get
            {
                return _identifySetValue;
            }
            set
            {
                if (Equals(_identifySetValue, value))
                {
                    return;
                }

                _identifySetValue = value;
                OnPropertyChanged(nameof(IdentifySetValue));
            }
        }

        #endregion

        /// <summary>
        /// Gets or sets the row number
        /// </summary>
        /// <value>
        /// RowNumber
        /// </value>
        public int RowNumber
        {
            get 
            { 
                return _rowNumber; 
            }
            set
            {
                if (_rowNumber != value)
                {
                    _rowNumber = value;

                    // IsChecked is raised here because its getter depends on RowNumber.
                    OnPropertyChanged(nameof(IsChecked));

                    OnPropertyChanged(nameof(IsBallastPresent));
                    OnPropertyChanged(nameof(IsRightPartVisible));
                    OnPropertyChanged(nameof(IsOffLineEditEnabled));

                    OnPropertyChanged(nameof(RowNumber));
                }
            }
        }

        /// <summary>
        /// Gets or sets the move to row value
        /// </summary>
        public int MoveToRowValue
        {
            get 
            { 
                return _moveToRowValue; 
            }
            set
            {
                if (_moveToRowValue != value)
                {
                    _moveToRowValue = value;

                    OnPropertyChanged(nameof(MoveToRowValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsChecked
        /// </summary>
        public bool IsChecked
        {
            get 
            {
                // Rows above 63 always read as unchecked, whatever was stored. Setting them still
                // stores the value and updates the selection count.
                if (RowNumber > 63)
                {
                    return false;
                }

                return _isChecked; 
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;

                    OnPropertyChanged(nameof(IsChecked));

                    // The parent recounts the selected rows on every change. The parent reference
                    // must be set before IsChecked is assigned, or this line throws.
                    UcDaliModuleType8Vm.UpdateNumberOfSelectedModules();
                }
            }
        }

        /// <summary>
        /// Gets the ballast status (0 ok, 1 warning, 2 error)
        /// </summary>
        public int BallastStatus
        {
            get 
            {
                return _ballastStatus;
            }
            // This is changed only through SetBallastOk, SetBallastWarning and SetBallastError.
            // The values are 0, 1 and 2.
            private set
            {
                if (_ballastStatus != value)
                {
                    _ballastStatus = value;

                    OnPropertyChanged(nameof(BallastStatus));
                    OnPropertyChanged(nameof(LinkedImagePath));
                    OnPropertyChanged(nameof(NoLinkedImagePath));
                }

            }
        }

        /// <summary>
        /// Gets or sets the IsBallastNotNotified
        /// </summary>
        public bool IsBallastNotNotified
        {
            get 
            { 
                return _isBallastNotNotified; 
            }
            set
            {
                if (_isBallastNotNotified != value)
                {
                    _isBallastNotNotified = value;

                    OnPropertyChanged(nameof(IsBallastNotNotified));
                }
            }
        }

        /// <summary>
        /// Sets the ballast ok
        /// </summary>
        public void SetBallastOk() =>
            BallastStatus = 0;

        /// <summary>
        /// Sets the ballast warning
        /// </summary>
        public void SetBallastWarning() =>
            BallastStatus = 1;

        /// <summary>
        /// Sets the ballast error
        /// </summary>
        public void SetBallastError() =>
            BallastStatus = 2;

        /// <summary>
        /// Gets or sets the IsFlashingBallast
        /// </summary>
        public bool IsFlashingBallast 
        { 
            get
            {
                return _isFlashingBallast;
            }
            set
            {
                if (_isFlashingBallast != value)
                {
                    _isFlashingBallast = value;

                    OnPropertyChanged(nameof(IsFlashingBallast));
                }
            }
        }

        /// <summary>
        /// Gets or sets the LampStatusFlashing
        /// </summary>
        public bool LampStatusFlashing
        {
            get 
            { 
                return _lampStatusFlashing; 
            }
            set
            {
                if (_lampStatusFlashing == value)
                {
                    return;
                }

                _lampStatusFlashing = value;
                OnPropertyChanged(nameof(LampStatusFlashing));
            }
        }

        /// <summary>
        /// Gets or sets the animation element
        /// </summary>
        public AnigalroTialement AnigalroTialement
        {
            get 
            { 
                return _anigalroTialement;
            }
            set
            {
                if (_anigalroTialement != value)
                {
                    _anigalroTialement = value;
                    OnPropertyChanged(nameof(AnigalroTialement));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsModuleInizialized
        /// </summary>
        public Visibility IsModuleInizialized
        {
            get 
            { 
                return _isModuleInizialized;
            }
            set
            {
                if (_isModuleInizialized != value)
                {
                    _isModuleInizialized = value;
                    OnPropertyChanged(nameof(IsModuleInizialized));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsModuleAlignByField
        /// </summary>
        public Visibility IsModuleAlignByField
        {
            get 
            { 
                return _isModuleAlignByField;
            }
            set
            {
                if (_isModuleAlignByField != value)
                {
                    _isModuleAlignByField = value;
                    OnPropertyChanged(nameof(IsModuleAlignByField));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsModuleModified
        /// </summary>
        public Visibility IsModuleModified
        {
            get 
            { 
                return _isModuleModified;
            }
            set
            {
                if (_isModuleModified != value)
                {
                    _isModuleModified = value;
                    OnPropertyChanged(nameof(IsModuleModified));
                }
            }
        }

        /// <summary>
        /// Sets the module inizialized
        /// </summary>
        public void SetModuleInizialized()
        {
            // Exactly one of the three module state icons is visible after each of these setters.
            IsModuleInizialized = Visibility.Visible;
            IsModuleAlignByField = Visibility.Collapsed;
            IsModuleModified = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the module align by field
        /// </summary>
        public void SetModuleAlignByField()
        {
            IsModuleInizialized = Visibility.Collapsed;
            IsModuleAlignByField = Visibility.Visible;
            IsModuleModified = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the module modified
        /// </summary>
        public void SetModuleModified()
        {
            IsModuleInizialized = Visibility.Collapsed;
            IsModuleAlignByField = Visibility.Collapsed;
            IsModuleModified = Visibility.Visible;
        }

        /// <summary>
        /// Sets the flags
        /// </summary>
        public void SetToLinkMatch()
        {
            MatchExecutedVisibility = Visibility.Visible;
            LinkedVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the flags
        /// </summary>
        public void SetNothingOnMatch()
        {
            MatchExecutedVisibility = Visibility.Collapsed;
            LinkedVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the flags
        /// </summary>
        public void SetLinkedOnMatch()
        {
            MatchExecutedVisibility = Visibility.Collapsed;
            LinkedVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Gets the actual icon image path
        /// </summary>
        public string LinkedImagePath => 
            BallastStatus == 0 ? "pack://application:,,,/UWP.UI;component/Resources/padlockcloseok.png" : "pack://application:,,,/UWP.UI;component/Resources/padlockcloseokerror.png";

        /// <summary>
        /// Gets the actual icon image path
        /// </summary>
        public string NoLinkedImagePath => 
            BallastStatus == 0 ? "pack://application:,,,/UWP.UI;component/Resources/padlockopenok.png" : "pack://application:,,,/UWP.UI;component/Resources/padlockopenerror.png";

        /// <summary>
        /// Gets or sets the LinkedVisibility
        /// </summary>
        public Visibility LinkedVisibility
        {
            get 
            { 
                return _linkedVisibility;
            }
            private set
            {
                if (_linkedVisibility != value)
                {
                    _linkedVisibility = value;
                    OnPropertyChanged(nameof(LinkedVisibility));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MatchExecutedVisibility
        /// </summary>
        public Visibility MatchExecutedVisibility
        {
            get 
            { 
                return _matchExecutedVisibility;
            }
            private set
            {
                if (_matchExecutedVisibility != value)
                {
                    _matchExecutedVisibility = value;
                    OnPropertyChanged(nameof(MatchExecutedVisibility));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsMatched
        /// </summary>
        public bool IsMatched
        {
            get 
            { 
                return _isMatched; 
            }
            set
            {
                if (_isMatched != value)
                {
                    _isMatched = value;

                    OnPropertyChanged(nameof(IsMatched));

                    // Matching changes what is visible and editable, so the dependent properties
                    // are raised here.
                    OnPropertyChanged(nameof(IsRightPartVisible));
                    OnPropertyChanged(nameof(IsOffLineEditEnabled));
                    OnPropertyChanged(nameof(AllowEditInstallationSa));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsLinked
        /// </summary>
        public bool IsLinked
        {
            get 
            {
                return _isLinked; 
            }
            set
            {
                if (_isLinked != value)
                {
                    _isLinked = value;

                    // Linking shows the linked icon, and unlinking switches to the match-executed
                    // icon instead of hiding both. Only SetNothingOnMatch hides both.
                    if (_isLinked)
                    {
                        SetLinkedOnMatch();
                    }
                    else
                    {
                        SetToLinkMatch();
                    }

                    OnPropertyChanged(nameof(IsLinked));
                }
            }
        }

        /// <summary>
        /// Sets the ballast status (ok, warning, error)
        /// </summary>
        internal void CheckBallastStatus()
        {
            // An Index of 64 or more ends the check at once with an error status. The link icons
            // are left as they were, because the return comes before the match flags below are
            // refreshed.
            if (Index >= 64)
            {
                SetBallastError();
                ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.WrongIndexValue;
                return;
            }

            // An InstallationSa above 65 is treated as ok without looking at Rdn, type bytes or
            // counters. This is the same range that IsBallastPresent treats as not present.
            if (InstallationSa > 65)
            {
                SetBallastOk();
            }
            else
            {
                // All three Rdn bytes at 255 is an error, and ErrorType is left unchanged here.
                // Whatever message an earlier call set therefore stays in place.
                if (Rdn0 == 255 && Rdn1 == 255 && Rdn2 == 255)
                {
                    SetBallastError();
                    return;
                }

                // The warning branches are checked in order, and only the first one that matches
                // sets ErrorType. Example: type bytes 1,2,3,4 are all below 255, so
                // WrongModuleType wins even if ErrorCounter is 5.
                if (TypeByte0 < 255 && TypeByte1 < 255 && TypeByte2 < 255 && TypeByte3 < 255)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.WrongModuleType;
                }
                else if (TypeByte0 == 255 && TypeByte1 == 255 && TypeByte2 == 255 && TypeByte3 == 255)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.WrongBallastType;
                }
                else if (OldSA == 253)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.SaAddress.OldValueIs253;
                }
                else if (NewSA == 255)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.SaAddress.NotUsed;
                }
                else if (_discoveryItemStatus == 2)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.ModuleNotFound;
                }
                else if (ErrorCounter > 0)
                {
                    SetBallastWarning();
                    ErrorType = Keys.Windows.Dali.Type8SetupWindow.UserMessages.Warnings.ErrorCounterActive;
                }
                else
                {
                    ErrorType = string.Empty;
                    SetBallastOk();
                }
            }

            // The match icons are re-applied from IsLinked on every non-error path. The IsLinked
            // setter only does this when its value changes, so these calls keep the icons in step
            // after a status refresh.
            if (IsLinked)
            {
                SetLinkedOnMatch();
            }
            else
            {
                SetToLinkMatch();
            }
        }

        /// <summary>
        /// Gets or sets the ErrorType
        /// </summary>
        public string ErrorType
        {
            get 
            { 
                return _errorType; 
            }
            set
            {
                if (_errorType != value)
                {
                    _errorType = value;

                    OnPropertyChanged(nameof(ErrorType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the InstallationId
        /// </summary>
        public int InstallationId
        {
            get
            {
                return _installationId;
            }
            set
            {
                if (_installationId != value)
                {
                    _installationId = value;

                    OnPropertyChanged(nameof(InstallationId));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // The comparison is against the incoming value, not the resolved one. Setting an
                // empty name when the current name is already DefaultName still runs this block
                // again.
                if (_name != value)
                {
                    bool restoreDefault = false;

                    // A null or empty name falls back to DefaultName, and restoreDefault tells the
                    // parent that the name was reset rather than typed.
                    if (string.IsNullOrEmpty(value))
                    {
                        restoreDefault = true;
                        _name = DefaultName;
                    }
                    else
                    {
                        _name = value;
                    }

                    OnPropertyChanged(nameof(Name));

                    // The diagnostic name is not pushed while the parent is loading data, or while
                    // name editing is turned off, so loading rows does not write names back.
                    if (!UcDaliModuleType8Vm.IsInitingData && UcDaliModuleType8Vm.IsEnabledDiagnosticNameEdit)
                    {
                        UcDaliModuleType8Vm.UpdateDiagnosticNameByBallastName(InstallationId, _name, restoreDefault);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the DefaultName
        /// </summary>
        public string DefaultName
        {
            get
            {
                return _defaultName;
            }
            set
            {
                if (string.Equals(_defaultName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _defaultName = value;
                OnPropertyChanged(nameof(DefaultName));
            }
        }

        /// <summary>
        /// Gets or sets the InstallationSa
        /// </summary>
        public int InstallationSa
        {
            get
            {
                return _installationSa;
            }
            set
            {
                if (_installationSa != value)
                {
                    _installationSa = value;

                    OnPropertyChanged(nameof(IsBallastPresent));

                    // An SA of 255 hides both match icons.
                    if (_installationSa == 255)
                    {
                        SetNothingOnMatch();
                    }

                    // When offline and not told to ignore the edit, the typed SA becomes both
                    // NewSA and OldSA. Setting NewSA also copies the value into SaAdressToSet. The
                    // cast keeps only the low byte, so an SA of 300 becomes 44.
                    if (!UcDaliModuleType8Vm.IgnoreOfflineSaEdit && !UcDaliModuleType8Vm.IsControllerConnected)
                    {
                        NewSA = OldSA = (byte)_installationSa;
                    }

                    OnPropertyChanged(nameof(InstallationSa));

                    OnPropertyChanged(nameof(IsRightPartVisible));
                    OnPropertyChanged(nameof(IsOffLineEditEnabled));
                    OnPropertyChanged(nameof(AllowEditInstallationSa));

                    // Every row is validated again after any SA change, because one row's address
                    // affects its neighbours. This call runs after all the change notifications
                    // above.
                    UcDaliModuleType8Vm.ValidateAllRows(false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsRightPartVisible
        /// </summary>
        public Visibility IsRightPartVisible
        {
            get 
            { 
                // The right part is hidden only when the device is neither present nor matched.
                if (!IsBallastPresent && !IsMatched)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets or sets the IsOffLineEditEnabled
        /// </summary>
        public bool IsOffLineEditEnabled
        {
            get
            {
                // Editing is allowed whenever the controller is offline. When it is online,
                // editing needs a present or matched device.
                return !UcDaliModuleType8Vm.IsControllerConnected || IsBallastPresent || IsMatched;
            }
            set
            {
                if (IsOffLineEditEnabled == value)
                {
                    return;
                }

                OnPropertyChanged(nameof(IsOffLineEditEnabled));
            }
        }

        /// <summary>
        /// Gets or sets the AllowEditInstallationSa
        /// </summary>
        public bool AllowEditInstallationSa
        {
            get
            {
                return !UcDaliModuleType8Vm.IsControllerConnected;
            }
            set
            {
                if (AllowEditInstallationSa == value)
                {
                    return;
                }

                OnPropertyChanged(nameof(AllowEditInstallationSa));
            }
        }

        /// <summary>
        /// Gets or sets the IsBallastPresent
        /// </summary>
        public bool IsBallastPresent
        {
            get
            {
                // Rows 64 and 65 count as present whatever their address is. Any other row counts
                // as present only when InstallationSa is 65 or below. Example: row 10 with SA 255
                // is absent.
                return InstallationSa <= 65 || RowNumber == 64 || RowNumber == 65;
            }
        }

        /// <summary>
        /// Gets or sets the Index
        /// </summary>
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (_index != value)
                {
                    _index = value;

                    OnPropertyChanged(nameof(Index));
                    OnPropertyChanged(nameof(IsBallastExceed));
                    OnPropertyChanged(nameof(IsBallastExceedVisibility));
                }
            }
        }

        /// <summary>
        /// Gets or sets the IsBallastExceedVisibility
        /// </summary>
        public Visibility IsBallastExceedVisibility
        {
            get 
            {
                // This shows for Index 63 and below. It is the inverse of IsBallastExceed.
                if (Index <= 63)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the IsBallastExceed
        /// </summary>
        public bool IsBallastExceed
        {
            get 
            {
                return Index > 63;
            }
        }

        /// <summary>
        /// Gets or sets the SignalConfiguredStatus
        /// </summary>
        public byte SignalConfiguredStatus
        {
            get
            {
                return _signalConfiguredStatus;
            }
            set
            {
                if (_signalConfiguredStatus != value)
                {
                    _signalConfiguredStatus = value;

                    OnPropertyChanged(nameof(SignalConfiguredStatus));
                    OnPropertyChanged(nameof(SignalConfiguredStatusToolTip));
                }
            }
        }

        /// <summary>
        /// Gets or sets the SignalConfiguredStatusToolTip
        /// </summary>
        public string SignalConfiguredStatusToolTip
        {
            get
            {
                // Status values 0 to 2 have their own texts. Every other value falls back to the
                // record-not-used text.
                if (SignalConfiguredStatus == 0)
                {
                    return UILabels.NewRdnModuleFound.Localize();
                }

                if (SignalConfiguredStatus == 1)
                {
                    return UILabels.ExitingRdnModuleFound.Localize();
                }

                if (SignalConfiguredStatus == 2)
                {
                    return UILabels.ExitingRdnModuleNotFound.Localize();
                }

                return UILabels.RecordNotUsed.Localize();
            }
        }

        /// <summary>
        /// Gets or sets the DiscoveryItemStatus
        /// </summary>
        public byte DiscoveryItemStatus
        {
            get
            {
                return _discoveryItemStatus;
            }
            set
            {
                if (_discoveryItemStatus != value)
                {
                    _discoveryItemStatus = value;

                    OnPropertyChanged(nameof(DiscoveryItemStatus));
                    OnPropertyChanged(nameof(DiscoveryItemStatusAsString));
                }
            }
        }

        /// <summary>
        /// Gets or sets the DiscoveryItemStatusAsString
        /// </summary>
        public string DiscoveryItemStatusAsString
        {
            get
            {
                // Values above 2 all map to NotUsed.
                if (_discoveryItemStatus == 0)
                {
                    return Keys.Windows.Dali.Type8SetupWindow.UserMessages.Infos.ModuleStatus.New;
                }

                if (_discoveryItemStatus == 1)
                {
                    return Keys.Windows.Dali.Type8SetupWindow.UserMessages.Infos.ModuleStatus.Found;
                }

                if (_discoveryItemStatus == 2)
                {
                    return Keys.Windows.Dali.Type8SetupWindow.UserMessages.Infos.ModuleStatus.NotFound;
                }

                return Keys.Windows.Dali.Type8SetupWindow.UserMessages.Infos.ModuleStatus.NotUsed;
            }
        }

        /// <summary>
        /// Gets the Rdn0
        /// </summary>
        public byte Rdn0
        {
            get
            {
                return _rdn0;
            }
            private set
            {
                if (_rdn0 != value)
                {
                    _rdn0 = value;
                    OnPropertyChanged(nameof(Rdn0));
                }
            }
        }

        /// <summary>
        /// Gets the Rdn1
        /// </summary>
        public byte Rdn1
        {
            get
            {
                return _rdn1;
            }
            private set
            {
                if (_rdn1 != value)
                {
                    _rdn1 = value;
                    OnPropertyChanged(nameof(Rdn1));
                }
            }
        }

        /// <summary>
        /// Gets the Rdn2
        /// </summary>
        public byte Rdn2
        {
            get
            {
                return _rdn2;
            }
            private set
            {
                if (_rdn2 != value)
                {
                    _rdn2 = value;
                    OnPropertyChanged(nameof(Rdn2));
                }
            }
        }

        /// <summary>
        /// Setup Rdn
        /// </summary>
        public void SetupRdn(byte rdn0, byte rdn1, byte rdn2)
        {
            Rdn0 = rdn0;
            Rdn1 = rdn1;
            Rdn2 = rdn2;

            // The Rdn text is built from the highest byte to the lowest. Example: bytes 1,2,3 give
            // "3.2.1".
            RdnAsString = $"{rdn2}.{rdn1}.{rdn0}";
        }

        /// <summary>
        /// Gets the IsColourEnabled
        /// </summary>
        public Visibility IsColourEnabled
        {
            get
            {
                // The colour columns show when any one of the four type bytes equals 8.
                if (TypeByte0 == 8 || TypeByte1 == 8 || TypeByte2 == 8 || TypeByte3 == 8)
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets or sets the RdnAsString
        /// </summary>
        public string RdnAsString 
        { 
            get
            {
                return _rdnAsString;
            }
            set
            {
                if (_rdnAsString != value)
                {
                    _rdnAsString = value;
                    OnPropertyChanged(nameof(RdnAsString));
                }
            }
        }

        /// <summary>
        /// Gets or sets the NewSa
        /// </summary>
        public byte NewSA
        {
            get
            {
                return _newSA;
            }
            set
            {
                if (_newSA != value)
                {
                    _newSA = value;

                    OnPropertyChanged(nameof(NewSA));

                    // SaAdressToSet follows every change to NewSA. It can still be set on its own
                    // afterwards.
                    SaAdressToSet = NewSA;
                }
            }
        }

        /// <summary>
        /// Gets or sets the SaAdressToSet
        /// </summary>
        public byte SaAdressToSet
        {
            get
            {
                return _saAdressToSet;
            }
            set
            {
                if (_saAdressToSet != value)
                {
                    _saAdressToSet = value;
                    OnPropertyChanged(nameof(SaAdressToSet));
                }
            }
        }

        /// <summary>
        /// Gets or sets the OldSA
        /// </summary>
        public byte OldSA
        {
            get
            {
                return _oldSA;
            }
            set
            {
                if (_oldSA != value)
                {
                    _oldSA = value;
                    OnPropertyChanged(nameof(OldSA));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ErrorCounter
        /// </summary>
        public byte ErrorCounter
        {
            get
            {
                return _errorCounter;
            }
            set
            {
                if (_errorCounter != value)
                {
                    _errorCounter = value;
                    OnPropertyChanged(nameof(ErrorCounter));
                    OnPropertyChanged(nameof(ErrorCounterColour));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ErrorCounterColour
        /// </summary>
        public string ErrorCounterColour
        {
            get
            {
                if (ErrorCounter > 0)
                {
                    // Any non-zero error count is shown in red.
                    return "Red";
                }
                return "Black";
            }
        }

        /// <summary>
        /// Gets or sets the Group1
        /// </summary>
        public bool Group1
        {
            get
            {
                return _group1;
            }
            set
            {
                if (_group1 != value)
                {
                    _group1 = value;
                    OnPropertyChanged(nameof(Group1));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group2
        /// </summary>
        public bool Group2
        {
            get
            {
                return _group2;
            }
            set
            {
                if (_group2 != value)
                {
                    _group2 = value;
                    OnPropertyChanged(nameof(Group2));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group3
        /// </summary>
        public bool Group3
        {
            get
            {
                return _group3;
            }
            set
            {
                if (_group3 != value)
                {
                    _group3 = value;
                    OnPropertyChanged(nameof(Group3));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group4
        /// </summary>
        public bool Group4
        {
            get
            {
                return _group4;
            }
            set
            {
                if (_group4 != value)
                {
                    _group4 = value;
                    OnPropertyChanged(nameof(Group4));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group5
        /// </summary>
        public bool Group5
        {
            get
            {
                return _group5;
            }
            set
            {
                if (_group5 != value)
                {
                    _group5 = value;
                    OnPropertyChanged(nameof(Group5));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group6
        /// </summary>
        public bool Group6
        {
            get
            {
                return _group6;
            }
            set
            {
                if (_group6 != value)
                {
                    _group6 = value;
                    OnPropertyChanged(nameof(Group6));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group7
        /// </summary>
        public bool Group7
        {
            get
            {
                return _group7;
            }
            set
            {
                if (_group7 != value)
                {
                    _group7 = value;
                    OnPropertyChanged(nameof(Group7));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group8
        /// </summary>
        public bool Group8
        {
            get
            {
                return _group8;
            }
            set
            {
                if (_group8 != value)
                {
                    _group8 = value;
                    OnPropertyChanged(nameof(Group8));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group9
        /// </summary>
        public bool Group9
        {
            get
            {
                return _group9;
            }
            set
            {
                if (_group9 != value)
                {
                    _group9 = value;
                    OnPropertyChanged(nameof(Group9));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group10
        /// </summary>
        public bool Group10
        {
            get
            {
                return _group10;
            }
            set
            {
                if (_group10 != value)
                {
                    _group10 = value;
                    OnPropertyChanged(nameof(Group10));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group11
        /// </summary>
        public bool Group11
        {
            get
            {
                return _group11;
            }
            set
            {
                if (_group11 != value)
                {
                    _group11 = value;
                    OnPropertyChanged(nameof(Group11));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group12
        /// </summary>
        public bool Group12
        {
            get
            {
                return _group12;
            }
            set
            {
                if (_group12 != value)
                {
                    _group12 = value;
                    OnPropertyChanged(nameof(Group12));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group13
        /// </summary>
        public bool Group13
        {
            get
            {
                return _group13;
            }
            set
            {
                if (_group13 != value)
                {
                    _group13 = value;
                    OnPropertyChanged(nameof(Group13));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group14
        /// </summary>
        public bool Group14
        {
            get
            {
                return _group14;
            }
            set
            {
                if (_group14 != value)
                {
                    _group14 = value;
                    OnPropertyChanged(nameof(Group14));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group15
        /// </summary>
        public bool Group15
        {
            get
            {
                return _group15;
            }
            set
            {
                if (_group15 != value)
                {
                    _group15 = value;
                    OnPropertyChanged(nameof(Group15));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group16
        /// </summary>
        public bool Group16
        {
            get
            {
                return _group16;
            }
            set
            {
                if (_group16 != value)
                {
                    _group16 = value;
                    OnPropertyChanged(nameof(Group16));
                    CheckIfGroupsAreEdited();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Group1Db
        /// </summary>
        public bool Group1Db
        {
            get
            {
                return _group1Db;
            }
            set
            {
                if (_group1Db == value)
                {
                    return;
                }

                _group1Db = value;
                OnPropertyChanged(nameof(Group1Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group2Db
        /// </summary>
        public bool Group2Db
        {
            get
            {
                return _group2Db;
            }
            set
            {
                if (_group2Db == value)
                {
                    return;
                }

                _group2Db = value;
                OnPropertyChanged(nameof(Group2Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group3Db
        /// </summary>
        public bool Group3Db
        {
            get
            {
                return _group3Db;
            }
            set
            {
                if (_group3Db == value)
                {
                    return;
                }

                _group3Db = value;
                OnPropertyChanged(nameof(Group3Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group4Db
        /// </summary>
        public bool Group4Db
        {
            get
            {
                return _group4Db;
            }
            set
            {
                if (_group4Db == value)
                {
                    return;
                }

                _group4Db = value;
                OnPropertyChanged(nameof(Group4Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group5Db
        /// </summary>
        public bool Group5Db
        {
            get
            {
                return _group5Db;
            }
            set
            {
                if (_group5Db == value)
                {
                    return;
                }

                _group5Db = value;
                OnPropertyChanged(nameof(Group5Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group6Db
        /// </summary>
        public bool Group6Db
        {
            get
            {
                return _group6Db;
            }
            set
            {
                if (_group6Db == value)
                {
                    return;
                }

                _group6Db = value;
                OnPropertyChanged(nameof(Group6Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group7Db
        /// </summary>
        public bool Group7Db
        {
            get
            {
                return _group7Db;
            }
            set
            {
                if (_group7Db == value)
                {
                    return;
                }

                _group7Db = value;
                OnPropertyChanged(nameof(Group7Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group8Db
        /// </summary>
        public bool Group8Db
        {
            get
            {
                return _group8Db;
            }
            set
            {
                if (_group8Db == value)
                {
                    return;
                }

                _group8Db = value;
                OnPropertyChanged(nameof(Group8Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group9Db
        /// </summary>
        public bool Group9Db
        {
            get
            {
                return _group9Db;
            }
            set
            {
                if (_group9Db == value)
                {
                    return;
                }

                _group9Db = value;
                OnPropertyChanged(nameof(Group9Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group10Db
        /// </summary>
        public bool Group10Db
        {
            get
            {
                return _group10Db;
            }
            set
            {
                if (_group10Db == value)
                {
                    return;
                }

                _group10Db = value;
                OnPropertyChanged(nameof(Group10Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group11Db
        /// </summary>
        public bool Group11Db
        {
            get
            {
                return _group11Db;
            }
            set
            {
                if (_group11Db == value)
                {
                    return;
                }

                _group11Db = value;
                OnPropertyChanged(nameof(Group11Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group12Db
        /// </summary>
        public bool Group12Db
        {
            get
            {
                return _group12Db;
            }
            set
            {
                if (_group12Db == value)
                {
                    return;
                }

                _group12Db = value;
                OnPropertyChanged(nameof(Group12Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group13Db
        /// </summary>
        public bool Group13Db
        {
            get
            {
                return _group13Db;
            }
            set
            {
                if (_group13Db == value)
                {
                    return;
                }

                _group13Db = value;
                OnPropertyChanged(nameof(Group13Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group14Db
        /// </summary>
        public bool Group14Db
        {
            get
            {
                return _group14Db;
            }
            set
            {
                if (_group14Db == value)
                {
                    return;
                }

                _group14Db = value;
                OnPropertyChanged(nameof(Group14Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group15Db
        /// </summary>
        public bool Group15Db
        {
            get
            {
                return _group15Db;
            }
            set
            {
                if (_group15Db == value)
                {
                    return;
                }

                _group15Db = value;
                OnPropertyChanged(nameof(Group15Db));
            }
        }

        /// <summary>
        /// Gets or sets the Group16Db
        /// </summary>
        public bool Group16Db
        {
            get
            {
                return _group16Db;
            }
            set
            {
                if (_group16Db == value)
                {
                    return;
                }

                _group16Db = value;
                OnPropertyChanged(nameof(Group16Db));
            }
        }

        /// <summary>
        /// Gets or sets the IsGroupChanged
        /// </summary>
        public bool IsGroupChanged
        {
            get
            {
                return _isGroupChanged;
            }
            set
            {
                if (_isGroupChanged != value)
                {
                    _isGroupChanged = value;
                    OnPropertyChanged(nameof(IsGroupChanged));
                }
            }
        }

        /// <summary>
        /// Checks if groups are edited
        /// </summary>
        public void CheckIfGroupsAreEdited()
        {
            // While data is loading, the Db copies may not be filled yet. The flag is forced to
            // false so that loading does not mark the groups as edited.
            if (UcDaliModuleType8Vm.IsInitingData)
            {
                IsGroupChanged = false;
                return;
            }

            // Each live group is compared with its Db copy. Changing a GroupNDb value alone does
            // not re-run this check, so the flag updates only on a live group edit or an explicit
            // call.
            IsGroupChanged = Group1 != Group1Db ||
                             Group2 != Group2Db ||
                             Group3 != Group3Db ||
                             Group4 != Group4Db ||
                             Group5 != Group5Db ||
                             Group6 != Group6Db ||
                             Group7 != Group7Db ||
                             Group8 != Group8Db ||
                             Group9 != Group9Db ||
                             Group10 != Group10Db ||
                             Group11 != Group11Db ||
                             Group12 != Group12Db ||
                             Group13 != Group13Db ||
                             Group14 != Group14Db ||
                             Group15 != Group15Db ||
                             Group16 != Group16Db;
        }

        /// <summary>
        /// Gets or sets the G1Tooltip
        /// </summary>
        public string G1Tooltip
        {
            get
            {
                // The first group with a matching GroupIndex supplies the name. An empty string is
                // returned when no group matches. These tooltips are raised again only when the
                // parent reference changes.
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 1).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G2Tooltip
        /// </summary>
        public string G2Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 2).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G3Tooltip
        /// </summary>
        public string G3Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 3).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G4Tooltip
        /// </summary>
        public string G4Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 4).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G5Tooltip
        /// </summary>
        public string G5Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 5).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G6Tooltip
        /// </summary>
        public string G6Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 6).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G7Tooltip
        /// </summary>
        public string G7Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 7).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G8Tooltip
        /// </summary>
        public string G8Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 8).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G9Tooltip
        /// </summary>
        public string G9Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 9).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G10Tooltip
        /// </summary>
        public string G10Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 10).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G11Tooltip
        /// </summary>
        public string G11Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 11).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G12Tooltip
        /// </summary>
        public string G12Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 12).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G13Tooltip
        /// </summary>
        public string G13Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 13).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G14Tooltip
        /// </summary>
        public string G14Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 14).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G15Tooltip
        /// </summary>
        public string G15Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 15).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }

                
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the G16Tooltip
        /// </summary>
        public string G16Tooltip
        {
            get
            {
                var groupData = UcDaliModuleType8Vm.InstallationGroupsSource.Where(p => p.GroupIndex == 16).FirstOrDefault();

                if (groupData != null)
                {
                    return groupData.Name;
                }


                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the TypeByte0
        /// </summary>
        public byte TypeByte0
        {
            get
            {
                return _typeByte0;
            }
            set
            {
                if (_typeByte0 != value)
                {
                    _typeByte0 = value;

                    OnPropertyChanged(nameof(TypeTooltip));
                    OnPropertyChanged(nameof(TypeByteColour));
                    OnPropertyChanged(nameof(TypeByte0));

                    // The parent refreshes its colour columns on every type byte change, because
                    // IsColourEnabled depends on all four bytes.
                    UcDaliModuleType8Vm.UpdateColorColumnsColorVisualization();
                    OnPropertyChanged(nameof(IsColourEnabled));

                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TypeTooltip
        /// </summary>
        public string TypeTooltip
        {
            get
            {
                // The short tooltip is used when TypeByte0 is 255, when bytes 1 to 3 are all 255,
                // or when any byte is not 255 while another byte is also not 255. The four-line
                // breakdown is left for the other cases. Example: 8,255,255,255 gives the short
                // form, because bytes 1 to 3 are all 255.
                if (TypeByte0 == 255 || (TypeByte1 == 255 && TypeByte2 == 255 && TypeByte3 == 255) || (TypeByte1 != 255 && (TypeByte0 != 255 || TypeByte2 != 255 || TypeByte3 != 255) || (TypeByte2 != 255 && (TypeByte0 != 255 || TypeByte1 != 255 || TypeByte3 != 255) || (TypeByte3 != 255 && (TypeByte0 != 255 || TypeByte1 != 255 || TypeByte2 != 255)))))
                {
                    return $"{(string)Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalProperties.Type}: {TypeByte0.ToString()}";
                }

                // Each line of the tooltip ends with Environment.NewLine, including the last one,
                // so the text has a trailing line break.
                return $"{(string)Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalTypes.Type0}: {TypeByte0.ToString()}{Environment.NewLine}" +
                       $"{(string)Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalTypes.Type1}: {TypeByte1.ToString()}{Environment.NewLine}" +
                       $"{(string)Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalTypes.Type2}: {TypeByte2.ToString()}{Environment.NewLine}" +
                       $"{(string)Keys.Windows.Dali.Type8SetupWindow.Panels.BallastSignalsPanel.SignalTypes.Type3}: {TypeByte3.ToString()}{Environment.NewLine}";
            }
        }

        /// <summary>
        /// Gets or sets the TypeByteColour
        /// </summary>
        public string TypeByteColour
        {
            get
            {
                // The colour is red when at least two of the four type bytes differ from 255.
                // Example: 8,255,255,255 is black, while 8,6,255,255 is red.
                if ((TypeByte0 != 255 && (TypeByte1 != 255 || TypeByte2 != 255 || TypeByte3 != 255)) || (TypeByte1 != 255 && (TypeByte0 != 255 || TypeByte2 != 255 || TypeByte3 != 255) || (TypeByte2 != 255 && (TypeByte0 != 255 || TypeByte1 != 255 || TypeByte3 != 255) || (TypeByte3 != 255 && (TypeByte0 != 255 || TypeByte1 != 255 || TypeByte2 != 255)))))
                {
                    return "Red";
                }

                return "Black";
            }
        }

        /// <summary>
        /// Gets or sets the TypeByte1
        /// </summary>
        public byte TypeByte1
        {
            get
            {
                return _typeByte1;
            }
            set
            {
                if (_typeByte1 != value)
                {
                    _typeByte1 = value;

                    OnPropertyChanged(nameof(TypeTooltip));
                    OnPropertyChanged(nameof(TypeByteColour));
                    OnPropertyChanged(nameof(TypeByte1));
                    OnPropertyChanged(nameof(IsColourEnabled));

                    UcDaliModuleType8Vm.UpdateColorColumnsColorVisualization();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TypeByte2
        /// </summary>
        public byte TypeByte2
        {
            get
            {
                return _typeByte2;
            }
            set
            {
                if (_typeByte2 != value)
                {
                    _typeByte2 = value;

                    OnPropertyChanged(nameof(TypeTooltip));
                    OnPropertyChanged(nameof(TypeByteColour));
                    OnPropertyChanged(nameof(TypeByte2));
                    OnPropertyChanged(nameof(IsColourEnabled));

                    UcDaliModuleType8Vm.UpdateColorColumnsColorVisualization();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TypeByte3
        /// </summary>
        public byte TypeByte3
        {
            get
            {
                return _typeByte3;
            }
            set
            {
                if (_typeByte3 != value)
                {
                    _typeByte3 = value;

                    OnPropertyChanged(nameof(TypeTooltip));
                    OnPropertyChanged(nameof(TypeByteColour));
                    OnPropertyChanged(nameof(TypeByte3));
                    OnPropertyChanged(nameof(IsColourEnabled));

                    UcDaliModuleType8Vm.UpdateColorColumnsColorVisualization();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PhysicalMinLevel
        /// </summary>
        public byte PhysicalMinLevel
        {
            get
            {
                return _physicalMinLevel;
            }
            set
            {
                if (_physicalMinLevel != value)
                {
                    _physicalMinLevel = value;
                    OnPropertyChanged(nameof(PhysicalMinLevel));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MinLevel
        /// </summary>
        public byte MinLevel
        {
            get
            {
                return _minLevel;
            }
            set
            {
                if (_minLevel != value)
                {
                    _minLevel = value;
                    OnPropertyChanged(nameof(MinLevel));

                    ValidateCurrentValue();
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxLevel
        /// </summary>
        public byte MaxLevel
        {
            get
            {
                return _maxLevel;
            }
            set
            {
                if (_maxLevel != value)
                {
                    _maxLevel = value;
                    OnPropertyChanged(nameof(MaxLevel));

                    ValidateCurrentValue();
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the PowerOnLevel
        /// </summary>
        public byte PowerOnLevel
        {
            get
            {
                return _powerOnLevel;
            }
            set
            {
                if (_powerOnLevel != value)
                {
                    _powerOnLevel = value;
                    OnPropertyChanged(nameof(PowerOnLevel));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the SystemFailureLevel
        /// </summary>
        public byte SystemFailureLevel
        {
            get
            {
                return _systemFailureLevel;
            }
            set
            {
                if (_systemFailureLevel != value)
                {
                    _systemFailureLevel = value;
                    OnPropertyChanged(nameof(SystemFailureLevel));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the FadeTime
        /// </summary>
        public byte FadeTime
        {
            get
            {
                return _fadeTime;
            }
            set
            {
                if (_fadeTime != value)
                {
                    _fadeTime = value;
                    OnPropertyChanged(nameof(FadeTime));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the FadeRate
        /// </summary>
        public byte FadeRate
        {
            get
            {
                return _fadeRate;
            }
            set
            {
                if (_fadeRate != value)
                {
                    _fadeRate = value;
                    OnPropertyChanged(nameof(FadeRate));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcPhysicalMin
        /// </summary>
        public int TcPhysicalMin
        {
            get 
            {
                return _tcPhysicalMin;
            }
            set 
            {
                if (_tcPhysicalMin != value)
                {
                    _tcPhysicalMin = value;
                    OnPropertyChanged(nameof(TcPhysicalMin));
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcPhysicalMax
        /// </summary>
        public int TcPhysicalMax
        {
            get 
            {
                return _tcPhysicalMax;
            }
            set 
            {
                if (_tcPhysicalMax != value)
                {
                    _tcPhysicalMax = value;
                    OnPropertyChanged(nameof(TcPhysicalMax));
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcMin
        /// </summary>
        public int TcMin
        {
            get 
            {
                return _tcMin;
            }
            set 
            {
                if (_tcMin != value)
                {
                    _tcMin = value;
                    OnPropertyChanged(nameof(TcMin));

                    ValidateCurrentValue();
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcMax
        /// </summary>
        public int TcMax
        {
            get 
            {
                return _tcMax;
            }
            set 
            {
                if (_tcMax != value)
                {
                    _tcMax = value;
                    OnPropertyChanged(nameof(TcMax));

                    ValidateCurrentValue();
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcPowerOnLevel
        /// </summary>
        public int TcPowerOnLevel
        {
            get 
            {
                return _tcPowerOnLevel;
            }
            set 
            {
                if (_tcPowerOnLevel != value)
                {
                    _tcPowerOnLevel = value;
                    OnPropertyChanged(nameof(TcPowerOnLevel));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the TcSystemFailureLevel
        /// </summary>
        public int TcSystemFailureLevel
        {
            get 
            {
                return _tcSystemFailureLevel;
            }
            set 
            {
                if (_tcSystemFailureLevel != value)
                {
                    _tcSystemFailureLevel = value;
                    OnPropertyChanged(nameof(TcSystemFailureLevel));
                    SetRowChange();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ColourValue
        /// </summary>
        public int ColourValue
        {
            get
            {
                return _colourValue;
            }
            set
            {
                if (_colourValue != value)
                {
                    _colourValue = value;
                    OnPropertyChanged(nameof(ColourValue));
                }
            }
        }

        /// <summary>
        /// Gets or sets the LevelValue
        /// </summary>
        public int LevelValue
        {
            get
            {
                return _levelValue;
            }
            set
            {
                if (_levelValue != value)
                {
                    _levelValue = value;
                    OnPropertyChanged(nameof(LevelValue));
                }
            }
        }

        #endregion

        #region NotBindableMethods

        private void ValidateCurrentValue()
        {
            // The level is clamped to MinLevel first and then to MaxLevel, so if Min is greater
            // than Max, Max wins. Example: Min 200, Max 100, level 50 first becomes 200 and then
            // 100.
            if (MinLevel > LevelValue)
            {
                LevelValue = MinLevel;
            }

            if (LevelValue > MaxLevel)
            {
                LevelValue = MaxLevel;
            }

            // The colour value is clamped in the same order, to TcMin and then to TcMax.
            if (TcMin > ColourValue)
            {
                ColourValue = TcMin;
            }

            if (ColourValue > TcMax)
            {
                ColourValue = TcMax;
            }
        }

        /// <summary>
        /// Marks the ballast as modified unless a discovery is running
        /// </summary>
        public void SetRowChange()
        {
            // Edits made while a discovery is running do not mark the row as modified, so values
            // filled in by discovery are not flagged for writing.
            if (UcDaliModuleType8Vm.IsInDiscovery)
            {
                return;
            }

            SetModuleModified();
        }

        #endregion
    }
}
