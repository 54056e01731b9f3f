/*
 * Response type for one record report. It passes "Tab3record" to Dali8_Notify and exposes settable
 * int properties under the same names as Tab3RecordStatusNotifyEvent and WriteRecordTaskCommand.
 */
namespace FENTATIA.Model.Controller.Commands.Responses.Dali8
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly, unlike the public
    /// Dali8DiscoveryStatus.
    /// </summary>
    class Tab3recordStatus : Dali8_Notify
    {
        public Tab3recordStatus() : base("Tab3record")
        {
            
        }

        /// <summary>
        /// Every property is an int with a public setter and no range check, so any value assigned
        /// is kept as it is.
        /// </summary>
        public int Index { get; set; }
        public int Status { get; set; }
        public int Rdn0 { get; set; }
        public int Rdn1 { get; set; }
        public int Rdn2 { get; set; }
        public int Sa { get; set; }
        public int OldSa { get; set; }
        public int Cnterr { get; set; }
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
