using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Exceptions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Helpers.CopyPaste;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core
{
    [DebuggerDisplay("Module UId {UId} - {PartNumber}")]
    internal class Module : SignalProvider, Interfaces.IModule
    {
        protected const bool DIAGNOSTIC_VISIBILITY = true;

        /// <summary>
        /// Inclusive range for each SIN byte, 0 to 255 by default. As readonly fields they can
        /// change only in the constructors.
        /// </summary>
        private readonly byte _sinMinValue;
        private readonly byte _sinMaxValue = 255;

        private byte _sinHigh;
        private byte _sinLow;
        private byte _sinMed;

        public Module(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline, string partNumberDisplay = "")
            : base(partNumber, family, false, null, partNumberDisplay)
        {
            NetFamily = nf;

            // For any family other than SmartDupline, WiDupline or LoRaSubMaster, unless the part
            // number is "SH2DUG24", the range collapses to 0..0. Every SIN byte setter then clamps
            // its value to 0.
            if (nf != NetworkFamilies.SmartDupline && nf != NetworkFamilies.WiDupline && partNumber != "SH2DUG24" && nf != NetworkFamilies.LoRaSubMaster)
            {
                _sinMinValue = 0x00;
                _sinMaxValue = 0x00;
            }

            // OnInit is virtual and called from the constructor, so a derived override runs before
            // the derived constructor body. It must create Revision, which SwitchToRevision uses
            // next.
            OnInit();
            SwitchToRevision(Revision.MaxFwRevision);
        }

        public Module(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline, string partNumberDisplay = "")
            : base(partNumber, family, restoredUid, partNumberDisplay)
        {
            NetFamily = nf;

            // Same range rule as the other constructor; this one restores a persisted UId instead
            // of generating one.
            if (nf != NetworkFamilies.SmartDupline && nf != NetworkFamilies.WiDupline && partNumber != "SH2DUG24" && nf != NetworkFamilies.LoRaSubMaster)
            {
                _sinMinValue = 0x00;
                _sinMaxValue = 0x00;
            }

            OnInit();
            SwitchToRevision(Revision.MaxFwRevision);
        }

        public ModuleRevision Revision
        {
            get { return base.Revision as ModuleRevision; }
        }

        public ModuleDctDriverInfo DctDriverInfo { get; set; }

        public IDictionary<OptionFamilies, Option> Properties { get; protected set; }

        public BusLoad BusLoad { get; internal set; }

        public override ISignalProvider Copy(bool isCopyFromFunction)
        {
            return CopyStrategy.GetCopyOf(this);
        }

        public NetworkFamilies NetFamily { get; internal set; }

        public byte[] SinAddress
        {
            // Array order is low, med, high, and each read builds a new array.
            get { return new[] {Convert.ToByte(SinLow), Convert.ToByte(SinMed), Convert.ToByte(SinHigh)}; }
            set
            {
                // Arrays longer than three are rejected. A shorter array fails on the first
                // missing index, after any earlier bytes have already been assigned. Each byte
                // goes through its own setter, so clamping and the revision-source check run three
                // times.
                if (value.Length > 3)
                    throw new MacException("Assign sin address error", null);

                SinLow = value[0];
                SinMed = value[1];
                SinHigh = value[2];
            }
        }

        public byte SinLow
        {
            get { return _sinLow; }
            set
            {
                // The equality test uses the raw value before clamping. With range 0..0, setting 5
                // clamps to 0 and then stores it.
                if (_sinLow == value) return;

                if (value < _sinMinValue) value = _sinMinValue;
                if (value > _sinMaxValue) value = _sinMaxValue;

                _sinLow = value;

                ResetRevisionSource(_sinHigh, _sinMed, _sinLow);

                OnPropertyChanged(nameof(SinLow));
            }
        }

        public byte SinMed
        {
            get { return _sinMed; }
            set
            {
                if (_sinMed == value) return;

                if (value < _sinMinValue) value = _sinMinValue;
                if (value > _sinMaxValue) value = _sinMaxValue;

                _sinMed = value;

                ResetRevisionSource(_sinHigh, _sinMed, _sinLow);

                OnPropertyChanged(nameof(SinMed));
            }
        }

        public byte SinHigh
        {
            get { return _sinHigh; }
            set
            {
                if (_sinHigh == value) return;

                if (value < _sinMinValue) value = _sinMinValue;
                if (value > _sinMaxValue) value = _sinMaxValue;

                _sinHigh = value;

                ResetRevisionSource(_sinHigh, _sinMed, _sinLow);

                OnPropertyChanged(nameof(SinHigh));
            }
        }

        /// <summary>
        /// Sets the module to a firmware revision; modules whose settings or signals change with
        /// the revision override the other overload.
        /// </summary>
        public void SwitchToRevision(int revNo)
        {
            // Wraps the number in a DummyRevision and delegates to the virtual overload, so
            // derived overrides also see calls made with a plain number.
            SwitchToRevision(new DummyRevision(revNo));
        }

        public virtual void SwitchToRevision(ElementRevision rev)
        {
            Revision.SetAs(rev);
            OnPropertyChanged(nameof(Revision));
        }

        private void ResetRevisionSource(byte high, byte med, byte low)
        {
            // Only an all-zero address changes the source; a non-zero address leaves whatever
            // source was already set.
            if ((high == 0x00) && (med == 0x00) && (low == 0x00))
            {
                Revision.Source = FENTATIA.Model.Common.ElementRevision.Sources.Autogenerated;
            }
        }

        public string FormattedSin
        {
            get
            {
                // Follows SinAddress order, so low 1, med 20, high 200 gives "001.020.200".
                string h = SinAddress[0].ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
                string m = SinAddress[1].ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');
                string l = SinAddress[2].ToString(CultureInfo.InvariantCulture).PadLeft(3, '0');

                return string.Format("{0}.{1}.{2}", h, m, l);
            }
        }


        public string GetSinAddressAsHexadecimalString()
        {
            // The same bytes give "01-14-C8" from BitConverter, which becomes "0114C8" once the
            // dashes are removed.
            return BitConverter.ToString(SinAddress).Replace("-", "");
        }

        public string CurrentFwRev
        {
            get { return Revision.Current.ToString(CultureInfo.InvariantCulture); }
        }

        public string ModuleTypeFamily
        {
            get { return Revision.TypeFamily.ToString(CultureInfo.InvariantCulture); }
        }

        public string ModuleTypeSubFamily
        {
            get { return Revision.TypeSubFamily.ToString(CultureInfo.InvariantCulture); }
        }

        public string EEPromTable
        {
            get { return OnGetEEPromTable(); }
        }

        private string OnGetEEPromTable()
        {
            string commandseq = "<eepromtables>";

            // Every command generated for every compatible revision string gets its own table
            // element. Compatibility entries "1" and "2", each producing command c, give
            // "<eepromtables><table revision="1">c</table><table
            // revision="2">c</table></eepromtables>". No compatibility entries give just the empty
            // outer element.
            foreach (string revision in Revision.Compatibility)
            {
                foreach (var command in EEPromTables.Generate2AEEPromTableCommand(revision, this))
                    commandseq += string.Format("<table revision=\"{0}\">{1}</table>", revision, command);
            }

            commandseq += "</eepromtables>";

            return commandseq;
        }

        /// <summary>
        /// Default initialization
        /// </summary>
        protected virtual void OnInit()
        {
            // Both the typed Revision property and SwitchToRevision depend on a ModuleRevision
            // being stored here, so an override must still create one.
            base.Revision = new ModuleRevision();
            DctDriverInfo = new ModuleDctDriverInfo();
            Properties = new Dictionary<OptionFamilies, Option>();
            NameDetails = new ModuleName(this);
        }

        /// <summary>
        /// Recalcula los nombre de todas las piezas de memoria asociadas al elemento.
        /// </summary>
        protected override void OnSetName()
        {
            var memories = new List<Interfaces.IElement>();

            foreach (var key in ProvidedSignals.Keys)
                foreach (var signal in ProvidedSignals[key])
                {
                    Signal provSignal = signal as Signal;
                    // Marking each signal name dirty and then calling GetName forces it to be
                    // regenerated now, before the list is reported.
                    provSignal.NameDetails.IsNameDirty = true;
                    provSignal.NameDetails.GetName();
                    memories.Add(provSignal);
                }

            // The module itself is added last, so the installation receives all refreshed signals
            // and the module in a single NotifyUpdate call.
            memories.Add(this);

            Installation.Installation.GetInstance().NotifyUpdate(memories);
        }

        protected override void OnDispose()
        {
            // Base teardown runs first; afterwards only the BusLoad reference is dropped.
            base.OnDispose();
            BusLoad = null;
        }
    }
}
