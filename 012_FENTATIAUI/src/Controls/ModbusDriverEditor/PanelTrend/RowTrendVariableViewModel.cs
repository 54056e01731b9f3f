/*
 * Holds one editable row of a trend's variable list: the chosen device group, variable,
 * aggregation type and plot colour, plus the lookup dictionaries its pickers bind to. Each row
 * keeps a reference to the owning UcPanelTrendViewModel and calls back into it. Choosing a group
 * asks the panel for that DriverGroup and rebuilds the variable choices, filtered against the rows
 * the panel already holds. Colours are stored in the model as hex text, so SetColorFromHex and
 * GetHexColor convert between text and Color. The group lookup depends on the panel having been
 * initialised with a trend node first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using static FENTATIA.Localization.Keys.Windows.Modbus;
using System.Windows.Media;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelTrend
{
    public class RowTrendVariableViewModel : BaseViewModel
    {
        #region local fields

        /// <summary>
        /// Owning panel, used to resolve group ids and to see which variables the other rows
        /// already use.
        /// </summary>
        private readonly UcPanelTrendViewModel _vm;

        #endregion

        #region construct

        public RowTrendVariableViewModel(UcPanelTrendViewModel vm)
        {
            _vm = vm;
            VariableSource = new Dictionary<string, string>();
            GroupSource = new Dictionary<int, string>();
            // Type choices are the same for every row. The cast of -1 is the "no type" entry shown
            // as ---, and the panel's GetTrendVarList drops rows that still hold it.
            TypeSource = new Dictionary<VariableTypeEnum, string>
            {
                {(VariableTypeEnum) (-1), "---"},
                {
                    VariableTypeEnum.Min,
                    DriverEditorWindow.TrendTypeMin.Localize()
                },
                {
                    VariableTypeEnum.Avg,
                    DriverEditorWindow.TrendTypeAvg.Localize()
                },
                {
                    VariableTypeEnum.Max,
                    DriverEditorWindow.TrendTypeMax.Localize()
                }
            };
        }

        #endregion

        #region properties

        private int _IdDrvGroup;
        public int IdDrvGroup
        {
            get => _IdDrvGroup;
            set
            {
                if (_IdDrvGroup == value)
                    return;
                _IdDrvGroup = value;
                // The variable list is rebuilt before the change is announced, so a bound picker
                // sees fresh choices. An unknown id yields a null group and a list with only the
                // --- entry. Because equal values return early, leaving the default 0 keeps the
                // empty dictionary from the constructor.
                VariableSource = GetVariableSource(_vm.GetGroup(_IdDrvGroup));
                OnPropertyChanged(nameof(IdDrvGroup));
            }
        }

        private string _VariableName;
        public string VariableName
        {
            get => _VariableName;
            set
            {
                if (string.Equals(_VariableName, value, StringComparison.Ordinal))
                    return;
                _VariableName = value;
                OnPropertyChanged(nameof(VariableName));
            }
        }

        private VariableTypeEnum _VariableType;
        public VariableTypeEnum VariableType
        {
            get => _VariableType;
            set
            {
                if (_VariableType == value)
                    return;
                _VariableType = value;
                OnPropertyChanged(nameof(VariableType));
            }
        }

        private Color _VariableColor;
        public Color VariableColor
        {
            get => _VariableColor;
            set
            {
                if (Color.Equals(_VariableColor, value))
                    return;
                _VariableColor = value;
                OnPropertyChanged(nameof(VariableColor));
            }
        }

        public void SetColorFromHex(string hexColor)
        {
            // ConvertFromString accepts colour names and #hex forms, and the result is cast to
            // Color, so text it cannot turn into a Color throws.
            VariableColor = (Color)ColorConverter.ConvertFromString(hexColor);
        }

        /// <summary>
        /// Writes only red, green and blue, each as two upper-case hex digits, and drops alpha:
        /// R=255, G=128, B=0 gives #FF8000.
        /// </summary>
        public string GetHexColor()
        {
            return "#" + VariableColor.R.ToString("X2") + VariableColor.G.ToString("X2") + VariableColor.B.ToString("X2");
        }

        private Dictionary<string, string> _VariableSource;
        public Dictionary<string, string> VariableSource
        {
            get => _VariableSource;
            set
            {
                if (Equals(_VariableSource, value))
                    return;
                _VariableSource = value;
                OnPropertyChanged(nameof(VariableSource));
            }
        }

        private Dictionary<int, string> _GroupSource;
        public Dictionary<int, string> GroupSource
        {
            get => _GroupSource;
            set
            {
                if (Equals(_GroupSource, value))
                    return;
                _GroupSource = value;
                OnPropertyChanged(nameof(GroupSource));
            }
        }

        private Dictionary<VariableTypeEnum, string> _TypeSource;

        public Dictionary<VariableTypeEnum, string> TypeSource
        {
            get => _TypeSource;
            set
            {
                if (Equals(_TypeSource, value))
                    return;
                _TypeSource = value;
                OnPropertyChanged(nameof(TypeSource));
            }
        }

        #endregion

        #region methods
 
        /// <summary>
        /// Builds the variable picker for one group. It starts with an empty-key --- entry, then
        /// adds name-to-label pairs for variables that are in the group's current phase, are not
        /// clones, and whose name no row in the panel's TrendVarSource already uses for this group.
        /// A null group gives only the --- entry. Two variables with the same name would make Add
        /// throw.
        /// </summary>
        private Dictionary<string, string> GetVariableSource(DriverGroup drvGroup)
        {
            var tvsVarNames = _vm.TrendVarSource.Where(r => drvGroup != null && r.IdDrvGroup == drvGroup.IdDriverGroup)
                .Select(r => r.VariableName).ToList();

            var dict = new Dictionary<string, string> {{string.Empty, "---"}};

            if (drvGroup?.VarList != null)
            {
                foreach (var drvVar in drvGroup.VarList)
                {
                    if (drvGroup.PhaseId == drvVar.PhaseId &&
                        string.IsNullOrWhiteSpace(drvVar.ClonedFromName) &&
                        tvsVarNames.IndexOf(drvVar.Name) < 0)
                    {
                        dict.Add(drvVar.Name, drvVar.Label);
                    }
                }
            }

            return dict;
        }

        #endregion
    }
}
