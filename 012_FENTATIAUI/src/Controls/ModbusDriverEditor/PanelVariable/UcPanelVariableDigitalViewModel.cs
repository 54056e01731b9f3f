/*
 * Backs a panel that edits the per-language digital warning texts of one driver variable, or of
 * every bitfield variable sharing the selected variable's address. InitPanelData clears
 * DigitalSource and refills it with one RowDigitalWarnViewModel per stored warning label, or with
 * seed rows when a variable has none. AddNewDigitalWarnTranslation and
 * DeleteDigitalWarnTranslation add and remove rows in between, and GetPanelData writes the rows
 * back into each variable's DigitalWarnings. InitPanelData has to run first, because GetPanelData
 * uses the DriverVariableData and tree node stored there.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using FENTATIA.UI.Controls.ModbusDriverEditor.Extensions;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;
using FENTATIA.UI.DataSources;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public class UcPanelVariableDigitalViewModel : UcPanelViewModelBase
    {
        private ICommand _digitalWarnsAddCommand;
        private ICommand _digitalWarnsDeleteCommand;
        /// <summary>
        /// Holds one row per variable and language; rows with the same DigitPos are translations of
        /// the same bit's warning.
        /// </summary>
        private AsyncObservableCollection<RowDigitalWarnViewModel> _digitalSource;
        /// <summary>
        /// Mirrors DigitalSource.Count so the view can bind to a count that raises PropertyChanged.
        /// </summary>
        private int _digitalSource_cnt;

        private RowDigitalWarnViewModel _digitalSelectedItem;

        private TreeNodeViewModel _variableNodeData;
        private DriverVar _driverVariableData;

        private int _bitfieldSize = 64;

        private bool _isBitfieldGroup;
        /// <summary>
        /// 63 is the default BitfieldSize of 64 minus one, the highest zero-based bit index in such
        /// a field.
        /// </summary>
        private int _maxBitSpinEditValue = 63;

        public UcPanelVariableDigitalViewModel()
        {
            DigitalSource = new AsyncObservableCollection<RowDigitalWarnViewModel>();
            // With this subscription, every Add, Remove and Clear on this collection updates
            // DigitalSourceCnt.
            DigitalSource.CollectionChanged += OnDigitalSourceCollectionChanged;

            // Variable Digital
            DigitalWarnsAddCommand = new DigitalWarnsAddCommand(this);
            // Both commands are given this view model as their target.
            DigitalWarnsDeleteCommand = new DigitalWarnsDeleteCommand(this);
        }

        public ICommand DigitalWarnsAddCommand
        {
            get => _digitalWarnsAddCommand;
            private set
            {
                if (Equals(_digitalWarnsAddCommand, value)) { return; }

                _digitalWarnsAddCommand = value;
                OnPropertyChanged(nameof(DigitalWarnsAddCommand));
            }
        }

        public ICommand DigitalWarnsDeleteCommand
        {
            get => _digitalWarnsDeleteCommand;
            private set
            {
                if (Equals(_digitalWarnsDeleteCommand, value)) { return; }

                _digitalWarnsDeleteCommand = value;
                OnPropertyChanged(nameof(DigitalWarnsDeleteCommand));
            }
        }

        public AsyncObservableCollection<RowDigitalWarnViewModel> DigitalSource
        {
            get => _digitalSource;
            set
            {
                // Assigning the same instance again raises no PropertyChanged.
                if (Equals(_digitalSource, value)) { return; }

                _digitalSource = value;
                OnPropertyChanged(nameof(DigitalSource));
            }
        }

        public int DigitalSourceCnt
        {
            get => _digitalSource_cnt;
            set
            {
                if (_digitalSource_cnt == value) { return; }

                _digitalSource_cnt = value;
                OnPropertyChanged(nameof(DigitalSourceCnt));
            }
        }

        private void OnDigitalSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Clear fires a single Reset notification, so the count drops straight to 0.
            DigitalSourceCnt = DigitalSource.Count;
        }

        public RowDigitalWarnViewModel DigitalSelectedItem
        {
            get => _digitalSelectedItem;
            set
            {
                if (Equals(_digitalSelectedItem, value)) { return; }

                _digitalSelectedItem = value;
                OnPropertyChanged(nameof(DigitalSelectedItem));
            }
        }

        public DriverVar DriverVariableData
        {
            get => _driverVariableData;
            set
            {
                if (Equals(_driverVariableData, value)) { return; }

                _driverVariableData = value;
                OnPropertyChanged(nameof(DriverVariableData));
            }
        }

        public int BitfieldSize
        {
            get => _bitfieldSize;
            set
            {
                if (_bitfieldSize == value) { return; }

                _bitfieldSize = value;
                OnPropertyChanged(nameof(BitfieldSize));
            }
        }

        public bool IsBitfieldGroup
        {
            get => _isBitfieldGroup;
            set
            {
                if (_isBitfieldGroup == value) { return; }

                _isBitfieldGroup = value;
                OnPropertyChanged(nameof(IsBitfieldGroup));
            }
        }

        public int MaxBitSpinEditValue
        {
            get => _maxBitSpinEditValue;
            set
            {
                if (_maxBitSpinEditValue == value) { return; }

                _maxBitSpinEditValue = value;
                OnPropertyChanged(nameof(MaxBitSpinEditValue));
            }
        }

        public void GetPanelData()
        {
            // With no rows, nothing is written back and every variable keeps its stored warnings.
            if (DigitalSource != null && DigitalSource.Any())
            {
                // Rows are grouped by the name of their owning variable; GroupBy keys are
                // distinct, so the SingleOrDefault below finds at most one group.
                var belongingDigitalWarns = DigitalSource.GroupBy(d => d.DrvVar.Name)
                                                         .ToList();
                var drvVariableDatas = DriverVariableData.GetBitfieldVariables();

                // A null list from GetBitfieldVariables ends the write-back with nothing changed.
                if (drvVariableDatas == null) { return; }

                foreach (var bitVar in drvVariableDatas)
                {
                    var warnGroup = belongingDigitalWarns.SingleOrDefault(grp => grp.Key == bitVar.Name);
                    // A variable with no rows in the panel is skipped and keeps its stored
                    // warnings.
                    if (warnGroup != null && warnGroup.Any())
                    {
                        var currentDigitalWarns = new List<DriverLabel>();
                        foreach (var warning in warnGroup)
                        {
                            var warn = warning.GetDriverWarnLabel();

                            // Rows with a null description are dropped. For example, a German row
                            // "Pump fault" and an untouched seed row with null Desc produce a
                            // one-label list.
                            if (warn.Desc != null)
                            {
                                currentDigitalWarns.Add(warn);
                            }
                        }

                        // An unchanged list is not reassigned, so the node is not flagged for a
                        // variable whose texts are the same.
                        if (bitVar.DigitalWarnings.IsEqualTo(currentDigitalWarns)) { continue; }

                        bitVar.DigitalWarnings = currentDigitalWarns;

                        // The flag goes to the node chosen in InitPanelData, even when bitVar is a
                        // sibling bitfield variable rather than that node's own.
                        _variableNodeData.SetChangedYes();
                    }
                }
            }
        }

        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            // A bitfield node loads every bitfield variable at the same address; any other node
            // loads only its own variable.
            if (selectedNodeItem.NodeType == DriverItemFamilies.Bitfield)
            {
                InitPanelBitfieldData(selectedNodeItem);
            }
            else
            {
                InitPanelSingleData(selectedNodeItem);
            }
        }

        private void InitPanelSingleData(TreeNodeViewModel selectedNodeItem)
        {
            // The mode is set before the null check so the view shows the right layout even for a
            // node without data.
            IsBitfieldGroup = false;

            // Clearing first means a node with null NodeData leaves an empty table rather than the
            // previous node's rows.
            ResetPanelData();

            if (selectedNodeItem?.NodeData == null) { return; }

            _variableNodeData = selectedNodeItem;
            // NodeData has to be a DriverVar here; any other type makes the cast throw.
            DriverVariableData = (DriverVar)_variableNodeData.NodeData;

            // A variable without warnings gets seed rows so the user has something to fill in.
            if (DriverVariableData.DigitalWarnings == null ||
                !DriverVariableData.DigitalWarnings.Any())
            {
                // Add first language
                var driverLanguage = _mainViewModel.GetDriverInstallationLanguage();
                // When the installation language is None, only the untranslated row is added,
                // giving one seed row instead of two.
                if (driverLanguage != FentatiaDriverLanguageType.None)
                {
                    DigitalSource.Add(new RowDigitalWarnViewModel(this, DriverVariableData)
                    {
                        AlarmLabel = DriverVariableData.Label, DigitPos = DriverVariableData.DigitalPosition, DriverLanguage = driverLanguage
                    });
                }

                // Add another one for the purpose of translating  
                DigitalSource.Add( new RowDigitalWarnViewModel(this, DriverVariableData)
                {
                    AlarmLabel = DriverVariableData.Label, DigitPos = DriverVariableData.DigitalPosition, DriverLanguage = FentatiaDriverLanguageType.None
                });
            }
            else
            {
                // Each stored label becomes a row with its own language and description, while the
                // label text and digit position come from the variable.
                foreach (var labelItem in DriverVariableData.DigitalWarnings)
                {
                    DigitalSource.Add(new RowDigitalWarnViewModel(this, DriverVariableData)
                    {
                        AlarmLabel = DriverVariableData.Label, DigitPos = DriverVariableData.DigitalPosition, DriverLanguage = labelItem.LangType, AlarmDescription = labelItem.Desc
                    });
                }
            }
        }

        private void InitPanelBitfieldData(TreeNodeViewModel selectedNodeItem)
        {
            IsBitfieldGroup = true;

            ResetPanelData();

            if (selectedNodeItem?.NodeData == null) { return; }

            _variableNodeData = selectedNodeItem;
            DriverVariableData = (DriverVar)_variableNodeData.NodeData;

            // Besorge BitfieldGroup, um korrespondierende Variabeln zu finden
            var dg = DriverVariableData.GetAncestorGroupNode();
            if (dg != null)
            {
                // Only Binary and Decimal groups are searched; any other group type, or no group,
                // leaves the table empty.
                if (dg.GroupType == GroupType.Binary || dg.GroupType == GroupType.Decimal)
                {
                    if (dg.VarList.Any())
                    {
                        // The filter keeps Bitfield-family variables at the selected variable's
                        // Address, which includes the selected variable itself when its family is
                        // Bitfield.
                        foreach (var drvVariableData in dg.VarList.Where(v => v.VarFamily == VariableFamilyEnum.Bitfield
                                                                              && v.Address == DriverVariableData.Address))
                        {
                            // The seeding rule is the same as for a single variable, but it is
                            // applied to each matching variable separately.
                            if (drvVariableData.DigitalWarnings == null ||
                                !drvVariableData.DigitalWarnings.Any())
                            {
                                // Add first language
                                var driverLanguage = _mainViewModel.GetDriverInstallationLanguage();
                                if (driverLanguage != FentatiaDriverLanguageType.None)
                                {
                                    DigitalSource.Add(new RowDigitalWarnViewModel(this, drvVariableData)
                                    {
                                        AlarmLabel = drvVariableData.Label, DigitPos = drvVariableData.DigitalPosition, DriverLanguage = driverLanguage
                                    });
                                }

                                // Add another one for the purpose of translating  
                                DigitalSource.Add( new RowDigitalWarnViewModel(this, drvVariableData)
                                {
                                    AlarmLabel = drvVariableData.Label, DigitPos = drvVariableData.DigitalPosition, DriverLanguage = FentatiaDriverLanguageType.None
                                });
                            }
                            else
                            {
                                foreach (var labelItem in drvVariableData.DigitalWarnings)
                                {
                                    DigitalSource.Add(new RowDigitalWarnViewModel(this, drvVariableData)
                                    {
                                        AlarmLabel = drvVariableData.Label, DigitPos = drvVariableData.DigitalPosition, DriverLanguage = labelItem.LangType, AlarmDescription = labelItem.Desc
                                    });
                                }
                            }
                        }
                    }
                }
            }
        }

        public void AddNewDigitalWarnTranslation(DriverVar drvVar)
        {
            var digitPos = drvVar.DigitalPosition;
            var alarmLabel = drvVar.Label;

            // Damit evlt. existierende Warn-Translation benutzt wird
            if (DigitalSelectedItem != null)
            {
                digitPos = DigitalSelectedItem.DigitPos;
                alarmLabel = DigitalSelectedItem.AlarmLabel;
            }

            // The new row takes the first language not yet used at that digit position.
            var availableLanguages = GetAvailableLanguagesList(digitPos).ToList();
            // When every language is already present at that position, no row is added.
            if (availableLanguages.Any())
            {
                DigitalSource.Add(new RowDigitalWarnViewModel(this, drvVar)
                {
                    AlarmLabel = alarmLabel, DigitPos = digitPos, DriverLanguage = availableLanguages.ElementAt(0)
                });
            }
        }

        public IEnumerable<FentatiaDriverLanguageType> GetAvailableLanguagesList(int comparePos)
        {
            // The candidate languages are the digital combo entries, each mapped to a language
            // type through the main view model.
            IEnumerable<FentatiaDriverLanguageType> allDrvLanguages = new SystemLanguageComboDataSource().GetDigitalComboDataSource()
                                                                                                    .Select(cb => GetDigitalTableLanguage(cb.Value));

            // Languages are matched only by DigitPos across all rows, whichever variable a row
            // belongs to.
            var existingLanguages = DigitalSource.Where(w => w.DigitPos == comparePos)
                                                 .Select(w => w.DriverLanguage)
                                                 .ToList();

            // Except is a set difference that keeps the first sequence's order and drops
            // duplicates. For example, with candidates English, German, French and an English row
            // at position 3, the result is German, French.
            return allDrvLanguages.Except(existingLanguages);
        }

        public void DeleteDigitalWarnTranslation(RowDigitalWarnViewModel warnSourceItem)
        {
            // Removing a row that is not in the collection leaves the collection unchanged.
            DigitalSource.Remove(warnSourceItem);
        }

        private void ResetPanelData()
        {
            DigitalSource.Clear();
        }

        public FentatiaDriverLanguageType GetDigitalTableLanguage(string value)
        {
            // Delegates to the main view model provided by the base class.
            return _mainViewModel.GetDriverLanguageType(value);
        }
    }
}
