namespace FENTATIA.Model.Management.Dupline.Groups
{
    /// <summary>
    /// A module output that can be put in a signal group of the MG group specs: the signal, its
    /// module and part number, the network it sits on, and who consumes it (a function uid plus a
    /// secondary id, such as its zone). The strategy says whether it shares a group with the other
    /// outputs of the same consumer, and the priority the order in which groups are assigned.
    /// </summary>
    public abstract class GroupableElement
    {
        /// <summary>
        /// Standard: the outputs of one consumer share a group; Single: a group of its own.
        /// </summary>
        public enum AssignmentStrategy
        {
            Standard,
            Single
        }

        /// <summary>
        /// High priority elements are assigned first.
        /// </summary>
        public enum ProcessPriority
        {
            Low,
            High
        }

        protected GroupableElement(string network, int consumerId, string consumerSecondaryId, int signalUid, int moduleUid, string partNumber,
            AssignmentStrategy strategy, ProcessPriority priority, string signalGroupPosition)
        {
            Network = network;
            ConsumerId = consumerId;
            ConsumerSecondaryId = consumerSecondaryId;
            SignalUid = signalUid;
            ModuleUid = moduleUid;
            PartNumber = partNumber;
            Strategy = strategy;
            Priority = priority;
            SignalGroupPosition = signalGroupPosition;
        }

        public string Network { get; }
        public int ConsumerId { get; }
        public string ConsumerSecondaryId { get; }
        public int SignalUid { get; }

        /// <summary>
        /// The installed element the group entry stands for: the signal.
        /// </summary>
        public int ElementId => SignalUid;

        public int ModuleUid { get; }
        public string PartNumber { get; }
        public AssignmentStrategy Strategy { get; }
        public ProcessPriority Priority { get; }

        /// <summary>
        /// "FxId_&lt;uid&gt;:StepName_&lt;item&gt;:GroupType_&lt;Dimmer|Motor&gt;".
        /// </summary>
        public string SignalGroupPosition { get; }
    }

    /// <summary>
    /// A dimmer output of a Smart Dupline module; IsDali marks the DALI gateway's outputs.
    /// </summary>
    public class GroupableElementSmartDuplineDimmer : GroupableElement
    {
        public GroupableElementSmartDuplineDimmer(string network, int consumerId, string consumerSecondaryId, int signalUid, int moduleUid, string partNumber,
            bool isDali, AssignmentStrategy strategy, ProcessPriority priority, string signalGroupPosition)
            : base(network, consumerId, consumerSecondaryId, signalUid, moduleUid, partNumber, strategy, priority, signalGroupPosition)
        {
            IsDali = isDali;
        }

        public bool IsDali { get; }
    }

    /// <summary>
    /// A wireless dimmer driven through a master glass panel on another network.
    /// </summary>
    public class GroupableElementWiDupDimmerMasterglass : GroupableElement
    {
        public GroupableElementWiDupDimmerMasterglass(string network, int consumerId, string consumerSecondaryId, int signalUid, int moduleUid, string partNumber,
            string otherNetwork, AssignmentStrategy strategy, ProcessPriority priority, string signalGroupPosition)
            : base(network, consumerId, consumerSecondaryId, signalUid, moduleUid, partNumber, strategy, priority, signalGroupPosition)
        {
            OtherNetwork = otherNetwork;
        }

        public string OtherNetwork { get; }
    }

    /// <summary>
    /// A motor output of a Smart Dupline module.
    /// </summary>
    public class GroupableElementSmartDuplineMotor : GroupableElement
    {
        public GroupableElementSmartDuplineMotor(string network, int consumerId, string consumerSecondaryId, int signalUid, int moduleUid, string partNumber,
            AssignmentStrategy strategy, ProcessPriority priority, string signalGroupPosition)
            : base(network, consumerId, consumerSecondaryId, signalUid, moduleUid, partNumber, strategy, priority, signalGroupPosition)
        {
        }
    }
}
