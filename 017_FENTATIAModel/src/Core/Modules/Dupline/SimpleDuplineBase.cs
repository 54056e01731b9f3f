/*
 * Base for simple Dupline modules that take Dupline channels for their signals on a network chosen
 * by name. Setting UserRequestedNetwork releases the channels held for this module's signals, then
 * asks ConfigurationCompileManager for free addresses on the new network and stores the first one
 * in each signal's OptionSimpleDuplineFastIO. Each request carries a constraint chosen from the
 * signal's work mode, provider part number and direction. Copy passes the network name to the copy
 * through that same setter.
 */
using System;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConfigurationCompile;
using FENTATIA.Model.Management.ConfigurationCompile.Tokens.Responses;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Modules.Dupline
{
    internal abstract class SimpleDuplineBase : Core.Module, IModuleSimpleDupline
    {
        #region Constants
        protected const OptionFamilies InputSignalDefaultOption = OptionFamilies.Signal_LongTwoClickActivation;
        protected const OptionFamilies SignalSimpleDuplineChOption = OptionFamilies.Signal_SimpleDuplineFastIO;
        /// <summary>
        /// Name of the network on which channels are assigned; null or empty means no channel is
        /// assigned.
        /// </summary>
        protected string _userRequestedNetwork;

        #endregion


        protected SimpleDuplineBase(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, nf, String.Empty)
        {
        }

        protected SimpleDuplineBase(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.SmartDupline)
            : base(partNumber, family, restoredUid, nf, String.Empty)
        {
        }


        #region Overridden methods
        protected override void OnInit()
        {
            base.OnInit();

            Revision.TypeFamily = 0;
            Revision.TypeSubFamily = 0;

            Revision.Current = Revision.MaxFwRevision = 1;
            Revision.MinFwRevision = 0;
            Revision.Compatibility.Add("0,1");
        }
        #endregion

        public string UserRequestedNetwork
        {
            get
            {
                return _userRequestedNetwork;
            }
            set
            {
                // The field is set before ReleaseDefaultFastIO runs. So when the old name is null
                // or empty, the release falls back to the field and targets the new network just
                // before assignment.
                var oldNetwork = _userRequestedNetwork;
                if (_userRequestedNetwork != value)
                {
                    _userRequestedNetwork = value;
                    ReleaseDefaultFastIO(oldNetwork);
                    AssignDefaultFastIO(_userRequestedNetwork);
                    OnPropertyChanged("UserRequestedNetwork");
                }
            }
        }

        /// <summary>
        /// Takes the input and output signals in OrdinalCounter order, with inputs ahead of outputs
        /// on equal ordinals because OrderBy is stable. For each one it requests free addresses and
        /// keeps the first.
        /// </summary>
        public void AssignDefaultFastIO(string requestedNetwork)
        {
            if (String.IsNullOrEmpty(requestedNetwork))
                return; //il modulo appena creato, se il cfrom Function non ha specificato, quindi non si deve assegnare il canale se sono state scelte dal cliente

            var requestedNet = Installation.Installation.GetInstance().NetRepos.GetNetwork(requestedNetwork);

            foreach (var signal in this.ProvidedSignals[SignalDirections.Input].Concat(ProvidedSignals[SignalDirections.Output]).ToList().OrderBy(segnale => segnale.OrdinalCounter).ToList())
            {
                var requestType = (signal.Direction == SignalDirections.Input)
                    ? KindOfRequest.InputChannel
                    : KindOfRequest.OutputChannel;

                // While the installation is loading a configuration, nothing is requested and no
                // option is written.
                if (!Installation.Installation.GetInstance().IsLoadingConfiguration)
                {
                    var strategy       = GetModuleConstraint(signal);
  
                    // Besides the constraint, the request carries the signal's ordinal, the
                    // module's input and output counts, and the compiled channels of the
                    // provider's first input and output on this network.
                    var response =
                        ConfigurationCompileManager.Instance.ProcessGetFreeAddressList
                        (requestedNet, requestType, strategy, signal.OrdinalCounter, ProvidedSignals[SignalDirections.Input].Count(), ProvidedSignals[SignalDirections.Output].Count(),
                            GetFirstInputChannel(signal, requestedNet), GetFirstOutputChannel(signal, requestedNet));

                    var option = GetOptionSimpleDuplineFastIO(signal);

                    // A signal gets a channel only when a response, a fast IO option and at least
                    // one free address all exist; otherwise its option is left unchanged.
                    if (response != null && option != null && response.FreeAddress.Count > 0)
                    {
                        // ForceCurrentChannelSet is raised for this one write only and cleared
                        // right after it.
                        option.ForceCurrentChannelSet = true;
                        option.CurrentChannel = response.FreeAddress.First();
                        option.ForceCurrentChannelSet = false;
                    }
                }
            }
        }

        private int? GetFirstOutputChannel(ISignal signal, INetwork requestedNet)
        {
            var module = signal.Provider as Interfaces.IModule;

            if (module != null)
            {
                var outputSignals =
                    module.ProvidedSignals[SignalDirections.Output].Where(a => a.OrdinalCounter == 1).ToList();

                if (outputSignals.Any())
                {
                    var channel = outputSignals[0].GetCompiledChannelWithNetwork(requestedNet);
                    return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks on the signal's provider for the input signal whose OrdinalCounter is 1 and
        /// returns its compiled channel on the given network. Returns null when the provider is not
        /// an IModule or has no such signal; GetFirstOutputChannel does the same over outputs.
        /// </summary>
        private int? GetFirstInputChannel(ISignal signal, INetwork requestedNet)
        {
            var module = signal.Provider as Interfaces.IModule;

            if (module != null)
            {
                var inputSignals =
                    module.ProvidedSignals[SignalDirections.Input].Where(a => a.OrdinalCounter == 1).ToList();

                if (inputSignals.Any())
                {
                    var channel = inputSignals[0].GetCompiledChannelWithNetwork(requestedNet);
                    return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Checks run in a fixed order and the first match wins. For example, a cabinet group
        /// output in Out_Real_Analogue_Temp_Sync mode gets TemdisSync, not CabinetOutput. A null
        /// signal, or a direction other than input or output, gives Default.
        /// </summary>
        private DuplineChannelContraint GetModuleConstraint(ISignal signal)
        {
            if (signal == null)
            {
                return DuplineChannelContraint.Default;
            }

            if (signal.CurrentWorkMode == SignalModalities.Out_Real_Analogue_Temp_Sync)
            {
                return DuplineChannelContraint.TemdisSync;
            }

            if (signal.Provider.PartNumber.IsPartNumberGroupCabinet())
            {
                if (signal.Direction == SignalDirections.Input)
                    return DuplineChannelContraint.CabinetInput;
                else
                    return DuplineChannelContraint.CabinetOutput;
            }

            if (signal.Provider.PartNumber == "BACC_KEYPAD_DC")
            {
                return DuplineChannelContraint.Keypad;    
            }

            if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_TempDat)
            {
                return DuplineChannelContraint.TempDat;
            }

            if (signal.Direction == SignalDirections.Input)
            {
                return DuplineChannelContraint.Input;
            }

            if (signal.Direction == SignalDirections.Output)
            {
                return DuplineChannelContraint.Output;
            }

            return DuplineChannelContraint.Default;
        }

        /// <summary>
        /// Uses the named network, or the one in the field when net is null or empty. On it,
        /// releases by signal UId the input channel of each input signal and the output channel of
        /// each output signal.
        /// </summary>
        public void ReleaseDefaultFastIO(string net)
        {
            var releaseNetwork = !string.IsNullOrEmpty(net) ? net : _userRequestedNetwork;
            var requestedNet = Installation.Installation.GetInstance().NetRepos.GetNetwork(releaseNetwork);
            foreach (var signal in ProvidedSignals[SignalDirections.Input])
            {
                ConfigurationCompileManager.Instance.ProcessReleaseAddress(requestedNet, signal.UId,
                    KindOfRequest.InputChannel,
                    ReleaseAddressStrategies.None);
                // An input in TempDat work mode also has its output channel released.
                if (signal.CurrentWorkMode == SignalModalities.In_Real_Analogue_TempDat)
                {
                    ConfigurationCompileManager.Instance.ProcessReleaseAddress(requestedNet, signal.UId,
                        KindOfRequest.OutputChannel, ReleaseAddressStrategies.None);
                }
            }

            foreach (var signal in ProvidedSignals[SignalDirections.Output])
            {
                ConfigurationCompileManager.Instance.ProcessReleaseAddress(requestedNet, signal.UId,
                    KindOfRequest.OutputChannel, ReleaseAddressStrategies.None);
            }

        }

        protected static OptionSimpleDuplineFastIO GetOptionSimpleDuplineFastIO(ISignal signal)
        {
           // SingleOrDefault returns null when no fast IO option exists and throws if more than
           // one does.
           return signal.OptionsForCurrentWorkMode.SingleOrDefault(o => o is OptionSimpleDuplineFastIO) as OptionSimpleDuplineFastIO;
        }

        public override ISignalProvider Copy(bool isCopyFromFunction)
        {
           var provider = base.Copy(isCopyFromFunction) as SimpleDuplineBase;
           // Set through the property, not the field, so a copy whose name differs runs its own
           // release and channel assignment.
           provider.UserRequestedNetwork = this.UserRequestedNetwork;

            return provider;
        }
    }

}
