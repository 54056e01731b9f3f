/*
 * Backs the trend editing panel by loading one DriverTrend tree node into editable properties and
 * a collection of RowTrendVariableViewModel rows, and later writing the edits back into that node.
 * InitPanelData must run first, since it stores the node that GetConfig, GetGroup and GetPanelData
 * read. Group choices are built once per load into CommonGroupSource, and that same dictionary
 * instance is handed to every row. TrnVarCnt follows the row count through load, add and delete,
 * and it also picks the colour of a new row. Rows call back into GetGroup and TrendVarSource to
 * fill their own variable lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.Commands;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTrend
{
    public class UcPanelTrendViewModel : UcPanelViewModelBase
    {
        #region construct

        public UcPanelTrendViewModel()
        {
            TrendVarSource = new AsyncObservableCollection<RowTrendVariableViewModel>();
            CommonGroupSource = new Dictionary<int, string>();
            AddCommand = new TrendVariableAddCommand(this);
            DeleteCommand = new TrendVariableDeleteCommand(this);
        }

        #endregion

        #region local fields

        /// <summary>
        /// The tree node being edited; every cast below treats its NodeData as a DriverTrend.
        /// </summary>
        private TreeNodeViewModel _trendNodeData;

        #endregion

        #region properties

        private ICommand _DeleteCommand;
        public ICommand DeleteCommand
        {
            get => _DeleteCommand;
            private set
            {
                if (Equals(_DeleteCommand, value))
                    return;
                _DeleteCommand = value;
                OnPropertyChanged(nameof(DeleteCommand));
            }
        }

        private ICommand _AddCommand;
        public ICommand AddCommand
        {
            get => _AddCommand;
            private set
            {
                if (Equals(_AddCommand, value))
                    return;
                _AddCommand = value;
                OnPropertyChanged(nameof(AddCommand));
            }
        }

        private string _Name;
        public string Name
        {
            get => _Name;
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return; _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        private string _Notes;
        public string Notes
        {
            get => _Notes;
            set
            {
                if (string.Equals(_Notes, value, StringComparison.Ordinal))
                    return;
                _Notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }

        private bool _IsEnabled;
        public bool IsEnabled
        {
            get => _IsEnabled;
            set
            {
                if (_IsEnabled == value)
                    return;
                _IsEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        private AsyncObservableCollection<RowTrendVariableViewModel> _TrendVarSource;
        public AsyncObservableCollection<RowTrendVariableViewModel> TrendVarSource
        {
            get => _TrendVarSource;
            set
            {
                if (Equals(_TrendVarSource, value))
                    return;
                _TrendVarSource = value;
                OnPropertyChanged(nameof(TrendVarSource));
            }
        }

        private RowTrendVariableViewModel _TrendVarSelectedItem;
        public RowTrendVariableViewModel TrendVarSelectedItem
        {
            get => _TrendVarSelectedItem;
            set
            {
                if (Equals(_TrendVarSelectedItem, value))
                    return;
                _TrendVarSelectedItem = value;
                OnPropertyChanged(nameof(TrendVarSelectedItem));
            }
        }

        /// <summary>
        /// Row count kept by hand: it goes up once per loaded or added row and down once per
        /// delete, and GetNextTrendColor cycles on it.
        /// </summary>
        private int _TrnVarCnt;
        public int TrnVarCnt
        {
            get => _TrnVarCnt;
            set
            {
                if (_TrnVarCnt == value)
                    return;
                _TrnVarCnt = value;
                OnPropertyChanged(nameof(TrnVarCnt));
            }
        }

        private Dictionary<int, string> _CommonGroupSource;
        public Dictionary<int, string> CommonGroupSource
        {
            get => _CommonGroupSource;
            set
            {
                if (Equals(_CommonGroupSource, value))
                    return;
                _CommonGroupSource = value;
                OnPropertyChanged(nameof(CommonGroupSource));
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Copies the panel's values back into the node's DriverTrend and marks the node changed
        /// only when something differs. The flag is first reset, then set by any mismatch of name,
        /// notes, enable flag or variable list. The name is compared with the node's NodeName and
        /// written to both the node and the model. With no node loaded, it returns the stored field
        /// unchanged, which may be null.
        /// </summary>
        public TreeNodeViewModel GetPanelData()
        {
            if (_trendNodeData != null && _trendNodeData.NodeData != null)
            {
                _trendNodeData.SetChangedNo();

                var driverTrend = (DriverTrend) _trendNodeData.NodeData;
                if (_trendNodeData.NodeName != Name)
                {
                    driverTrend.Name = Name;
                    _trendNodeData.NodeName = Name;
                    _trendNodeData.SetChangedYes();
                }

                if (driverTrend.Notes != Notes)
                {
                    driverTrend.Notes = Notes;
                    _trendNodeData.SetChangedYes();
                }

                if (driverTrend.Enable != IsEnabled)
                {
                    driverTrend.Enable = IsEnabled;
                    _trendNodeData.SetChangedYes();
                }

                // Only complete rows reach this list, so a row left at --- for its name or type is
                // left out of the saved trend.
                var vl = GetTrendVarList().ToList();
                if (!driverTrend.VarList.IsEqualTo(vl))
                {
                    driverTrend.VarList = vl;
                    _trendNodeData.SetChangedYes();
                }
            }

            return _trendNodeData;
        }

        /// <summary>
        /// Order matters here. The node is stored before SetInstrumentSource because GetConfig
        /// reads it, and CommonGroupSource is filled before rows are built so that each row gets
        /// the group names. A null node, or a node without data, leaves the panel as it was.
        /// </summary>
        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            if (selectedNodeItem == null || selectedNodeItem.NodeData == null)
                return;

            _trendNodeData = selectedNodeItem;
            var driverTrend = (DriverTrend)_trendNodeData.NodeData;
            Name = _trendNodeData.NodeName;
            Notes = driverTrend.Notes;
            IsEnabled = driverTrend.Enable;
            SetInstrumentSource();
            TrendVarSource.Clear();
            TrnVarCnt = 0;
            if (driverTrend.VarList != null)
            {
                foreach (var var in driverTrend.VarList)
                {
                    TrnVarCnt++;
                    // Each row is built before it is added, so its variable list, filtered against
                    // TrendVarSource, excludes only the names of rows loaded before it.
                    TrendVarSource.Add(GetTrendVarRow(var));
                }
            }
        }

        /// <summary>
        /// Lazy iterator: nothing is read until ToList runs in GetPanelData. Rows with an empty
        /// name or the -1 type are skipped, and the rest become model records carrying the trend's
        /// driver and trend ids.
        /// </summary>
        private IEnumerable<DriverTrendVariables> GetTrendVarList()
        {
            if (_trendNodeData != null && _trendNodeData.NodeData != null)
            {
                var driverTrendData = (DriverTrend) _trendNodeData.NodeData;

                foreach (var variable in TrendVarSource)
                {
                    if(!string.IsNullOrEmpty(variable.VariableName) && 
                       variable.VariableType != (VariableTypeEnum)(-1))
                    yield return new DriverTrendVariables
                    {
                        IdDriver = driverTrendData.IdDriver,
                        IdDrvTrend = driverTrendData.IdDrvTrend,
                        IdDrvGroup = variable.IdDrvGroup,
                        Name = variable.VariableName,
                        Type = (int)variable.VariableType,
                        Color = variable.GetHexColor()
                    };
                }
            }
        }

        private RowTrendVariableViewModel GetTrendVarRow(DriverTrendVariables trndVar)
        {
            // Initializer order matters: GroupSource is set first, then IdDrvGroup, whose setter
            // builds the variable list, and only then the name.
            var row = new RowTrendVariableViewModel(this)
            {
                GroupSource = CommonGroupSource,
                IdDrvGroup = trndVar.IdDrvGroup,
                VariableName = trndVar.Name,
                VariableType = (VariableTypeEnum) trndVar.Type
            };
            row.SetColorFromHex(trndVar.Color);
            return row;
        }

        private DriverConfiguration GetConfig()
        {
            return ((DriverTrend) _trendNodeData.NodeData)?.GetAncestorConfigNode();
        }

        /// <summary>
        /// Returns the single group with that id from the ancestor configuration. It returns null
        /// when there is no data, no configuration or no match, and two groups sharing an id make
        /// SingleOrDefault throw. It reads _trendNodeData directly, so it needs a prior
        /// InitPanelData.
        /// </summary>
        public DriverGroup GetGroup(int idDrvGroup)
        {
            if (_trendNodeData.NodeData != null)
            {
                var conf = GetConfig();
                if (conf?.GroupList != null)
                {
                    return conf.GroupList.SingleOrDefault(g => g.IdDriverGroup == idDrvGroup);
                }
            }

            return null;
        }

        /// <summary>
        /// Refills the shared dictionary in place, so rows already holding it see the new content.
        /// Key 0 is the --- entry, and a group with id 0 or a repeated id makes Add throw. A
        /// group's display name is its label whose Lang matches the Hungarian description,
        /// otherwise its Name; more than one such label throws.
        /// </summary>
        private void SetInstrumentSource()
        {
            CommonGroupSource.Clear();
            CommonGroupSource.Add(0, "---");
            var conf = GetConfig();
            if (conf?.GroupList != null)
            {
                foreach (var grp in conf.GroupList)
                {
                    var devName = grp.Name;
                    var lab = grp.DeviceLabels.SingleOrDefault( 
                        l => l.Lang == VmucDriverLanguageType.Hungarian.GetDescription());
                    if (lab != null)
                    {
                        devName = lab.Desc;
                    }
                    CommonGroupSource.Add(grp.IdDriverGroup, devName);
                }
            }
        }

        public void DeleteTrendVariable(RowTrendVariableViewModel trendVarItem)
        {
            TrendVarSource.Remove(trendVarItem);
            TrnVarCnt--;
        }

        public void AddNewTrendVariable()
        {
            var row = new RowTrendVariableViewModel(this) {GroupSource = CommonGroupSource};

            row.SetColorFromHex(GetNextTrendColor());
            TrendVarSource.Add(row);
            TrnVarCnt++;
        }

        /// <summary>
        /// Picks a colour from the row count modulo the largest TrendColors value, falling back to
        /// Black when the result is not a defined member. If the largest value were 8, five rows
        /// would give member 5 and eleven rows would give 11 % 8 = 3. The member's description is
        /// returned, or an empty string if it has none.
        /// </summary>
        private string GetNextTrendColor()
        {
            var colorCnt = Enum.GetValues(typeof(TrendColors)).Cast<int>().Max();
            var nextTrnVarCnt = TrnVarCnt % colorCnt;
            if (!Enum.IsDefined(typeof(TrendColors), nextTrnVarCnt))
                nextTrnVarCnt = (int) TrendColors.Black;
            return ((TrendColors) nextTrnVarCnt).GetDescription() ?? string.Empty;
        }
        #endregion
    }
}
