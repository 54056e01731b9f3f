/*
 * Describes one progress report from a long file operation: the StepEnum step, its status, a
 * percent or text, and an elapsed time. The steps are grouped into compiling, saving, uploading,
 * loading, downloading, creating, loading views and firmware upgrade, and the list ends with
 * S1000_Ready. Every value is fixed in the constructor, and the setters are internal.
 */
using FENTATIA.Common;
using FENTATIA.Events;

namespace FENTATIA.Model.WorkSpace.Events
{
    public class FileMonitorEvent : BaseEventModel
    {
        public const string Name = "UWP.Model.WorkSpace.Events.FileMonitorEvent";

        /// <summary>
        /// Members have no explicit values, so their underlying numbers run from 0 in declaration
        /// order and do not match the digits in the names: S00_GroupCompiling is 0, S06_Validation
        /// is 6 and S20_GroupSaving is 7. Inserting a member renumbers every later one, which
        /// matters wherever a step is stored or compared as an int. S68_LoadingFunction and
        /// S68_Linking share a prefix but are distinct values.
        /// </summary>
        public enum StepEnum
        {

            S00_GroupCompiling,    // "S00_GroupCompiling"
            
            S01_Dct,               // "S01_Dct"
            S02_Functions,         // "S02_Functions"
            S03_Networks,          // "S03_Networks"
            S04_Modbus,            // "S04_Modbus"
            S05_Bacnet,            // "S05_Bacnet"
            S06_Validation,        // "S06_Validation"

            S20_GroupSaving,       // "S20_GroupSaving"

            S21_BackupFirst,       // "S21_BackupFirst"
            S22_SaveFileReference, // "S22_SaveFileReference"
            S23_SaveConfigurationSettings, // "S23_SaveConfigurationSettings"
            S24_SaveProjectFiles,  // "S24_SaveProjectFiles"
            S25_SaveDrivers,       // "S25_SaveDrivers"
            S26_SaveProperties,    // "S26_SaveProperties"
            S27_ZipFiles,          // "S27_ZipFiles"
            S28_BackupSecond,      // "S28_BackupSecond"

            S30_GroupUploading,    // "S30_GroupUploading"

            S31_Preparing,         // "S31_Preparing"
            S32_CreatingKey,       // "S32_CreatingKey"
            S33_FileTransferring,  // "S33_FileTransferring"
            S34_DeletingKey,       // "S34_DeletingKey"
            S35_DeletingTemporary, // "S35_DeletingTemporary"
            S36_OpeningFile,       // "S36_OpeningFile"
            S37_GatheringChangedData, // "S37_GatheringChangedData"
            S38_EndUploading,      // "S38_EndUploading"

            S40_GroupLoading,      // "S40_GroupLoading",

            S41_CreateWorkspace,   // "S41_CreateWorkspace"
            S42_UnzipFiles,        // "S42_UnzipFiles"
            S43_OpendDb,           // "S43_OpendDb"
            S44_LoadConfigurationSettings, // "S44_LoadConfigurationSettings"
            S45_LoadDrivers,       // "S45_LoadDrivers"
            S46_FindItems,         // "S46_FindItems"
            S47_RestoreItems,      // "S47_RestoreItems"
            S48_CreateItems,       // "S48_CreateItems"
            S49_PrepareData,       // "S49_PrepareData"

            S60_GroupDownloading,  // "S60_GroupDownloading"

            S61_KeyCreating,       // "S61_KeyCreating"
            S62_FileTransferring,  // "S62_FileTransferring"
            S63_KeyDelating,       // "S63_KeyDelating"
            S64_FilePreparing,     // "S64_FilePreparing"
            S65_Opening,           // "S65_Opening"
            S66_Deleting,          // "S66_Deleting"
            S67_LoadingElements,   // "S67_LoadingElements"
            S68_LoadingFunction,   // "S68_LoadingFunction"
            S68_Linking,           // "S68_Linking"
            S69_Restoring,         // "S69_Restoring"
            S70_LoadingModbus,     // "S70_LoadingModbus"
            S71_Storage,           // "S71_Storage"
            S72_WebServer,         // "S72_WebServer"
            S73_Services,          // "S73_Services"
            S74_AddressingHsBus,   // "S74_AddressingHsBus"
            S75_ProgrammingHsBus,  // "S75_ProgrammingHsBus"
            S76_ProgrammingDct,    // "S76_ProgrammingDct"
            S77_Gathering,         // "S77_Gathering"
            S78_Reporting,         // "S78_Reporting"
            S79_EndDownload,       // "S79_EndDownload"

            S80_GroupCreateNew,    // "S80_GroupCreateNew"

            S81_CreateNew,         // "S81_CreateNew"
            S82_CreateNewReady,    // "S82_CreateNewReady"

            S90_LoadViews,         // "S90_LoadViews"

            S100_FirmwareUpgrade,   // "S100_FirmwareUpgrade"

            S101_FirmwarePrepare,   // "S101_FirmwarePrepare"
            S102_FirmwareDownload,  // "S102_FirmwareDownload"
            S103_StartFirmwareUpgrade, // "S103_StartFirmwareUpgrade"
            S104_FirmwareReboot,    // "S104_FirmwareReboot"

            S1000_Ready             // "S1000_Ready"

        }


        /// <summary>
        /// Every argument except step is optional; omitted ones arrive as progress -1, an empty
        /// progressStr, StatusEnum.Invalid and dTime -1.
        /// </summary>
        public FileMonitorEvent(StepEnum step, int progress = -1, string progressStr = "", StatusEnum state = StatusEnum.Invalid, double dTime = -1) : base(Name)
        {
            Step = step;
            Progress = progress;
            ProgressStr = progressStr;
            State = state;

            // Truncates dTime toward zero to whole milliseconds: 1.23456 becomes 1234 and then
            // 1.234, and the default -1 stays -1.0. A dTime too large for an int after multiplying
            // by 1000 gives an unspecified value in this unchecked cast.
            var t = (int)(dTime * 1000);
            DeltaTime = t/1000.0;
        }

        public StepEnum Step { get; internal set; }

        public StatusEnum State { get; internal set; }

        public int Progress { get; internal set; }

        public string ProgressStr { get; internal set; }

        /// <summary>
        /// Seconds with at most three decimals, as truncated in the constructor.
        /// </summary>
        public double DeltaTime { get; internal set; }
    }
}
