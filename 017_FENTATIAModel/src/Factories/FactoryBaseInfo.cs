/*
 * Builds BaseInfo descriptors that depend on the network type, with one static method each for
 * power consumption, module address, input channels and output channels. Each method assembles a
 * name, then switches on the NetworkTypes value to choose two numeric arguments and a ModelLabels
 * label for the new BaseInfo. Any type its switch does not list gives null. The power-consumption
 * name is the same for every type, while the other three prefix the name with the enum member
 * name. The methods hold no state, so they can be called in any order, and each call returns a
 * fresh object.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Factories
{
    /// <summary>
    /// Every member is a pure lookup from a NetworkTypes value to a newly built BaseInfo, or to
    /// null.
    /// </summary>
    static class FactoryBaseInfo
    {
        #region BLL (Business Logic Layer)

            /// <summary>
            /// Gets the BaseInfo which describes the power consumption for each type of network.
            /// </summary>
            /// <param name="netType">The network type which the resulted BaseInfo will represent.</param>
            /// <returns>a common BaseInfo based on the specified network type</returns>
            public static BaseInfo GetBaseInfoNetworkPowerConsumption(NetworkTypes netType)
            {
                // The name does not include the network type, so every BaseInfo this method
                // returns has the same name whatever netType is.
                string strName = "Network.PowerConsumption";
                BaseInfo baseInfo = null;

                // Simple and Smart get identical settings: 0 and 450 with the consumption label.
                switch (netType)
                {
                    case NetworkTypes.Simple :
                        baseInfo = new BaseInfo(strName, 0, 450, ModelLabels.ConsumptionMA);
                        break;
                    case NetworkTypes.Smart :
                        baseInfo = new BaseInfo(strName, 0, 450, ModelLabels.ConsumptionMA);
                        break;
                    // These five types fall through to one shared case and get 0 and 0 with the
                    // Address label instead of the consumption label.
                    case NetworkTypes.WiDup:
                    case NetworkTypes.ModbusTcp:
                    case NetworkTypes.ModubsRtu:
					case NetworkTypes.LoRaSubMaster:
					case NetworkTypes.LoRa:
						baseInfo = new BaseInfo(strName, 0, 0, ModelLabels.Address);
						break;
                }

                // Null for any network type not named in the switch.
                return baseInfo;
            }

             /// <summary>
            /// Gets the BaseInfo which describes the module address for each type of network.
            /// </summary>
            /// <param name="netType">The network type which the resulted BaseInfo will represent.</param>
            /// <returns>a common BaseInfo based on the specified network type</returns>
            public static BaseInfo GetBaseInfoModuleAddress(NetworkTypes netType)
            {
                // Enum ToString yields the member name, so Smart gives "Smart.ModuleAddress".
                string strName = netType.ToString() + ".ModuleAddress";
                BaseInfo baseInfo = null;

                switch (netType)
                {
                    case NetworkTypes.Smart :
                        baseInfo = new BaseInfo(strName, 1, 249, ModelLabels.Address);
                        break;
                    case NetworkTypes.WiDup :
                        baseInfo = new BaseInfo(strName, 1, 250, ModelLabels.Address);
                        break;
					case NetworkTypes.ModbusTcp:
					case NetworkTypes.ModubsRtu:
					case NetworkTypes.LoRaSubMaster:
					case NetworkTypes.LoRa:
						baseInfo = new BaseInfo(strName, 0, 0, ModelLabels.Address);
                        break;
                    // Simple is listed but builds nothing, so it returns null just like an
                    // unlisted type; callers must handle null here.
                    case NetworkTypes.Simple:
                        break;
                }
                return baseInfo;
            }

            public static BaseInfo GetBaseInfoInputChannels(NetworkTypes netType)
            {
                // For example, WiDup gives "WiDup.InputChannels" paired with 0 and 160.
                string strName = netType.ToString() + ".InputChannels";
                BaseInfo baseInfo = null;

                switch (netType)
                {
                    // Simple is the only type whose first number is 1; Smart and WiDup start at 0.
                    case NetworkTypes.Simple:
                        baseInfo = new BaseInfo(strName, 1, 128, ModelLabels.InChUsed);
                        break;
                    case NetworkTypes.Smart:
                        baseInfo = new BaseInfo(strName, 0, 120, ModelLabels.InChUsed);
                        break;
                    case NetworkTypes.WiDup:
                        baseInfo = new BaseInfo(strName, 0, 160, ModelLabels.InChUsed);
                        break;
					case NetworkTypes.ModbusTcp:
					case NetworkTypes.ModubsRtu:
					case NetworkTypes.LoRaSubMaster:
					case NetworkTypes.LoRa:
						baseInfo = new BaseInfo(strName, 0, 0, ModelLabels.InChUsed);
                        break;
                }

                return baseInfo;
            }

            public static BaseInfo GetBaseInfoOutputChannels(NetworkTypes netType)
            {
                // Mirrors the input-channel lookup, except that Smart gets 112 instead of 120 and
                // the label is OutChUsed.
                string strName = netType.ToString() + ".OutputChannels";
                BaseInfo baseInfo = null;

                switch (netType)
                {
                    case NetworkTypes.Simple:
                        baseInfo = new BaseInfo(strName, 1, 128, ModelLabels.OutChUsed);
                        break;
                    case NetworkTypes.Smart :
                        baseInfo = new BaseInfo(strName, 0, 112, ModelLabels.OutChUsed);
                        break;
                    case NetworkTypes.WiDup :
                        baseInfo = new BaseInfo(strName, 0, 160, ModelLabels.OutChUsed);
                        break;
					case NetworkTypes.ModbusTcp:
					case NetworkTypes.ModubsRtu:
					case NetworkTypes.LoRaSubMaster:
					case NetworkTypes.LoRa:
						// The same 0 and 0 pairing the other lookups give these five types.
						baseInfo = new BaseInfo(strName, 0, 0, ModelLabels.OutChUsed);
                        break;
                }

                return baseInfo;
            }


        #endregion
    }
}
