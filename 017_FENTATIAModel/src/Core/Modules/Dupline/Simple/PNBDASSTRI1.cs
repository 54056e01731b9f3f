using System.Diagnostics.CodeAnalysis;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Simple
{
    /// <summary>
    ///     Output relay module
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PNBDASSTRI1 : SimpleDuplineBase
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public PNBDASSTRI1()
            : base("BDA_SSTRI1", ElementFamilies.Module__ReleModule, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Constructor to restore from database
        /// </summary>
        /// <param name="idToRestore">the identifier to restore</param>
        public PNBDASSTRI1(int idToRestore)
            : base("BDA_SSTRI1", ElementFamilies.Module__ReleModule, idToRestore, NetworkFamilies.SimpleDupline)
        {
        }

        /// <summary>
        ///     Get a new instance of the module
        /// </summary>
        public static PNBDASSTRI1 GetNewInstance(InstanceParameter instParam)
        {
            // Left null only until one of the two branches below assigns it, so the location
            // assignment never sees a null instance.
            PNBDASSTRI1 _instance = null;

            // A Uid means the module is being restored from storage and must keep its stored
            // identifier; without one a new module is created.
            if (instParam.Uid.HasValue)
            {
                _instance = new PNBDASSTRI1(instParam.Uid.Value);
            }
            else
            {
                _instance = new PNBDASSTRI1();
            }

            // The location is set the same way on both paths, after construction, so a restored
            // module takes the caller's location rather than keeping whatever the constructor set.
            _instance.CurrentLocation = instParam.Location;

            return _instance;
        }

        /// <summary>
        ///     Initialize the data of the module
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            // The bus load for this relay module is 3.5 and 5.5.
            BusLoad = new BusLoad(3.5, 5.5);

            // Output list
            ProvidedSignals[SignalDirections.Output].Add(FactorySignal.GetSignal(this, SignalDirections.Output,
                SignalModalities.Out_Real_Digital_Rele, OptionFamilies.Signal_SimpleDuplineFastIO, 1, 1, null));
            // The relay output was just added to an output list with no other entries in this
            // method, so it sits at index 0, which SignalOutput1 also reads.
            Signal _sgnOut = ProvidedSignals[SignalDirections.Output][0] as Signal;
            _sgnOut.Relationship = "out_1";
            _sgnOut.SystemName = "out_1";

            // Properties is emptied after base.OnInit, so this module ends up with no property
            // entries.
            Properties.Clear();
        }

        /// <summary>
        ///     Get the signal Out_1 - Relay #1
        /// </summary>
        public ModuleSignal SignalOutput1
        {
            // The getter relies on OnInit having added the relay output at index 0; before that
            // the list holds nothing to read.
            get => ProvidedSignals[SignalDirections.Output][0] as ModuleSignal;
        }
    }
}
