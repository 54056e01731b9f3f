/*
 * Builds fixed lists of numbered addresses for module, input channel and output channel slots,
 * choosing an inclusive range from the network type. Each public method switches on the type and
 * hands the bounds to one shared range builder. Types with no range get an empty list rather than
 * null.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Management.ConfigurationCompile
{
    static class AddressListFactory
    {
        /// <summary>
        /// Получение адреса модуля в зависимости от протокола
        /// </summary>
        internal static IList<Address> GetModuleAddress(NetworkTypes nType)
        {
            // Starting with an empty list means Simple, ModbusTcp, ModubsRtu and any unlisted
            // value return an empty, non-null list for module addresses.
            var addressList = new List<Address>();
            switch (nType)
            {
                case NetworkTypes.Smart:
                    // Both bounds are inclusive, so Smart gets 249 module addresses (1 to 249) and
                    // WiDup gets 250 (1 to 250).
                    addressList = GetAddressList(1, 249);
                    break;
                case NetworkTypes.WiDup:
                    addressList = GetAddressList(1, 250);
                    break;
                case NetworkTypes.Simple:
                    break;
                case NetworkTypes.ModbusTcp:
                    break;
                case NetworkTypes.ModubsRtu:
                    break;
            }
            return addressList;
        }

        /// <summary>
        /// Получение списка адресов входных каналов в зависимости от протокола
        /// </summary>
        internal static IList<Address> GetInputChannels(NetworkTypes nType)
        {
            var addressList = new List<Address>();
            switch (nType)
            {
                case NetworkTypes.Simple:
                    addressList = GetAddressList(1, 128);
                    break;
                case NetworkTypes.Smart:
                    // Smart inputs start at 0, so 0..119 gives 120 channels, while Simple's 1..128
                    // gives 128.
                    addressList = GetAddressList(0, 119);
                    break;
                case NetworkTypes.WiDup:
                    addressList = GetAddressList(0, 159);
                    break;
                case NetworkTypes.ModbusTcp:
                    break;
                case NetworkTypes.ModubsRtu:
                    break;
            }
            return addressList;
        }

        /// <summary>
        /// Получение списка адресов выходных каналов в зависимости от протокола
        /// </summary>
        internal static IList<Address> GetOutputChannels(NetworkTypes nType)
        {
            var addressList = new List<Address>();
            switch (nType)
            {
                case NetworkTypes.Simple:
                    addressList = GetAddressList(1, 128);
                    break;
                case NetworkTypes.Smart:
                    // Smart outputs stop lower than its inputs: 0..111 gives 112 channels against
                    // 120.
                    addressList = GetAddressList(0, 111);
                    break;
                case NetworkTypes.WiDup:
                    addressList = GetAddressList(0, 159);
                    break;
                case NetworkTypes.ModbusTcp:
                    break;
                case NetworkTypes.ModubsRtu:
                    break;
            }
            return addressList;
        }

        /// <summary>
        /// Формирует лист адресов нужного диапазона
        /// </summary>
        private static List<Address> GetAddressList(int minAddress, int maxAddress)
        {
            List<Address> addresses = new List<Address>();
            // The <= makes both ends inclusive, so the count is max - min + 1; if min exceeds max
            // the loop never runs and the list is empty.
            for (int i = minAddress; i <= maxAddress; i++)
            {
                // A new Address is created for each value, so the list is in ascending order.
                addresses.Add(new Address(i));
            }
            return addresses;
        }

    }
}
