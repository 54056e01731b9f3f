/*
 * Picks the configurator object for a module by its exact part number string. GetConfigurator
 * switches on module.PartNumber and builds one of ConfiguratorSwitch, ConfiguratorDecentral,
 * ConfiguratorCabinet, ConfiguratorCabinetDali, ConfiguratorSensor, ConfiguratorPirs,
 * EnvironmentalSensors, ConfiguratorWireless or ConfiguratorCarParkSensor, passing the same module
 * to its constructor. Part numbers in the last case group, and any part number not listed at all,
 * give null, so callers must check the result before using it. Nothing is cached or shared between
 * calls, so every matching call creates a new instance.
 */
namespace FENTATIA.Model.Serializations.ModuleConfiguration.Configurators
{
    using FENTATIA.Model.Core;

    /// <summary>
    /// "Part number" fabrikasi
    /// </summary>
    internal static class ConfiguratorFactory
    {
        /// <summary>
        /// "Part number"'a göre uygun configurator'u döndür.
        /// </summary>
        /// <param name="module">
        /// <see cref="Module"/>.
        /// </param>
        /// <returns>
        /// "Part number"'a uygun <see cref="Configurator"/>.
        /// </returns>
        public static Configurator GetConfigurator(Module module)
        {
            // Null stays the result whenever no case assigns a configurator, which covers both the
            // explicit empty group at the end and any part number the switch does not list, since
            // there is no default branch.
            Configurator configurator = null;
            // A C# string switch compares with exact, case-sensitive ordinal equality, so
            // "sb2dali230" or a value with trailing spaces matches nothing and returns null. A
            // null PartNumber also matches no case, but a null module throws when PartNumber is
            // read.
            switch (module.PartNumber)
            {
                #region Switches

                // LOAD
                case "B5X_LS4_U":
                case "B4X_LS4_U":
                case "BEW_LS1_U":
                case "BEW_LS2_U":
                case "BEW_LS3_U":
                case "BEW_LS4_U":
                case "SH_8158":
                case "SHG503WLS6":
                case "SHG503BLS6":
                case "SHG060WLS4":
                case "SHG060BLS4":
                case "SHG060BSLD":
                case "SHG060WSLD":
                case "SHG503BSLD":
                case "SHG503WSLD":
                    // The load-switch part numbers listed under this case group, including the SHG
                    // ones ending in LS6, LS4 or SLD, all share ConfiguratorSwitch.
                    configurator = new ConfiguratorSwitch(module);
                    break;
                #endregion

                case "BDB_IOCP8_U":
                case "BDB_IOCP8A_U":
                case "BDB_INCON4_U":
                case "BDB_INCON8_U":
                case "BDD_INCON4_U":
                case "TRISORTER":
                case "SHPINA224":
                case "SHPINT1P1":
                case "SHPINV2T1P124":
                case "SHPINV324":
                case "BDA_INVOL_U":
                case "SHPOUTV224":
                case "SHPINCNTS04":
                case "SHPINCNT4":
                case "SBB4I2O230":
                case "SBB4I2O24":
                case "SBB4I":
                case "SBB2I":
                case "SBB4I2O230T":
                case "SBB4I2O24T":
                case "SBB4I2O230T6":
                case "SBB4I2O24T6":
                case "SBB4I2O230B":
                case "SBB4I2O24B":
                case "SBB4I2O230T6TB":
                case "SBB4I2O24T6TB":
                    // The part numbers listed under this case group, from BDB_IOCP8_U and
                    // TRISORTER to the SBB4I... variants, are all handled by
                    // ConfiguratorDecentral.
                    configurator = new ConfiguratorDecentral(module);
                    break;

                case "SHDRODC230":
                case "SH2ROAC224":
                case "SH2RODC224":
                case "SH2D500WE230":
                case "SH2D500W1230":
                case "SH2D10V424":
                case "SH2RE16A2E230":
                case "SH2EM16A230":
                case "SB2REP230":
                case "BDA_RE13A_U":
                case "SH2RE16A4":
                case "SH2SSTRI424":
                case "SH2INDI424":
                    // SB2DALIT8230 also reaches ConfiguratorCabinet, through its own case further
                    // down, so ConfiguratorCabinet is built from two separate branches.
                    configurator = new ConfiguratorCabinet(module);
                    break;

                case "SB2DALI230":
                    // SB2DALI230 is the only part number that gets ConfiguratorCabinetDali.
                    configurator = new ConfiguratorCabinetDali(module);
                    break;

                case "SB2DALIT8230":
                    // Despite the similar name, SB2DALIT8230 gets the plain ConfiguratorCabinet
                    // here, not ConfiguratorCabinetDali.
                    configurator = new ConfiguratorCabinet(module);
                    break;

                #region Sensors

                // TEM & ANA & DI
                case "SHA4XTEMDIS":
                case "SHE5XTEMDIS":
                case "SHEKxTEMDIS":
                case "SHA4XLS2TEMDIS":
                case "SHE5XLS2TEMDIS":
                case "SHA4XLS2TEMDISU":
                case "SHE5XLS2TEMDISU":
                case "BSI_TEMANA_U":
                case "BSI_TEMANB_U":
                case "BSH_LUX_U":
                case "BSN_ANE_U":
                case "BSF_WAT_U":
                // DEBUGMODULE is grouped with the temperature, analog and digital-input sensors,
                // so it is configured exactly like them by ConfiguratorSensor.
                case "DEBUGMODULE":
                case "SHG060BSLT":
                case "SHG060WSLT":
                case "SHG503BSLT":
                case "SHG503WSLT":
                    configurator = new ConfiguratorSensor(module);
                    break;

                // PIRs
                case "B5X_PIR90_U":
                case "B4X_PIR90_U":
                case "SHA4XP90L":
                case "SHE5XP90L":
                case "SHSQP360L":
                case "SBQP360L24M":
                case "SBQP360L24MF":
                case "SBQP360L24MFO":
                case "SHQP360L7M":
                case "SHQP360L7MF":
                case "SHQP360L7MFO":
                case "BSD_PIR90_U":
                case "BSB_PIR90_U":
                case "BSP_PIR90x_U":
                case "SHSDP90L":
                case "SHSPP90Lx":
                case "SHSBP90L":
                // The keypad (BACC_KEYPAD_DC_U) and the smoke part numbers (BSG_SMO_U, BSG_SMOA_U)
                // are grouped with the motion sensors, so they also receive ConfiguratorPirs.
                case "BACC_KEYPAD_DC_U":
                case "BSG_SMO_U":
                case "BSG_SMOA_U":
                case "SHA4XP150":
                case "SHA4XP150L":
                case "SHE5XP150":
                case "SHE5XP150L":
                    configurator = new ConfiguratorPirs(module);
                    break;

                // TEM&DIS DIS&LUX TEMDIS
                case "SHA4XLS4TH":
                case "SHE5XLS4TH":
                case "SHSUCOTL":
                case "SHSUCOTHL":
                case "SHSUCOT":
                case "SHSUCOTH":
                case "SHSUT":
                case "SHSUTH":
                case "SHSUCOTD":
                case "SHSUCOTHD":
                case "SHSUTD":
                case "SHSUTHD":
                case "SHA4XLS4P90L":
                case "SHE5XLS4P90L":
                case "SHPINNI2":
                case "SH2RE1A424":
                    // EnvironmentalSensors is assigned to a Configurator variable, so it must be
                    // assignable to Configurator even though its name lacks the prefix. SHPINNI2
                    // and SH2RE1A424 are routed here together with the room sensors.
                    configurator = new EnvironmentalSensors(module);
                    break;
                #endregion

                #region Wireless Modules

                // Wireless Module Switches
                case "SHA4XWLS4":
                case "SHE5XWLS4":
                case "SHDWRE16AE230":
                case "SHDWEM16A230":
                case "SHDWWISENIN1":
                case "SHDWWISEN":
                case "SHJWRE10AE230":
                case "SHJWRE10AE115":
                case "SHJWRE10AEBLS230":
                case "SHJWRE10AEWLS230":
                case "SHJWEM16A230":
                case "SHJWEM16A115":
                case "SHJWD200WE230":
                case "SHJWD200WE115":
                case "SHJWD200WEBLS230":
                case "SHJWD200WEWLS230":
                case "SHE5XWLS4WFT":
                case "SHE5XWLS4BFT":
                case "SHE5XWLS4WF":
                case "SHE5XWLS4BF":
                case "SBP2DIW48524":
                case "SBP2WREP230":
                case "SBPSMWBAT":
                case "SHJWINS04230":
                case "SHJWINS04115":
                    // All part numbers listed under this case group, from SHA4XWLS4 and SHE5XWLS4
                    // to SHJWINS04115, share ConfiguratorWireless.
                    configurator = new ConfiguratorWireless(module);
                    break;
                #endregion

                // CarPark Sensor
                case "SBPSUSL":
                case "SBPSUSL15":
                case "SBPSUSL30":
                case "SBPSUSL45":
                case "SBPSUSCNT":
                case "SBPILED":
                case "SBP2DI48524":
                    // The car-park ultrasonic sensor, counter, LED indicator and SBP2DI48524 input
                    // variants are handled by ConfiguratorCarParkSensor.
                    configurator = new ConfiguratorCarParkSensor(module);
                    break;

                // These part numbers are matched on purpose but only break, so the method returns
                // null for them, the same as for unknown values. Many are close to numbers above
                // without the "_U" suffix: "B4X_LS4_U" yields a ConfiguratorSwitch, while
                // "B4X_LS4" yields null.
                case "B4X_LS4":
                case "B5X_LS4":
                case "BEW_LS1":
                case "BEW_LS2":
                case "BEW_LS3":
                case "B4X_PIR90":
                case "BSF_WAT":
                case "BDA_RE13A":
                case "BDD_INCON4":
                case "BDB_INCON4":
                case "BDB_INCON8":
                case "BDB_IOCP8":
                case "BDB_IOCP8A":
                case "BDA_INVOL":
                case "BEW_LS4":
                case "BFW_LS4":
                case "BOW_LS4":
                case "BDB_INCON4A":
                case "B5X_PIR90":
                case "BSB_PIR90":
                case "BSD_PIR90":
                case "BSD_PIR90A":
                case "BSP_PIR90":
                case "BSP_PIR90A":
                case "BSN_ANE":
                case "BACC_KEYPAD_DC":
                case "BSG_SMO":
                case "BSG_SMOA":
                case "BSQ_PIR360":
                case "BFW_PIR90":
                case "BOW_PIR90":
                case "BOW_PIR90A":
                case "BEL_PIR90":
                case "BSK_MAG":
                case "BSA_IND":
                case "BSA_INDA":
                case "BSE_MAG":
                case "BSE_MAGA":
                case "BDE_RE13A":
                case "BFW_HUM":
                case "BOW_HUM":
                case "BSH_LUX_A":
                case "BSH_LUX_B":
                case "G43111120":
                case "BFW_TEMANA":
                case "BOW_TEMANA":
                case "BEL_TEMANA":
                case "BSI_TEMANA":
                case "BH4_RE16A4_230":
                case "BH4_RE16A8_230":
                case "BH8_RE20A4_230":
                case "BH4_SSTRI8_230":
                case "BH2_SEP_230":
                case "BFW_TEMTHE":
                case "BOW_TEMTHE":
                case "G42484134":
                case "B4X_TEMDIS":
                case "B5X_TEMDIS":
                case "BEW_TEMDIS":
                case "BFW_TEMDIS":
                case "BOW_TEMDIS":
                case "SH2D500W230":
                case "BH4_D230W2_230":
                case "BH4_D500W_230":
                case "BH6_D500W2_230":
                case "BH4_RO5A2_230":
                case "BH4_RO5ADC2_230":
                    break;
            }

            // The caller gets either a new configurator tied to the given module or null, and has
            // to handle null itself.
            return configurator;
        }
    }
}
