using System.Collections.Generic;

namespace FENTATIA.UI.Windows.DaliDiscovery.UserActions
{
    /// <summary>
    /// One action the user asks of the advanced DALI set-up, addressed to a DALI module (its SIN) on the subnet of
    /// a sub-master (its SIN). The strategy chosen for the action's type sends it to the controller.
    /// </summary>
    public abstract class UserAction
    {
        protected UserAction(string moduleSin, string subnetSinAddress)
        {
            ModuleSin = moduleSin;
            SubnetSinAddress = subnetSinAddress;
        }

        public string ModuleSin { get; }

        public string SubnetSinAddress { get; }
    }

    /// <summary>
    /// Loads the DALI network data: the devices found by random address and the short-address table.
    /// </summary>
    public class StartAdvancedSetup : UserAction
    {
        public StartAdvancedSetup(string moduleSin, string subnetSinAddress) : base(moduleSin, subnetSinAddress)
        {
        }
    }

    public class ResetShortAddress : UserAction
    {
        public ResetShortAddress(string moduleSin, string subnetSinAddress, int shortAddress) : base(moduleSin, subnetSinAddress)
        {
            ShortAddress = shortAddress;
        }

        public int ShortAddress { get; }
    }

    public class TestShortAddress : UserAction
    {
        public TestShortAddress(string moduleSin, string subnetSinAddress, int shortAddress) : base(moduleSin, subnetSinAddress)
        {
            ShortAddress = shortAddress;
        }

        public int ShortAddress { get; }
    }

    /// <summary>
    /// Frees a short address held by more than one device; the devices reset take addresses missing from
    /// AddressNotInConflict, which grows with each address handed out.
    /// </summary>
    public class ResolveShortAddress : UserAction
    {
        public ResolveShortAddress(string moduleSin, string subnetSinAddress, int shortAddressInConflict, IList<int> addressNotInConflict)
            : base(moduleSin, subnetSinAddress)
        {
            ShortAddressInConflict = shortAddressInConflict;
            AddressNotInConflict = addressNotInConflict;
        }

        public int ShortAddressInConflict { get; }

        public IList<int> AddressNotInConflict { get; }
    }

    /// <summary>
    /// A direct DALI command: the address byte and the command byte.
    /// </summary>
    public class ExecuteDaliCommand : UserAction
    {
        public ExecuteDaliCommand(string moduleSin, string subnetSinAddress, int dataByte1, int dataByte2) : base(moduleSin, subnetSinAddress)
        {
            DataByte1 = dataByte1;
            DataByte2 = dataByte2;
        }

        public int DataByte1 { get; }

        public int DataByte2 { get; }
    }

    public class SwapShortAddress : UserAction
    {
        public SwapShortAddress(string moduleSin, string subnetSinAddress, int leftAddress, int rightAddress) : base(moduleSin, subnetSinAddress)
        {
            LeftAddress = leftAddress;
            RightAddress = rightAddress;
        }

        public int LeftAddress { get; }

        public int RightAddress { get; }
    }

    /// <summary>
    /// An action on the device selected by random address; ShortAddress is used by SelectedStoreInShortAddress only.
    /// </summary>
    public class RandomAddress : UserAction
    {
        public enum Commands
        {
            Discovery,
            SelectNext,
            SelectedTurnOn,
            SelectedTurnOff,
            SelectedDelete,
            SelectedStoreInShortAddress
        }

        public RandomAddress(string moduleSin, string subnetSinAddress, Commands command, int shortAddress = -1) : base(moduleSin, subnetSinAddress)
        {
            Command = command;
            ShortAddress = shortAddress;
        }

        public Commands Command { get; }

        public int ShortAddress { get; }
    }

    public class SolveAllConflicts : UserAction
    {
        public SolveAllConflicts(string moduleSin, string subnetSinAddress) : base(moduleSin, subnetSinAddress)
        {
        }
    }

    /// <summary>
    /// One advanced set-up command named by the set-up window's command tab (e.g. "FindConflicts").
    /// </summary>
    public class DaliUserCommand : UserAction
    {
        public DaliUserCommand(string moduleSin, string subnetSinAddress, string command) : base(moduleSin, subnetSinAddress)
        {
            Command = command;
        }

        public string Command { get; }
    }
}
