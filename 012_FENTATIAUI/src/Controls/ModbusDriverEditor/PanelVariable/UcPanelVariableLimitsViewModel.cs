/*
 * Holds the limit values of one driver variable (invalid value, underflow, overflow, rollover,
 * minimum and maximum) for the limits panel. InitPanelData copies the values of the selected
 * node's DriverVar.Limits into six nullable properties. GetPanelData writes back each property
 * that differs and flags the node. InitPanelData has to run first, since GetPanelData works only
 * on the variable and node stored there.
 */
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    using ObjectModel.ModbusDriverEditor.Models;
    using System;

    public class UcPanelVariableLimitsViewModel : UcPanelViewModelBase
    {
        /// <summary>
        /// Null means no limit is set; the editors clear their text when given null.
        /// </summary>
        private decimal? _invalidValue;
        private decimal? _underflow;
        private decimal? _overflow;
        private decimal? _rollover;
        private decimal? _minValue;
        private decimal? _maxValue;

        private TreeNodeViewModel _variableNodeData;
        private DriverVar driverVariableData;

        public UcPanelVariableLimitsViewModel()
            : base()
        {
        }

        public decimal? InvalidValue
        {
            get { return _invalidValue; }
            set
            {
                // Nullable.Equals treats two nulls as equal and a null and a value as different,
                // so clearing an already empty field raises no notification.
                if (Nullable.Equals(_invalidValue, value))
                {
                    return;
                }

                _invalidValue = value;
                OnPropertyChanged(nameof(InvalidValue));
            }
        }

        public decimal? Underflow
        {
            get { return _underflow; }
            set
            {
                if (Nullable.Equals(_underflow, value))
                {
                    return;
                }

                _underflow = value;
                OnPropertyChanged(nameof(Underflow));
            }
        }

        public decimal? Overflow
        {
            get { return _overflow; }
            set
            {
                if (Nullable.Equals(_overflow, value))
                {
                    return;
                }

                _overflow = value;
                OnPropertyChanged(nameof(Overflow));
            }
        }

        public decimal? Rollover
        {
            get { return _rollover; }
            set
            {
                if (Nullable.Equals(_rollover, value))
                {
                    return;
                }

                _rollover = value;
                OnPropertyChanged(nameof(Rollover));
            }
        }

        public decimal? MinValue
        {
            get { return _minValue; }
            set
            {
                if (Nullable.Equals(_minValue, value))
                {
                    return;
                }

                _minValue = value;
                OnPropertyChanged(nameof(MinValue));
            }
        }

        public decimal? MaxValue
        {
            get { return _maxValue; }
            set
            {
                if (Nullable.Equals(_maxValue, value))
                {
                    return;
                }

                _maxValue = value;
                OnPropertyChanged(nameof(MaxValue));
            }
        }

        public void GetPanelData()
        {
            // Before any variable has been loaded, nothing is written back.
            if (driverVariableData != null)
            {
                // The lifted != gives false for null against null and true for null against 5, so
                // clearing a field counts as a change and stores null.
                if (driverVariableData.Limits.ErrValue != InvalidValue)
                {
                    driverVariableData.Limits.ErrValue = InvalidValue;
                    // Each differing value flags the node again; six changes mean six calls.
                    _variableNodeData.SetChangedYes();
                }

                if (driverVariableData.Limits.Overflow != Overflow)
                {
                    driverVariableData.Limits.Overflow = Overflow;
                    _variableNodeData.SetChangedYes();
                }

                if (driverVariableData.Limits.Underflow != Underflow)
                {
                    driverVariableData.Limits.Underflow = Underflow;
                    _variableNodeData.SetChangedYes();
                }

                if (driverVariableData.Limits.Rollover != Rollover)
                {
                    driverVariableData.Limits.Rollover = Rollover;
                    _variableNodeData.SetChangedYes();
                }

                if (driverVariableData.Limits.MinValue != MinValue)
                {
                    driverVariableData.Limits.MinValue = MinValue;
                    _variableNodeData.SetChangedYes();
                }

                if (driverVariableData.Limits.MaxValue != MaxValue)
                {
                    driverVariableData.Limits.MaxValue = MaxValue;
                    _variableNodeData.SetChangedYes();
                }
            }
        }

        public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
            // Resetting before the null check leaves every field empty when the node carries no
            // data.
            ResetPanelData();

            if (selectedNodeItem == null || selectedNodeItem.NodeData == null) { return; }

            _variableNodeData = selectedNodeItem;
            // NodeData has to be a DriverVar, or the cast throws.
            driverVariableData = (DriverVar)_variableNodeData.NodeData;

            // Because of the equality guards, only values that differ from the reset nulls raise
            // PropertyChanged.
            InvalidValue = driverVariableData.Limits.ErrValue;
            Overflow = driverVariableData.Limits.Overflow;
            Underflow = driverVariableData.Limits.Underflow;
            Rollover = driverVariableData.Limits.Rollover;
            MinValue = driverVariableData.Limits.MinValue;
            MaxValue = driverVariableData.Limits.MaxValue;
        }

        private void ResetPanelData()
        {
            InvalidValue = null;
            Underflow = null;
            Overflow = null;
            Rollover = null;
            MinValue = null;
            MaxValue = null;
        }
    }
}
