/*
 * Holds the editable list of multi-state labels for one driver variable and writes it back to the
 * model. InitPanelData clears the rows, then loads them from the selected tree node's DriverVar,
 * or seeds default rows when it has none. The public add and delete methods change that row
 * collection, and the add and delete commands built in the constructor are handed this view model.
 * GetPanelData turns the rows back into DriverLabel objects and, only when they differ, stores
 * them and marks the tree node as changed. InitPanelData sets the node and variable that
 * GetPanelData reads, so it has to run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using FENTATIA.Model.Utilities;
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
    public class UcPanelVariableMultiStateViewModel : UcPanelViewModelBase
    {
        #region Private Attributes

        /// <summary>
        /// Default bitfield width. InitPanelData overrides it with 1 for every loaded variable.
        /// </summary>
        private int bitfieldSize = 64;
        /// <summary>
        /// Default upper bound for the bit spin editor, one less than the default bitfield width.
        /// </summary>
        private int maxBitSpinEditValue = 63;

        #endregion


        #region Public Attributes

        ICommand multiStateWarnsAddCommand;

        /// <summary>
        /// Like the other properties, the setter returns early on an equal value so PropertyChanged
        /// is raised only on a real change.
        /// </summary>
        public ICommand MultiStateWarnsAddCommand
        {
            get { return this.multiStateWarnsAddCommand; }
            private set
            {
                if (Object.Equals(this.multiStateWarnsAddCommand, value))
                { return; }
                this.multiStateWarnsAddCommand = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.MultiStateWarnsAddCommand));
            }
        }

        ICommand multiStateWarnsDeleteCommand;

        public ICommand MultiStateWarnsDeleteCommand
        {
            get { return this.multiStateWarnsDeleteCommand; }
            private set
            {
                if (Object.Equals(this.multiStateWarnsDeleteCommand, value))
                { return; }
                this.multiStateWarnsDeleteCommand = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.MultiStateWarnsDeleteCommand));
            }
        }

        AsyncObservableCollection<RowMultiStateWarnViewModel> digitalSource;

        public AsyncObservableCollection<RowMultiStateWarnViewModel> DigitalSource
        {
            get { return this.digitalSource; }
            set
            {
                if (Object.Equals(this.digitalSource, value))
                { return; }
                this.digitalSource = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.DigitalSource));
            }
        }

        int digitalSourceCnt;

        /// <summary>
        /// Count mirrors the collection that the constructor wires to
        /// OnDigitalSourceCollectionChanged, so it is refreshed on every add, remove or clear.
        /// </summary>
        public int DigitalSourceCnt
        {
            get { return this.digitalSourceCnt; }
            set
            {
                if (this.digitalSourceCnt == value)
                { return; }
                this.digitalSourceCnt = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.DigitalSourceCnt));
            }
        }

        void OnDigitalSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.DigitalSourceCnt = this.DigitalSource.Count;
        }


        RowMultiStateWarnViewModel digitalSelectedItem;

        public RowMultiStateWarnViewModel DigitalSelectedItem
        {
            get { return this.digitalSelectedItem; }
            set
            {
                if (Object.Equals(this.digitalSelectedItem, value))
                { return; }
                this.digitalSelectedItem = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.DigitalSelectedItem));
            }
        }

        DriverVar driverVariableData;

        public DriverVar DriverVariableData
        {
            get { return this.driverVariableData; }
            set
            {
                if (Object.Equals(this.driverVariableData, value))
                { return; }
                this.driverVariableData = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.DriverVariableData));
            }
        }

        public int BitfieldSize
        {
            get { return this.bitfieldSize; }
            set
            {
                if (this.bitfieldSize == value)
                { return; }
                this.bitfieldSize = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.BitfieldSize));
            }
        }

        bool isBitfieldGroup;

        public bool IsBitfieldGroup
        {
            get { return this.isBitfieldGroup; }
            set
            {
                if (this.isBitfieldGroup == value)
                { return; }
                this.isBitfieldGroup = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.IsBitfieldGroup));
            }
        }

        public int MaxBitSpinEditValue
        {
            get { return this.maxBitSpinEditValue; }
            set
            {
                if (this.maxBitSpinEditValue == value)
                { return; }
                this.maxBitSpinEditValue = value;
                this.OnPropertyChanged(PropNameHelper.GetPropertyName(() => this.MaxBitSpinEditValue));
            }
        }

        /// <summary>
        /// Tree node that owns DriverVariableData, set by InitPanelData and marked as changed by
        /// GetPanelData.
        /// </summary>
        TreeNodeViewModel _variableNodeData;

        #endregion


        #region Ctor

        public UcPanelVariableMultiStateViewModel() : base()
        {
            // Init Datasource and set custom callback
            this.DigitalSource = new AsyncObservableCollection<RowMultiStateWarnViewModel>();
            // Subscribing here keeps DigitalSourceCnt in step with the collection from the first
            // row onward.
            this.DigitalSource.CollectionChanged += OnDigitalSourceCollectionChanged;

            this.MultiStateWarnsAddCommand = new MultiStateWarnsAddCommand(this);
            this.MultiStateWarnsDeleteCommand = new MultiStateWarnsDeleteCommand(this);
        }

        #endregion


        #region Implementation

        /// <summary>
        /// Does nothing when there is no variable or its DigitalWarnings list is null.
        /// </summary>
        public void GetPanelData()
        {
            if (this.DriverVariableData != null && this.DriverVariableData.DigitalWarnings != null)
            {
                // ToList forces the lazy label sequence to run once, so the comparison and the
                // assignment use the same list.
                List<DriverLabel> onSourceWarnsList = this.GetMultiStateSourceWarnsData().ToList();

                // Writing back only on a real difference avoids marking an unchanged node as
                // modified.
                if (!this.DriverVariableData.DigitalWarnings.IsEqualTo(onSourceWarnsList))
                {
                    this.DriverVariableData.DigitalWarnings = onSourceWarnsList;
                    this._variableNodeData.SetChangedYes();
                }
            }
            return;
        }

        /// <summary>
        /// A null node or a node without data leaves the panel empty after the reset.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            this.IsBitfieldGroup = false;
            this.ResetPanelData();

            if (selectedNodeItem != null && selectedNodeItem.NodeData != null)
            {
                this._variableNodeData = selectedNodeItem;
                this.DriverVariableData = (DriverVar)this._variableNodeData.NodeData;
                // Every loaded variable starts with a bitfield width of 1, replacing the default
                // of 64.
                this.BitfieldSize = 1;

                // A variable with no labels gets seeded rows, both with value 0. One row is in the
                // installation language when that language is known, and one is always in Unknown.
                if (this.DriverVariableData.DigitalWarnings == null || !this.DriverVariableData.DigitalWarnings.Any())
                {
                    FentatiaDriverLanguageType driverInstallationLanguage = _mainViewModel.GetDriverInstallationLanguage();
                    if (driverInstallationLanguage != FentatiaDriverLanguageType.Unknown)
                    {
                        this.DigitalSource.Add(new RowMultiStateWarnViewModel(this, this.DriverVariableData)
                        {
                            MultiStateValue = 0,
                            DriverLanguage = driverInstallationLanguage
                        });
                    }
                    this.DigitalSource.Add(new RowMultiStateWarnViewModel(this, this.DriverVariableData)
                    {
                        MultiStateValue = 0,
                        DriverLanguage = FentatiaDriverLanguageType.Unknown
                    });
                }
                else
                {
                    // Existing labels become rows in their stored order, with LangType giving the
                    // language back.
                    foreach (DriverLabel actualMultiStateLabel in this.DriverVariableData.DigitalWarnings)
                    {
                        this.DigitalSource.Add(new RowMultiStateWarnViewModel(this, this.DriverVariableData)
                        {
                            MultiStateValue = actualMultiStateLabel.Value,
                            DriverLanguage = actualMultiStateLabel.LangType,
                            AlarmDescription = actualMultiStateLabel.Desc
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The new value is one above the larger of the selected row's value and the highest
        /// existing value. For example, with the selected row at 2 and rows {0, 1, 5}, max(2, 5) +
        /// 1 gives 6. With no rows, the value stays at the selected value, or 0 if nothing is
        /// selected.
        /// </summary>
        public void AddNewMultiStateWarnTranslation(DriverVar drvVar)
        {
            int nextValue = 0;
            if (this.DigitalSelectedItem != null)
            {
                nextValue = this.DigitalSelectedItem.MultiStateValue;
            }
            if (this.DigitalSource != null && this.DigitalSource.Any())
            {
                int highestValue = this.DigitalSource.Max(v => v.MultiStateValue);

                if (highestValue > nextValue)
                {
                    nextValue = highestValue;
                }

                ++nextValue;
            }

            var availableLangList = this.GetAvailableLanguagesList(nextValue).ToList();

            // If the language data source yields nothing, no row is added.
            if (availableLangList.Any())
            {
                this.DigitalSource.Add(new RowMultiStateWarnViewModel(this, drvVar)
                {
                    MultiStateValue = nextValue,
                    DriverLanguage = availableLangList.ElementAt(0)
                });
            }
        }

        public IEnumerable<FentatiaDriverLanguageType> GetAvailableLanguagesList(int compareValue)
        {
            // Each entry of the digital language combo data source is mapped to a language type
            // through the main view model. The sequence is lazy, so each enumeration builds a new
            // data source.
            var langList = new SystemLanguageComboDataSource().GetDigitalComboDataSource()
                .Select(cb => this.GetDigitalTableLanguage(cb.Value));

            return langList;
        }

        public void DeleteMultiStateWarnTranslation(RowMultiStateWarnViewModel warnSourceItem)
        {
            this.DigitalSource.Remove(warnSourceItem);
        }

        #endregion


        #region Private Methods

        void ResetPanelData()
        {
            this.DigitalSource.Clear();
        }

        /// <summary>
        /// This is a lazy iterator, so nothing is read until the caller enumerates it. Rows the
        /// RowMultiStateWarnEqualityComparer treats as equal produce only one label.
        /// </summary>
        IEnumerable<DriverLabel> GetMultiStateSourceWarnsData()
        {
            if (this.DigitalSource != null)
            {
                var distinctWarns = this.DigitalSource.Distinct(new RowMultiStateWarnEqualityComparer());
                foreach (RowMultiStateWarnViewModel multiStateWarnVM in distinctWarns)
                {
                    var lbl = new DriverLabel()
                    {
                        Lang = multiStateWarnVM.DriverLanguage.GetDescription(),
                        Desc = multiStateWarnVM.AlarmDescription,
                        Value = multiStateWarnVM.MultiStateValue
                    };
                    yield return lbl;
                }
            }
        }

        /// <summary>
        /// Converts a language string from the combo data source into a language type through the
        /// main view model inherited from the base class.
        /// </summary>
        public FentatiaDriverLanguageType GetDigitalTableLanguage(string value)
        {
            return _mainViewModel.GetDriverLanguageType(value);
        }

        #endregion
    }
}
