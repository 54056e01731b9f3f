/*
 * Compiles one Smart bus of the submaster `Isub`. The bus owns seven resource maps, and `OnReset`
 * clears them. `OnCompileStart` walks every project module and keeps only those whose submaster is
 * `Isub`. It drops modules with no used signal, gives the rest a short address and sorts them by
 * family into lists. Each list goes to a helper, which also receives this bus. The submaster's
 * used status is built up as a bitwise OR over the loop. After the helpers run, the map counts,
 * the summed consumption and the highest minimum bus voltage are written into the submaster's
 * parameters.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Compile.Modules.Smart.SmartItems;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Parameters.v2;
using static FENTATIA.Common.Used;
using FENTATIA.Localization;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Signals;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.Compile.Modules.Smart
{
    public class BusSmart : BusBase
    {
        /// <summary>
        /// The maps are public fields, so other code can replace them. `OnReset` uses `?.` so that
        /// a field set to null does not throw.
        /// </summary>
        public MapSmartShortAddress SmartShortAddress;
        public MapSmartFastInput SmartFastInput;
        public MapSmartFastOutput SmartFastOutput;
        public MapSmartGroupDimmer SmartGroupDimmer;
        public MapSmartGroupLightT8 SmartGroupLightT8;
        public MapSmartGroupMotor SmartGroupMotor;
        public MapSmartGroupAnalogOutput SmartGroupAnalogOutput;
          
        public BusSmart(int submasterId) : base(submasterId)
        {
            SmartShortAddress = new MapSmartShortAddress();
            SmartFastInput = new MapSmartFastInput();
            SmartFastOutput = new MapSmartFastOutput();
            SmartGroupDimmer = new MapSmartGroupDimmer();
            SmartGroupLightT8 = new MapSmartGroupLightT8();
            SmartGroupMotor = new MapSmartGroupMotor();
            SmartGroupAnalogOutput = new MapSmartGroupAnalogOutput();
        }

        protected override void OnReset()
        {
            SmartShortAddress?.Reset();
            SmartFastInput?.Reset();
            SmartFastOutput?.Reset();
            SmartGroupDimmer?.Reset();
            SmartGroupLightT8?.Reset();
            SmartGroupMotor?.Reset();
            SmartGroupAnalogOutput?.Reset();
        }

        /// <summary>
        /// Gathers and classifies the modules in one pass, then runs the family helpers in a fixed
        /// order, then publishes the resource totals.
        /// </summary>
        protected override void OnCompileStart()
        {
            IDictionary<int, IModule> smartModules = new Dictionary<int, IModule>();

            IList<IModule> listLights = new List<IModule>();
            IList<IModule> listGlasses = new List<IModule>();
            IList<IModule> listMotorSmart = new List<IModule>();
            IList<IModule> listStds = new List<IModule>();
            IList<IModule> listTempDisplay = new List<IModule>();
            // Holds the used signals of each kept module, keyed by module `UId`. Headless modules
            // never get here. `StdHelper` receives this dictionary.
            IDictionary<int, HashSet<ISignal>> SignalsByElementId = new Dictionary<int, HashSet<ISignal>>();
            IDictionary<int, IModule> headlessModules = new Dictionary<int, IModule>();
            IDictionary<int, IModule> repeaters = new Dictionary<int, IModule>();
            IDictionary<int, IModule> modulesWithAddressZero = new Dictionary<int, IModule>();
            // Ends as the OR of the submaster's own status, the status of every module on another
            // submaster, and the status of each kept module that has a non-zero address. Headless
            // and zero-address modules leave the loop before they can add theirs.
            int iSubmaUsedStatus = 0;
            double totalElectricityConsumption = 0.0;
            // Tracks the largest `GetMinBusVoltage` among counted modules. For example, values 9.0
            // then 12.0 then 10.0 leave 12.0.
            double minBusVoltage = 0.0;

            foreach (IModule m in BusBase.Project.GetAllModules())
            {
                // The submaster appears in the module list too. It contributes only its used
                // status.
                if (Isub.UId == m.UId)
                {
                    iSubmaUsedStatus |= (int) m.GetUsedStatus();
                }
                else
                {
                    bool OneSignalUsed = false;
                    
                    // Verifier que l'objet est a nous.
                    IElement el = BusHelper.GetSubmaster(m);

                    // A module with no submaster, or with another one, still adds its status but
                    // is not compiled here.
                    if (el == null || el.UId != Isub.UId)
                    {
                        iSubmaUsedStatus |= (int)m.GetUsedStatus();
                        continue;
                    }
                    
                    // `Dictionary.Add` throws if two modules share a `UId`.
                    smartModules.Add(m.UId, m);
     
                    HashSet<ISignal> moduleUsedSignals = BusHelper.GetModuleUsedSignals(m);
                    OneSignalUsed |= moduleUsedSignals.Any();
                        
                    // A temperature display that is not linked logs an error. If it has no used
                    // signal, its `USED_SMART` flag follows the link state, and a linked display
                    // counts as used.
                    if (m.Family == ElementFamilies.Module__TempDisplay)
                    {
                        bool temdisLinked = OptionManager.Instance.IsTemperatureDisplayLinked( m.UId );
                        
                        if (!temdisLinked) { LogHelper.LogError(Keys.Compile.ModuleWarnings.TemdisNotUsed, m); }

                        if (!OneSignalUsed)
                        {
                            m.UpdateUsedFlag(UsedEnum.USED_SMART, temdisLinked );
                            OneSignalUsed |= temdisLinked;
                        }
                    }
                    
                    // A headless module gets short address 0. It adds nothing to consumption,
                    // voltage or status.
                    if (!OneSignalUsed)
                    {
                        headlessModules.Add(m.UId, m);
                        m.SetShortAddress(0);
                        continue;
                    }

                    totalElectricityConsumption += m.GetConsumption();

                    if (minBusVoltage < m.GetMinBusVoltage())
                        minBusVoltage = m.GetMinBusVoltage();

                    SignalsByElementId.Add( m.UId, moduleUsedSignals );

                    // Whatever address the map returns is written back to the module, whether that
                    // is the module's own address or a reassigned one.
                    m.SetShortAddress( SmartShortAddress.AddToShortAddressOrAssign( m.GetShortAddress(), m.UId ) );

                    // A module left at address 0 is set aside. It gets no family list, no
                    // signal-class update and no status contribution.
                    if (m.GetShortAddress() == 0 )
                    {
                        modulesWithAddressZero.Add(m.UId, m);
                        continue;
                    }
                    else
                    {
                        switch (m.Family)
                        {
                            case ElementFamilies.Module__Repeater:
                                repeaters.Add(m.UId, m);
                                break;
                            case ElementFamilies.Module__Dimmer:
                                listLights.Add(m);
                                break;
                            case ElementFamilies.Module__IGlassDimmer:
                                listGlasses.Add(m);
                                break;
                            case ElementFamilies.Module__MotorSmart:
                                listMotorSmart.Add(m);
                                break;
                            case ElementFamilies.Module__TempDisplay:
                                listTempDisplay.Add(m);
                                break;
                            default:
                                listStds.Add(m);
                                break;
                        }

                        // For these three part numbers, each signal's class comes from its type
                        // flag. When both flags are set, the contact flag wins because it is
                        // tested first.
                        if (m.GetPartNumber() == "SHPINCNT4" || m.GetPartNumber() == "SHPINCNTS04" ||
                            m.GetPartNumber() == "SH2INDI424")
                        {

                            foreach (KeyValuePair<string, ISignal> var_signal in m.SignalList)
                            {
                                if (var_signal.Value.GetSignalProperty().TypeFlag.Value.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.SIGTYPE_CONTACT))
                                {
                                    var_signal.Value.GetSignalProperty().SigClass.Value = (int)FENTATIA.Model.Common.EnumSignalClass.CONTACT;
                                }
                                else if (var_signal.Value.GetSignalProperty().TypeFlag.Value.HasFlag(FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.SignalTypeEnum.SIGTYPE_REVELATION))
                                {
                                    var_signal.Value.GetSignalProperty().SigClass.Value = (int)FENTATIA.Model.Common.EnumSignalClass.TELESIGNALISATION;
                                }
                            } //fin boucle for
                        } // fin if
                    }
                    
                    iSubmaUsedStatus |= (int)m.GetUsedStatus();
                }
            }

            // The submaster's status is set once, after every module has been seen.
            Isub.SetUsedStatus(iSubmaUsedStatus);

            MotorHelper.Compile(listMotorSmart, this);
            
            TemdisHelper.Compile(listTempDisplay, this);

            StdHelper.Compile(listStds, SignalsByElementId, this);

            SmartLightHelper.Compile(listLights, this);

            SmartLightHelper.CompileGlass(listGlasses, this);

            RevisionHelper.CompileRevision( BusBase.Project.GetAllModules() );

            // Only a `SmartMcg` global property receives the totals. The counts are read after the
            // helpers above have run.
            if ( Isub.GetGlobalProperty() is FENTATIA.ObjectModel.OptionModels.Modules.SmartMcg.SmartMcg params_iprodboardsub )
            {
                params_iprodboardsub.NumSa.Value = this.SmartShortAddress.GetNumResources();
                params_iprodboardsub.NumFastInput.Value = this.SmartFastInput.GetNumResources();
                params_iprodboardsub.NumFastOutput.Value = this.SmartFastOutput.GetNumResources();
                params_iprodboardsub.NumGroupDimmer.Value = this.SmartGroupDimmer.GetNumResources();
                params_iprodboardsub.NumGroupMotor.Value = this.SmartGroupMotor.GetNumResources();
                params_iprodboardsub.NumGroupLightT8.Value = this.SmartGroupLightT8.GetNumResources();
                params_iprodboardsub.NumGroupAnalogOutput.Value = this.SmartGroupAnalogOutput.GetNumResources();
                params_iprodboardsub.NumEstimatedA.Value = totalElectricityConsumption;
                params_iprodboardsub.NumMinBusVoltage.Value = minBusVoltage;
            }
        }
    }
}
