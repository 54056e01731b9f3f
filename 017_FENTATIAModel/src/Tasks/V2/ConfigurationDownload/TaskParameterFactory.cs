/*
 * Builds the StartParameters for a configuration download. It combines the current configuration's
 * saved file path and sub-project Guid with the wired and wireless programming and forcing flags,
 * and the live-data refresh flag. It also copies the installation's DCT instrument setup requests,
 * then registers any selected modules.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Configurations;

namespace FENTATIA.Model.Tasks.V2.ConfigurationDownload
{
    public static class TaskParameterFactory
    {
        /// <summary>
        /// The setup requests are copied with ToList, so the object keeps the list as it was at the
        /// time of the call. Guid.Value throws if the sub-project Guid has no value.
        /// </summary>
        public static AbstractParameters GetConfigurationDownloadStartParameter(
                bool downloadConfigProgramWiredModules,
                bool downloadConfigProgramWirelessModules,
                bool isForceWiredProgramming,
                bool isForceWirelessProgramming,
                IList<int> selectedModulesId = null,
                bool isForceLiveDataRefresh = false)
        {
            // The configuration's file and id are read when the call is made, so later changes
            // to the settings do not reach this object.
            var startParameter =
                new StartParameters
                {
                    ConfigurationSavedPath = ConfigurationModel.Instance.LastFileInfo.FullName,
                    ConfigurationGuid = ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value,
                    DownloadConfigProgramWiredModules = downloadConfigProgramWiredModules,
                    DownloadConfigProgramWirelessModules = downloadConfigProgramWirelessModules,
                    ForceProgramWiredModules = isForceWiredProgramming,
                    ForceProgramWirelessModules = isForceWirelessProgramming,
                    ForceLiveDataRefresh = isForceLiveDataRefresh,
                    DctInstrumentsSetupRequests = CurrInstallation.DctInstrumentsSetupRequests.ToList()
                };

            // A null list adds no modules, and so does an empty one; each listed id is passed to
            // AddModuleToProgram in order, duplicates included.
            if (selectedModulesId != null)
            {
                foreach (var modulId in selectedModulesId)
                {                    
                    startParameter.AddModuleToProgram(modulId);
                }
            }

            return startParameter;
        }

        private static Installation.Installation CurrInstallation => Installation.Installation.GetInstance();
    }
}
