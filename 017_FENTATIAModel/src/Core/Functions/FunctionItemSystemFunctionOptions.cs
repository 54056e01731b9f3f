using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// Options of the system function: the system time and the system date, and the Modbus frame
    /// timeouts its options page offers for the master and the slave.
    /// </summary>
    [Serializable]
    public class FunctionItemSystemFunctionOptions : FunctionItemValued
    {
        public FunctionItemSystemFunctionOptions(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
        {
            SystemTime = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
            SystemDate = FactoryOption.GetOption(OptionFamilies.SingleRangeInt, fun) as OptionRangeValued<int>;
        }

        public OptionRangeValued<int> SystemTime { get; private set; }

        public OptionRangeValued<int> SystemDate { get; private set; }

        /// <summary>
        /// One Modbus frame timeout the options page offers, in seconds.
        /// </summary>
        [Serializable]
        public class ModbusTimeoutInfo
        {
            public ModbusTimeoutInfo(int timeout)
            {
                Timeout = timeout;
            }

            public int Timeout { get; private set; }

            public override string ToString()
            {
                return Timeout + " s";
            }
        }

        /// <summary>
        /// The timeouts offered, 10 to 120 seconds in steps of 10; 40 is the page's default.
        /// </summary>
        public List<ModbusTimeoutInfo> ModbusTimeoutList { get; } = CreateModbusTimeoutList();

        private static List<ModbusTimeoutInfo> CreateModbusTimeoutList()
        {
            var list = new List<ModbusTimeoutInfo>();
            for (var timeout = 10; timeout <= 120; timeout += 10)
                list.Add(new ModbusTimeoutInfo(timeout));
            return list;
        }

        private ModbusTimeoutInfo _selComboTimeoutMaster;

        public ModbusTimeoutInfo SelComboTimeoutMaster
        {
            get { return _selComboTimeoutMaster; }
            set { _selComboTimeoutMaster = value; OnPropertyChanged(nameof(SelComboTimeoutMaster)); }
        }

        private ModbusTimeoutInfo _selComboTimeoutSlave;

        public ModbusTimeoutInfo SelComboTimeoutSlave
        {
            get { return _selComboTimeoutSlave; }
            set { _selComboTimeoutSlave = value; OnPropertyChanged(nameof(SelComboTimeoutSlave)); }
        }

        public override void Reset()
        {
            base.Reset();
            SystemTime.Reset();
            SystemDate.Reset();
        }

        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }
    }
}
