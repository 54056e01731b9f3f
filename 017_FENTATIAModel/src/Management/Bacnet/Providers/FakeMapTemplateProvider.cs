/*
 * Fills the installation with one instance of nearly every catalog part number and builds a map
 * template for each, giving a complete test system for debugging. BuildMappableObjects clears the
 * caller's set and inserts an interface module first. It then creates each function part number
 * and each remaining module part number through FactoryMain, inserts it into the installation and
 * adds its set-up template. Part numbers in the two exclusion lists, and driver part numbers, are
 * skipped. The method computes no disposed templates and returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Templates;
using Module = FENTATIA.Model.Core.Module;

namespace FENTATIA.Model.Management.Bacnet.Providers
{
    /// <summary>
    /// Builds a map template list and embeds a complete test system of the entire catalog for the UID Debug
    /// </summary>
    public class FakeMapTemplateProvider : IBacnetMapTemplatesProvider
    {
        public FakeMapTemplateProvider(DateTime lastBuild)
        {
            // LastBuild is whatever the caller passes; a build does not change it.
            LastBuild = lastBuild;
            MapTemplateList = new HashSet<MapTemplate>();
        }

        public HashSet<MapTemplate> MapTemplateList { get; private set; }

        public DateTime LastBuild { get; private set; }

        protected static Installation.Installation CurrentInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// Function to exclude in the debug mode UID
        /// </summary>
        /// <returns></returns>
        private static List<string> GetFxToExclude()
        {
            // Function part numbers kept out of the test system. Matching against the catalog
            // strings is exact and case-sensitive.
            List<string> fxToExclude = new List<string>
                                           {
                                               "FN__StressLightFunction001",
                                               "FN__SimulatedHabitation001",
                                               "FN__BACNET001",
                                               "FN__BAS_MATH001",
                                               "FN__BAS_NOT001",
                                               "FN__BAS_MODBUS001",
                                               "FN__Database001",
                                               "FN__DimmerInternalSequence001",
                                               "FN__FnSms001",
                                               "FN__HumidityLevel001",
                                               "FN__LightLevel001",
                                               "FN_Mail001",
                                               "FN_Math",
                                               "FN__MuliPulseFunction001",
                                               "FN__Multigate001v2",
                                               "FN_MultiOuput",
                                               "FN__Multipulse001",
                                               "FN__RemoteModbusVariable001",
                                               "FN__SCHEDULER002",
                                               "FN__TempReg001",
                                               "FN__TempSys001",
                                               "FN__TempSys002",
                                               "FN__TempSys003",
                                               "FN__WindSpeed001",
                                               "FN__TwinAnalogueOutput001",
                                               "FN__TwinAnalogueOutputGroup001",
                                               "FN__FnIndicator001",
                                               "FN__SmartLight",
                                           };

            return fxToExclude;
        }

        /// <summary>
        /// Module to exclude in the debug mode UID
        /// </summary>
        /// <returns></returns>
        private static List<string> GetModuleToExclude()
        {
            // Module part numbers kept out of the test system. The list includes the interface
            // module that BuildMappableObjects inserts on its own, so the module loop does not add
            // another one.
            List<string> modulesToExcludeFx = new List<string>
                                                  {
                                                      "SH2MCG24",
                                                      "SBP2MCG324",
                                                      "RS485COM1MASTER",
                                                      "RS485COM1SLAVE",
                                                      "RS485COM2MASTER",
                                                      "RS485COM2SLAVE",
                                                      "CMD_MODBUS_MASTER_RTU",
                                                      "CMD_MODBUS_MASTER_TCP_IP",
                                                      "TCPIPMASTER",
                                                      "TCPIPSLAVE",
                                                      "TCPIPMASTERDCT",
                                                      "RS485COM1MASTER",
                                                      "RS485COM2MASTER",
                                                      "RS485COM1SLAVE",
                                                      "RS485COM2SLAVE",
                                                      "SH2WBU230",
                                                      "SH2DUG24",
                                                      "VMODULE_MODBUS_01",
                                                      "SBB4I2O230",
                                                      "SBB4I2O24",
                                                      "SBPSUSL45",
                                                      "SBPSUSL",
                                                      "SBPSUSL30",
                                                      "SBPSUSL15",
                                                      "SBPSUSCNT",
                                                      "SBPILED",
                                                      "SBP2DI48524",
                                                      "SB2DALIT8230"
                                                  };
            return modulesToExcludeFx;
        }

        private void AddModuleTestTemplate(string pNumber, ILocation location)
        {
            // The GetModule result is cast with as; a part number that does not yield an
            // AbstractElement is skipped without touching the installation.
            AbstractElement abs = FactoryMain.GetModule(new InstanceParameter(pNumber, string.Empty, location)) as AbstractElement;
            if (abs == null)
            {
                return;
            }
            // The element is inserted before its template is built, so the Module and
            // PredefinedFunction properties of the generic maps, which read the installation by
            // UId, can resolve it.
            CurrentInstallation.Insert(abs, new ActivityAdditionalInfo("Network_1", NetworkFamilies.SmartDupline));
            MapTemplate mt = MapTemplateFactory.GetTemplate(abs);

            if (mt != null)
            {
                mt.SetupMap();
                // The template is added straight to the set, with no duplicate check by UId as in
                // the other providers.
                MapTemplateList.Add(mt);
            }
        }

        private void AddFunctionTestTemplate(string pNumber, ILocation location)
        {
            // Same steps as AddModuleTestTemplate, except the element comes from
            // FactoryMain.GetElement.
            AbstractElement abs = FactoryMain.GetElement(new InstanceParameter(pNumber, string.Empty, location)) as AbstractElement;
            if (abs == null)
            {
                return;
            }
            CurrentInstallation.Insert(abs, new ActivityAdditionalInfo("Network_1", NetworkFamilies.SmartDupline));
            MapTemplate mt = MapTemplateFactory.GetTemplate(abs);

            if (mt != null)
            {
                mt.SetupMap();
                MapTemplateList.Add(mt);
            }
        }

        public IEnumerable<MapTemplate> BuildMappableObjects(HashSet<MapTemplate> mapTemplates)
        {
            // The caller's set is adopted and then emptied, so any templates it held are dropped
            // rather than compared with the installation.
            MapTemplateList = mapTemplates;
            MapTemplateList.Clear();


            // add a SmartDupline network so interface module can be created
            ActivityAdditionalInfo aai = new ActivityAdditionalInfo("Network_1", NetworkFamilies.SmartDupline);
            // The module is created from a bare InstanceParameter and gets no map template of its
            // own.
            IModule imod = FactoryMain.GetModule(new InstanceParameter { PartNumber = "SH2MCG24" });
            CurrentInstallation.Insert(imod, aai);

            // The function is not in a zone ...
            Location location = new Location { Name = string.Empty };

            // Add all functions 
            List<string> lstFxToExclude = GetFxToExclude();
            // ToUpper makes the prefix test case-insensitive, so "fn_x" and "FN__X" both count as
            // functions, while the exclusion check stays exact. ToList snapshots the matches
            // before any insertion starts.
            foreach (string pNum in PartNumbersString.PartNumbers.Where(pNum => pNum.ToUpper().StartsWith("FN_") && !lstFxToExclude.Contains(pNum)).ToList())
            {
                AddFunctionTestTemplate(pNum, location);
            }

            // Add all module
            List<string> lstModuleToExclude = GetModuleToExclude();
            // Every part number without the function prefix is treated as a module.
            foreach (string pNum in PartNumbersString.PartNumbers.Where(pNum => !pNum.ToUpper().StartsWith("FN_") && !lstModuleToExclude.Contains(pNum)).ToList())
            {
                // Part numbers recognised by IsDriverDct or IsOldDriverDctRtu are also left out.
                if (pNum.IsDriverDct() || pNum.IsOldDriverDctRtu())
                    continue;

                AddModuleTestTemplate(pNum, location);
            }

            // Returns null instead of a collection, so callers get no removed templates from this
            // provider.
            return null;
        }
    }
}
