/*
 * Response holding the compiled address table: one NetInfo per network, each with lists of module
 * addresses, input channels and output channels as AddressInfo rows. Every list starts empty and
 * has a private setter, so callers fill the lists by adding items rather than replacing them.
 */
using System.Collections.Generic;
using Req = FENTATIA.Model.Management.ConfigurationCompile.Tokens.Requests;

namespace FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses
{
    public class ConfigurationCompileGetCompiledAddressResponse : TokenResponse
    {
        public ConfigurationCompileGetCompiledAddressResponse(TokenRequest request) : base(request)
        {
            NetworkAddresses = new List<NetInfo>();
        }

        public IList<NetInfo> NetworkAddresses { get; private set; }

        public class NetInfo
        {
            public NetInfo()
            {
                ModuleAddress = new List<AddressInfo>();
                InputChannels = new List<AddressInfo>();
                OutputChannels = new List<AddressInfo>();
            }

            /// <summary>
            /// SubmasterId defaults to 0 and the three strings to null; the constructor sets none
            /// of them.
            /// </summary>
            public int SubmasterId { get; set; }
            public string SubmasterSin { get; set; }
            public string NetworkName { get; set; }
            public string NetworkType { get; set; }
            public IList<AddressInfo> ModuleAddress { get; private set; }
            public IList<AddressInfo> InputChannels { get; private set; }
            public IList<AddressInfo> OutputChannels { get; private set; }
        }
        public class AddressInfo
        {
            public AddressInfo()
            {
                // Every text field starts as dashes and every number as -1, so an unfilled row
                // holds placeholders rather than null or zero.
                SubmasterSin = "---.---.---";
                AddressType = "---";
                AddressValue = -1;
                AddressedId = -1;
                AddressedName = "---";
                AddressedSin = "---.---.---";
                AddressedPartNumber = "---";
                AddressedName = "---";
                AddressedParentId = -1;
                AddressedParentName = "---";
                AddressedParentPartNumber = "---";
                AddressedParentSin = "---.---.---";
            }
            public string SubmasterSin { get; set; }
            public string AddressType { get; set; }
            public int AddressValue { get; set; }
            public int AddressedId { get; set; }
            public string AddressedSin { get; set; }
            public string AddressedPartNumber { get; set; }
            public string AddressedName { get; set; }
            public int AddressedParentId { get; set; }
            public string AddressedParentSin { get; set; }
            public string AddressedParentPartNumber { get; set; }
            public string AddressedParentName { get; set; }
        }
    }
}
