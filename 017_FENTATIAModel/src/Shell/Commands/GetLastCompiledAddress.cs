/*
 * Asks the configuration-compile manager for the last compiled addresses by processing a request
 * token, and prints the reply as a semicolon-separated table. For each network in the response it
 * prints module addresses first, then input channels, then output channels. All three use one
 * eleven-column format, so every row lines up under the header.
 */
using System;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;

namespace FENTATIA.Model.Shell.Commands
{
    public class GetLastCompiledAddress : BaseShellCommand
    {
        public GetLastCompiledAddress(string cmdParams = null) : base(cmdParams)
        {
        }

        public override string HelpString()
        {
            return "GetLastCompiledAddress(): stampla la lista degli address di modulo e canali per sottorete";
        }

        protected override void OnExecute()
        {
            var man = ConfigurationCompileManager.Instance;
            var token = TokenFactory.GetConfigurationCompileGetCompiledAddressRequest();
            var response =man.ProcessToken(token) as ConfigurationCompileGetCompiledAddressResponse;

            NotifyProgress("----------- Begin GetLastCompiledAddress -----------");
            NotifyProgress("SM Sin; SM type; Mod Id; Mod Sin; Mod Name; Mod PN; Sig Id; Sig Name; Sig PN;Addr Type; Mod Addr");
            // There are eleven placeholders, matching the eleven header columns; the extra spaces
            // before the tenth column are part of the output.
            string format = "{0}; {1}; {2}; {3}; {4}; {5}; {6}; {7}; {8};  {9}; {10};";
            foreach (ConfigurationCompileGetCompiledAddressResponse.NetInfo response1 in response.NetworkAddresses)
            {
               
                // Module rows describe the module itself, so the three signal columns are left
                // empty.
                foreach (ConfigurationCompileGetCompiledAddressResponse.AddressInfo response2 in response1.ModuleAddress)
                {
                    NotifyProgress(format,
                        response1.SubmasterSin,
                        response1.NetworkType,
                        response2.AddressedId,
                        response2.AddressedSin, 
                        response2.AddressedName, 
                         response2.AddressedPartNumber,
                         "",
                         "", 
                         "",
                            response2.AddressType, 
                            response2.AddressValue);
                }
                // Channel rows put the owning module (the parent) in the module columns and the
                // channel itself in the signal columns. The submaster SIN and network type repeat
                // on every row of the network.
                foreach (var response2 in response1.InputChannels)
                {
                    NotifyProgress(format,
                        response1.SubmasterSin,
                        response1.NetworkType,
                        response2.AddressedParentId,
                        response2.AddressedParentSin,
                        response2.AddressedParentName,
                        response2.AddressedParentPartNumber,
                        response2.AddressedId,
                        response2.AddressedName,
                        response2.AddressedPartNumber,
                        response2.AddressType,
                        response2.AddressValue);
                }

                // Output channels use the same column layout as input channels, so the two groups
                // differ only by their position after the input rows.
                foreach (var response2 in response1.OutputChannels)
                {
                    NotifyProgress(format,
                        response1.SubmasterSin,
                        response1.NetworkType,
                        response2.AddressedParentId,
                        response2.AddressedParentSin,
                        response2.AddressedParentName,
                        response2.AddressedParentPartNumber,
                        response2.AddressedId,
                        response2.AddressedName,
                        response2.AddressedPartNumber,
                        response2.AddressType,
                        response2.AddressValue);
                }
            }
        }

       
    }
}
