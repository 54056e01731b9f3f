using System.Collections.Generic;
using FENTATIA.Model.DctWebApiService;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    /// <summary>
    /// What one download run writes: the saved configuration, which module families are programmed
    /// (and whether unchanged modules are programmed anyway), the DCT instrument setups and, when
    /// the user picked some, the modules to program.
    /// </summary>
    public class StartParameters : BaseTaskParameters
    {
        private readonly List<int> _modulesToProgram = new List<int>();

        public string ConfigurationSavedPath { get; set; }

        public string ConfigurationGuid { get; set; }

        public bool DownloadConfigProgramWiredModules { get; set; }

        public bool DownloadConfigProgramWirelessModules { get; set; }

        public bool ForceProgramWiredModules { get; set; }

        public bool ForceProgramWirelessModules { get; set; }

        public bool ForceLiveDataRefresh { get; set; }

        public List<cfgInstrumentRequest> DctInstrumentsSetupRequests { get; set; }

        public IList<int> ModulesToProgram => _modulesToProgram;

        /// <summary>
        /// Set when only some of the listed modules and networks were chosen.
        /// </summary>
        public bool ParzialReprogramEnabled { get; set; }

        /// <summary>
        /// The compiled tables to write, by module UId.
        /// </summary>
        public Dictionary<int, ModuleProgramInformation> ModulesProgramInfo { get; } = new Dictionary<int, ModuleProgramInformation>();

        public void AddModuleToProgram(int moduleId)
        {
            _modulesToProgram.Add(moduleId);
        }
    }
}
