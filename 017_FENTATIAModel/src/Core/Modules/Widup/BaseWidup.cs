using FENTATIA.DataAccess.ToolSettings;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Groups;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Model;
using FENTATIA.DataAccess.Signal;
using FENTATIA.DataAccess.Signal.Element;
using CheckBox = FENTATIA.DataAccess.ModbusDriver.CheckBox;
using Element = FENTATIA.Model.Core.Elements.Element;
using PossibleValue = FENTATIA.ObjectModel.ModbusDriverEditor.Common.PossibleValue;
using TextBox = FENTATIA.DataAccess.ModbusDriver.TextBox;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using System.Linq.Expressions;
using FENTATIA.Model.Common.Modules.Hwp.Enums;
using FENTATIA.Model.Common.Modules.Widup.Tasomota.Enums;
using FENTATIA.Model.Common.Modules.Hwp.Ventilation.Enums;

namespace FENTATIA.Model.Core.Modules.Widup
{
    /// <summary>
    /// Common base for the WiDupline device modules. It passes an empty string as the third
    /// argument to Module, so every subclass starts from the same value there.
    /// </summary>
    internal abstract class BaseWidup : Module, IWidup
    {
        /// <summary>
        /// Both id and temp are nullable and go to Module unchanged. No check happens here.
        /// </summary>
        public BaseWidup(int? id, bool? temp)
            : base(id, temp, "")
        {
        }

    }
}
