namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
    /// <summary>
    /// Plain data for one discovered module in a report. It has no change notification, so values
    /// set after binding do not refresh a bound view.
    /// </summary>
    public class ReportDiscoveryModules
    {
        /// <summary>
        /// Gets the value for the Part. ie. SHSRODC020
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// Gets the value for the FwRevision. ie. 1.15.9
        /// </summary>
        public string FwRevision { get; set; }

        /// <summary>
        /// Gets the value for the Discover Name. ie. SHSRODC020 rev. 1.15.9
        /// </summary>  
        public string Name { get; set; }
        
        public bool IsSubMaster { get; set; }

        /// <summary>
        /// Gets the value for the Network
        /// </summary>  
        public string NetworkName { get; set; }

        /// <summary>
        /// Gets the value for the Family
        /// </summary>  
        public string Family { get; set; }

        /// <summary>
        /// Gets the value for the by-Step maximum revision found in tools archive
        /// </summary>
        public string ModuleMaxFwRevisionInTool { get; set; }

        public string ModuleSinAddress { get; set; }

    }

}
