/*
 * Defines the tree row for a driver's control-variable group, attached beneath a parent group row
 * whose NodeId becomes this row's ParentId. The constructor fixes the label, node type and icon,
 * then stores the driver info and parent row through properties that call OnPropertyChanged only
 * when the assigned value differs.
 */
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel.ModbusDriverEditor;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor
{
    /// <summary>
    /// This class represents the control group in the Modbus driver editor. 
    /// </summary>
    public class DriverEditorRowGroupControl : DriverEditorRowBase
    {
        private DriverInfo driverInfo;
        public DriverInfo DriverInfo
        {
            get { return driverInfo; }
            set
            {
                // The static Equals treats two nulls as equal, so assigning null over null raises
                // no notification.
                if (Equals(driverInfo, value)) return;

                driverInfo = value;
                OnPropertyChanged(nameof(DriverInfo));
            }
        }

        private DriverEditorRowGroup rowBasePar;
        public DriverEditorRowGroup RowBasePar
        {
            get { return rowBasePar; }
            set
            {
                if (Equals(rowBasePar, value)) return;

                rowBasePar = value;
                OnPropertyChanged(nameof(RowBasePar));
            }
        }

        public DriverEditorRowGroupControl(
                DriverInfo drvInfo,
                DriverEditorRowGroup rowBasePar,
                int index,
                DriverEditorViewModel vm) : base( vm )
        {
            Name = "Control variables";
            // rowBasePar is dereferenced here, so callers must pass a non-null parent row; the
            // NodeId set next comes from the caller's index.
            ParentId = rowBasePar.NodeId;
            NodeId = index;
            NodeType = RowEnum.GroupControl;
            DriverInfo = drvInfo;
            ImageItem = ObjectTypeManager.Instance.LoadImage("ModuleManager/Driver/ItemGroup.svg");
            RowBasePar = rowBasePar;
        }
    }
}
