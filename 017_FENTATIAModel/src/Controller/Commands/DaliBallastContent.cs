namespace FENTATIA.Model.Controller.Commands
{
    /// <summary>
    /// One ballast record of a DALI type 8 master, as written back by
    /// <see cref="CommandManager.CloneMasterModuleTaskCmd"/> (one WriteRecordTaskCommand each).
    /// </summary>
    public class DaliBallastContent
    {
        public int Index { get; set; }
        public int Status { get; set; }
        public int Rdn0 { get; set; }
        public int Rdn1 { get; set; }
        public int Rdn2 { get; set; }
        public int Sa { get; set; }
        public int OldSa { get; set; }
        public int Cnterr { get; set; }

        /// <summary>The sixteen group flags as one bit mask.</summary>
        public int Groups { get; set; }

        public int Type0 { get; set; }
        public int Type1 { get; set; }
        public int Type2 { get; set; }
        public int Type3 { get; set; }
        public int PhyMin { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int PowerOn { get; set; }
        public int System { get; set; }
        public int FadeTime { get; set; }
        public int FadeRate { get; set; }
        public int TcPhyMin { get; set; }
        public int TcPhyMax { get; set; }
        public int TcMin { get; set; }
        public int TcMax { get; set; }
        public int TcPowerOn { get; set; }
        public int TcSystem { get; set; }
    }
}
