using System.Timers;
using DevExpress.Mvvm;
using DevExpress.Xpo;
using FENTATIA.Model.BindingContracts.BindingItems;
using FENTATIA.Model.BindingContracts.BindingItems.DynamicEnums;
using FENTATIA.Model.Common;
using FENTATIA.Model.Common.Globals;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Enums;
using FENTATIA.Model.Core.Extensions;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Logics;
using FENTATIA.Model.DataContracts;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using UWP.DataServices.Cache;
using UWP.DataServices.Remote;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common.Events;
using FENTATIA.Model.Core.Streaming.ObjectsForStreaming;
using FENTATIA.Model.Core.Streaming.StreamItems;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Messages;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Functions.RawFunction;
using FENTATIA.Localization.Keys.Functions.ModbusTcp;
using FENTATIA.Model.Options.FunctionOptions;
using FENTATIA.UI.Controls.Adapters;
using FENTATIA.UI.Controls.Adapters.Specific;
using FENTATIA.UI.Controls.Adapters.Specific.Modbus;
using FENTATIA.UI.Controls.ModbusMapEditor;
using FENTATIA.UI.Controls.Collections;
using DevExpress.Xpf.Editors;
using System.Linq.Dynamic;
using FENTATIA.Model.Common.Globals.Input;
using FENTATIA.Model.Common.Globals.Output;
using FENTATIA.Model.Core.Enums.Logics;

using FENTATIA.UI.Functions.UI.TimeAutoReset;
using FENTATIA.Model.Core.Functions.Notifications;

using UWP.Interop.ModbusServerMapper.Model;
using UWP.Interop.ModbusServerMapper.Model.Sources;
using UWP.Interop.ModbusServerMapper.Mapper;
using FENTATIA.Model.Core.Enums.Modbus;
using FENTATIA.Model.Logical.Points;
using FENTATIA.Model.Logical.Points.Binding;
using FENTATIA.Model.Logical.Points.Internal;
using FENTATIA.UI.Functions.Functions.Functions.ModbusTCPOutputBridge;
using FENTATIA.Model.Core.Streaming.InteropCommon;
using FENTATIA.Model.Core.Streaming.InteropObjects;
using FENTATIA.Model.BindingContracts.BindingItems.DynamicEnums.Bms;
using FENTATIA.Model.Common.Enums.Emulator;
using FENTATIA.Model.Core.Streaming.ObjectsForStreaming.ScanValueTransform;

namespace FENTATIA.UI.Wizards.AddFunction.ModbusTcpOutputBridge001
{
    /// <summary>
    /// FormatForUI object for this function
    /// Should be as similar as possible to FnModbusTcpOutputBridge001 function object
    /// </summary>
    public class FnViewModel : FnViewModelBase<FnModbusTcpOutputBridge001>
    {
        /// <summary>
        /// Constructor for this UI object
        /// </summary>
        /// <param name="function"></param>
        /// <param name="modality"></param>
        public FnViewModel(IFunction function, Modalities modality = Modalities.Local)
        {
            // Modality is set before the function object is created.
            Modality = modality;

            // Wraps the given function. The view model then follows the raw function's
            // PropertyChanged and sends each change to OnFunctionPropertyChanged.
            _currentFunction = new FnModbusTcpOutputBridge001(function);
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }

        /// <summary>
        /// Constructor for this UI object in property grid only
        /// </summary>
        /// <param name="location"></param>
        /// <param name="modality"></param>
        public FnViewModel(ILocation location, Modalities modality = Modalities.Local)
        {
            // Used by the property grid only. No existing function is passed in.
            Modality = modality;

            // The function is built from null and placed at the given location. This gives the
            // grid a function that has not yet been added to edit, with change notifications still
            // wired up.
            _currentFunction = new FnModbusTcpOutputBridge001(null);
            _currentFunction.RawFunction.CurrentLocation = location;
            _currentFunction.RawFunction.PropertyChanged += OnFunctionPropertyChanged;
        }
    }
}
