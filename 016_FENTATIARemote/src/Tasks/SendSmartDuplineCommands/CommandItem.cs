namespace FENTATIA.Remote.Tasks.SendSmartDuplineCommands
{
    /// <summary>
    /// One smart Dupline command for a network: the five request bytes, and the reply the
    /// controller got from the bus.
    /// </summary>
    public class CommandItem
    {
        public byte Network { get; set; }
        public byte[] Request { get; set; }
        public byte[] Reply { get; set; }
    }
}
