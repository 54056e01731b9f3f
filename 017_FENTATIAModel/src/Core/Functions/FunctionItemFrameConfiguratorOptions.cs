/*
 * Holds the settings for a frame-configurator function item: two observable lists of Frame
 * objects, a selected module id and a multiplier. The two scalars raise a change notification
 * through the base class, and only when the new value really differs. Frame describes one Modbus
 * frame by its device id and frame id. It keeps its own PropertyChanged delegate, which will not
 * take the same handler twice, and it builds its display string from the frame id each time that
 * string is read.
 */
using System.ServiceModel;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Provides the observable of data to be displayed
    /// for the Frame Configurator option.
    /// </summary>
    [Serializable]
    public class FunctionItemFrameConfiguratorOptions : FunctionItemValued
    {
        /// <summary>
        /// Public field that the constructor creates empty. Outside code can add or remove frames,
        /// or replace the whole collection; views bound to the old instance stay on that old
        /// instance.
        /// </summary>
        public ObservableCollection<Frame> ObsFrameListOn;

        /// <summary>
        /// Second Frame collection, built the same way. Nothing in this class moves frames between
        /// the two lists or checks that a frame sits in only one of them.
        /// </summary>
        public ObservableCollection<Frame> ObsFrameListOff;

        /// <summary>
        /// Backing fields start at 0 and 0.0 until set; the properties below notify only on a real
        /// change.
        /// </summary>
        private int _selectedModuleId;
        private double _multiplier;


        protected override void OnUpdateFrom(FunctionItem fi)
        { }

        /// <summary>
        /// The base constructor runs first with the function, ordinal and name; the two lists are
        /// created afterwards, so neither is null once construction ends.
        /// </summary>
        public FunctionItemFrameConfiguratorOptions(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            ObsFrameListOn = new ObservableCollection<Frame>();
            ObsFrameListOff = new ObservableCollection<Frame>();
        }

        public int SelectedModuleId
        {
            get { return _selectedModuleId; }
            set
            {
                if (_selectedModuleId != value)
                {
                    _selectedModuleId = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => SelectedModuleId));
                }

            }
        }
        public double Multiplier
        {
            get { return _multiplier; }
            set
            {
                // Plain != on double: assigning 2.0 over 2.0 raises nothing, but NaN never equals
                // itself, so assigning NaN raises the event every time.
                if (_multiplier != value)
                {
                    _multiplier = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => Multiplier));
                }
            }
        }
        public override void UpdateErrors()
        {

        }
    }

    /// <summary>
    /// Represent a Modbus frame
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Custom accessors over one backing delegate. A handler already in the invocation list
        /// (same target and method) is not added again, so subscribing twice still gives a single
        /// call per change.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (_propertyChangedEventHandler == null || !_propertyChangedEventHandler.GetInvocationList().Contains(value))
                    _propertyChangedEventHandler += value;
            }
            remove
            {

                // Delegate subtraction removes one occurrence and does nothing if the handler was
                // never added.
                _propertyChangedEventHandler -= value;
            }
        }
        public int ModbusDeviceId
        {
            get { return _modbusDeviceId; }
            set
            {
                // Writes and notifies only when the id differs, so re-assigning the same device id
                // is silent.
                if (_modbusDeviceId != value)
                {
                    _modbusDeviceId = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ModbusDeviceId));
                }
            }
        }
        public int ModbusFrameId
        {
            get { return _modbusFrameId; }
            set
            {
                // ModbusFrameComposite reads this id whenever it is fetched; id 7, for example,
                // yields "Send Frame ID:7 on selected modbus device".
                if (_modbusFrameId != value)
                {
                    _modbusFrameId = value;
                    OnPropertyChanged(PropNameHelper.GetPropertyName(() => ModbusFrameId));
                }
            }
        }

        /// <summary>
        /// Build a modbus frame description to be displayed on the list
        /// </summary>
        /// <returns>A string description</returns>
        public string ModbusFrameComposite => $"Send Frame ID:{ModbusFrameId} on selected modbus device";
        

        /// <summary>
        /// Raises only when some handler is attached, because the null-conditional call skips an
        /// empty delegate. Being internal, it can be raised only from this assembly.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            _propertyChangedEventHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        // Private member variables
        private System.ComponentModel.PropertyChangedEventHandler _propertyChangedEventHandler;
        private int _modbusDeviceId;
        private int _modbusFrameId;
    }
}
