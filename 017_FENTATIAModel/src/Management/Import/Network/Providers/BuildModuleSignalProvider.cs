/*
 * Applies imported rows to the installation. For each RowModule it reuses a module already present
 * with the same SIN and part number, or it creates and inserts a new one; it then names the module
 * and renames its signals from the row's RowSignal entries. Each module is written back with
 * Update at the end of its row. Problems are logged and skipped rather than aborting, so the
 * result only tells whether every row and every named signal was applied.
 */
using System.Collections.Generic;
using System.Linq;

using NLog;

using FENTATIA.Extensions;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network.Helper;
using FENTATIA.Model.Management.Import.Network.Object;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Management.Import.Network.Providers
{
    /// <summary>
    /// Provides signals for modules.
    /// </summary>
    public class BuildModuleSignalProvider : IBuildModuleSignalProvider
    {
        #region Fields

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region Properties

        /// <summary>
        /// Fetched through GetInstance on every access rather than kept in a field.
        /// </summary>
        private static Installation.Installation CurrentInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public bool BuildModule(IEnumerable<RowModule> rowModuleList, IModuleSubMasterBase subMaster)
        {
            var noError = true;

            // Checked once before the loop; an unusable sub-master ends the import before any
            // module is touched.
            if (!ImportModuleSignalHelper.CheckSubMaster(subMaster))
            {
                return false;
            }

            var network = subMaster.OwnedNetwork;

            foreach(var rowModule in rowModuleList)
            {
                IModule module;
                var location = CurrentInstallation.RootLocation;

                // Rows without an Id stay on the root location. Otherwise the Id is matched to an
                // installation location by UId: no match leaves location null, and more than one
                // match makes SingleOrDefault throw.
                if (rowModule.Location.Id.HasValue)
                {
                    location = CurrentInstallation.AllLocations.SingleOrDefault(l => l.UId == rowModule.Location.Id.Value);
                }

                // A module matches only when both its formatted SIN and its part number equal the
                // row's, compared case-sensitively.
                if (CurrentInstallation.AllModules.Any(m => m.FormattedSin.Equals(rowModule.Sin) && m.PartNumber.Equals(rowModule.PartNumber)))
                {
                    module = CurrentInstallation.AllModules.FirstOrDefault(m => m.FormattedSin.Equals(rowModule.Sin) && m.PartNumber.Equals(rowModule.PartNumber));
                    if (module == null)
                    {
                        noError = false;
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SkipModule, rowModule.ExcelRow, rowModule.PartNumber), new[] { "Model", "ImportModuleSignal" }, null);
                        continue;
                    }

                    // A matching module wired to another sub-master is left untouched; the error
                    // names that sub-master when it can be resolved.
                    if (module.GetNetworkSubmasterId() != subMaster.UId)
                    {
                        noError = false;
                        
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SkipModuleAlreadyPresent, rowModule.ExcelRow, rowModule.PartNumber, (CurrentInstallation[module.GetNetworkSubmasterId()] as IModuleSubMaster)?.Name), new[] { "Model", "ImportModuleSignal" }, null);
                        continue;
                    }

                    // For a reused module only the location changes; its SIN already matched and
                    // is not rewritten.
                    module.CurrentLocation = location;
                }
                else
                {
                    module = FactoryMain.GetModule(new InstanceParameter(rowModule.PartNumber, string.Empty, location));
                    if (module == null)
                    {
                        noError = false;
                        
                        _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SkipModule, rowModule.ExcelRow, rowModule.PartNumber), new[] { "Model", "ImportModuleSignal" }, null);
                        continue;
                    }

                    // The module is inserted before its SIN bytes are set, with the sub-master's
                    // network and family passed as additional info.
                    CurrentInstallation.Insert(module, new ActivityAdditionalInfo(network, subMaster.NetFamily));

                    // Rows that create modules need all three SIN bytes; Nullable.Value throws
                    // InvalidOperationException when one is missing.
                    module.SinHigh = rowModule.SinHigh.Value;
                    module.SinMed = rowModule.SinMed.Value;
                    module.SinLow = rowModule.SinLow.Value;
                }


                module.Name = rowModule.Name;
                foreach (var rowSignal in rowModule.RowSignaList)
                {
                    // Signals with an empty name are skipped, which leaves the module's existing
                    // signal name as it was.
                    if (!string.IsNullOrEmpty(rowSignal.Name))
                    {
                        // set the signal kind of direction
                        var kindOfSignaIo = SignalDirections.NotApplicable;

                        // Unknown directions keep NotApplicable, so they can only match a provided
                        // signal with that direction.
                        switch (rowSignal.Direction)
                        {
                            case RowSignal.KindOfSignal.In:
                                kindOfSignaIo = SignalDirections.Input;
                                break;
                            case RowSignal.KindOfSignal.Out:
                                kindOfSignaIo = SignalDirections.Output;
                                break;
                            case RowSignal.KindOfSignal.Dia:
                                kindOfSignaIo = SignalDirections.Diagnostic;
                                break;
                        }

                        // find the signal in the module
                        var signalToConfigure = module.ProvidedSignals.Keys.SelectMany(key => module.ProvidedSignals[key]).SingleOrDefault(
                            k => (k.Direction == kindOfSignaIo && k.OrdinalCounter == rowSignal.Ordinal));

                        // The search flattens every signal group and needs exactly one signal with
                        // the matching direction and ordinal; more than one would throw. A miss
                        // moves on to the next signal, not the next module.
                        if (signalToConfigure == null)
                        {
                            noError = false;
                            _logger.AddError(string.Format(Keys.Windows.ImportModuleSignalWindow.Errors.SkipSignal, rowSignal.ExcelRow, rowSignal.Direction, rowSignal.Ordinal), new[] { "Model", "ImportModuleSignal" }, null);
                            continue;
                        }

                        signalToConfigure.Name = rowSignal.Name;
                    }
                }

                // Runs once per applied module, after its name and signal names are set, even if
                // some of its signals were skipped.
                CurrentInstallation.Update(module, null, false, false);
            }

            // False if any row or signal was skipped; every part that could be applied has already
            // been applied.
            return noError;
        }

        #endregion
    }
}
