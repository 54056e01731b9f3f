/*
 * Builds an indicator function in one step from a set of selected modules and links their signals
 * into it. A single shared instance is created in the static constructor and returned by
 * GetInstance. The method creates the function through the element factory and inserts it into the
 * current installation. It then asks the consumed-signals linker which signals are already
 * consumed, attaches the car-park sensor and indicator signals that are still free, and updates
 * the installation.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules.Carpark;
using FENTATIA.Model.Core.Modules.CarPark;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Management.ConsumedSignalsLinker.Tokens.Response;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Helpers
{
    public class QuickFunctionCreatorHelper
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly QuickFunctionCreatorHelper _helper;

        static QuickFunctionCreatorHelper()
        {
            if (_helper == null)
            {
                _helper = new QuickFunctionCreatorHelper();
            }
        }

        public static QuickFunctionCreatorHelper GetInstance() => _helper;

        /// <summary>
        /// When the factory yields no Function, nothing happens. When the predefined wrapper is not
        /// an FnIndicator001, the function stays inserted but no signals are attached and no Update
        /// is issued.
        /// </summary>
        public void QuickCreateIndicatorFunction(ILocation lastSelectedLocation, List<IModule> selectedModules)
        {
            Function function = FactoryMain.GetElement(new InstanceParameter("FN__FnIndicator001", string.Empty, lastSelectedLocation)) as Function;

            if (function == null)
            {
                return;
            }

            // The function is inserted before any signal is attached, so the Update at the end
            // targets a function the installation already holds.
            this.CurrentInstallation.Insert(function, null);

            // This snapshot is taken once, before the loop, so requests added inside the loop are
            // not checked against it. A null response means no signal is added to either list.
            ConsumedUsedConsumedSignalExceptDbTokenResponse tokenResponse = this.ConsumedSignalLinker
                .ProcessToken(TokenFactory.GetConsumedUsedConsumedSignalExceptDbTokenRequest()) as ConsumedUsedConsumedSignalExceptDbTokenResponse;

            FnIndicator001 fnIndicator = PredefinedFunctionHelper.GetAsPredefinedFunction(function) as FnIndicator001;

            if (fnIndicator != null)
            {
                foreach (IModule mod in selectedModules)
                {
                    // Sensor modules must also cast to PNCPLaneSensorBase, and indicator modules
                    // to PNSBPILED. Modules that match neither part-number test, or that fail the
                    // cast, are skipped.
                    if (mod.PartNumber.IsCarParkSensorModule())
                    {
                        PNCPLaneSensorBase modLine = mod as PNCPLaneSensorBase;
                        if (modLine != null)
                        {
                            // Only bay status A of each sensor is used, and only when no consumed
                            // entry already carries its UId.
                            if (tokenResponse != null && !tokenResponse.Consumed.Where(s => s.SignalId == modLine.SignalInputBayStatusA.UId).Any())
                            {
                                fnIndicator.SensorSignals.AddConsumedSignalTokenRequest(modLine.SignalInputBayStatusA.UId, new List<Option>(), -1d, 0);
                            }
                        }
                    }
                    else if (mod.PartNumber.IsCarParkIndicatorModule())
                    {
                        PNSBPILED modIndicator = mod as PNSBPILED;

                        if (modIndicator != null)
                        {
                            if (tokenResponse != null && !tokenResponse.Consumed.Where(s => s.SignalId == modIndicator.SignalOutput.UId).Any())
                            {
                                fnIndicator.IndicatorSignals.AddConsumedSignalTokenRequest(modIndicator.SignalOutput.UId, new List<Option>(), -1d, 0);
                            }
                        }
                    }
                }

                // Runs even when the loop attached nothing, for example with an empty selection.
                this.CurrentInstallation.Update(function, null, false, false);
            }
        }

        private ConsumedSignalsLinkerManager ConsumedSignalLinker => ConsumedSignalsLinkerManager.Instance;
        protected Installation.Installation CurrentInstallation => Installation.Installation.GetInstance();
    }
}
