/*
 * Declares localization keys as static readonly Key fields, each made from a string through Key's
 * implicit conversion from string. The top-level fields and the nested classes form groups of
 * related keys that callers reach by path, such as FileMonitor.Save.ZipFiles. No method runs here
 * and no field reads another, so the only state is the set of values fixed when each class's
 * static fields are initialized.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class FileMonitor
{

    /// <summary>
    /// The nine top-level keys are string literals that match their field names, so they yield the
    /// same text nameof would. Unlike the nested fields, renaming one of these leaves its key
    /// string unchanged, so the literal has to be edited by hand to keep the two matched.
    /// </summary>
    public static readonly Key Saving = "Saving";
    public static readonly Key SavingAs = "SavingAs";
    public static readonly Key Opening = "Opening";
    public static readonly Key CreatingNewFile = "CreatingNewFile";
    public static readonly Key ReadingFromController = "ReadingFromController";
    public static readonly Key ChangingProject = "ChangingProject";
    public static readonly Key Resetting = "Resetting";
    public static readonly Key Compiling = "Compiling";
    public static readonly Key Upgrading = "Upgrading";

    /// <summary>
    /// Every nested class builds its keys with nameof, so each key string is only the field's
    /// simple name. The enclosing class names, such as Compile or Upload, never become part of the
    /// text, and renaming a field changes the key it produces.
    /// </summary>
    public static class Compile
    {
        public static readonly Key GroupCompiling = nameof(GroupCompiling);
        public static readonly Key Dct = nameof(Dct);
        public static readonly Key Functions = nameof(Functions);
        public static readonly Key Networks = nameof(Networks);
        public static readonly Key Modbus = nameof(Modbus);
        public static readonly Key Bacnet = nameof(Bacnet);
        public static readonly Key Validation = nameof(Validation);
    }

    public static class Upload
    {
        /// <summary>
        /// Upload.FileTransferring and Download.FileTransferring both produce the string
        /// "FileTransferring", because nameof leaves out the class they sit in, so the two fields
        /// hold the same text.
        /// </summary>
        public static readonly Key GroupUploading = nameof(GroupUploading);
        public static readonly Key Preparing = nameof(Preparing);
        public static readonly Key CreatingKey = nameof(CreatingKey);
        public static readonly Key FileTransferring = nameof(FileTransferring);
        public static readonly Key DeletingKey = nameof(DeletingKey);
        public static readonly Key DeletingTemporary = nameof(DeletingTemporary);
        public static readonly Key OpeningFile = nameof(OpeningFile);
        public static readonly Key GatheringChangedData = nameof(GatheringChangedData);
        public static readonly Key EndUploading = nameof(EndUploading);
    }

    public static class Save
    {
        public static readonly Key GroupSaving = nameof(GroupSaving);
        public static readonly Key BackupFirst = nameof(BackupFirst);
        public static readonly Key SaveFileReference = nameof(SaveFileReference);
        public static readonly Key SaveConfigurationSettings = nameof(SaveConfigurationSettings);
        public static readonly Key SaveProjectFiles = nameof(SaveProjectFiles);
        public static readonly Key SaveDrivers = nameof(SaveDrivers);
        public static readonly Key SaveProperties = nameof(SaveProperties);
        public static readonly Key ZipFiles = nameof(ZipFiles);
        public static readonly Key BackupSecond = nameof(BackupSecond);
    }

    public static class Load
    {
        public static readonly Key GroupLoading = nameof(GroupLoading);
        public static readonly Key CreateWorkspace = nameof(CreateWorkspace);
        public static readonly Key UnzipFiles = nameof(UnzipFiles);
        /// <summary>
        /// The key text is exactly "OpendDb", letter for letter as the field is named, so a
        /// resource entry found by this key has to use that spelling.
        /// </summary>
        public static readonly Key OpendDb = nameof(OpendDb);
        public static readonly Key LoadConfigurationSettings = nameof(LoadConfigurationSettings);
        public static readonly Key LoadDrivers = nameof(LoadDrivers);
        public static readonly Key FindItems = nameof(FindItems);
        public static readonly Key RestoreItems = nameof(RestoreItems);
        public static readonly Key CreateItems = nameof(CreateItems);
        public static readonly Key PrepareData = nameof(PrepareData);
        public static readonly Key LoadViews = nameof(LoadViews);
        public static readonly Key FileFormatError = nameof(FileFormatError);
    }

    public static class Download
    {
        public static readonly Key GroupDownloading = nameof(GroupDownloading);
        public static readonly Key KeyCreating = nameof(KeyCreating);
        public static readonly Key FileTransferring = nameof(FileTransferring);
        /// <summary>
        /// As with OpendDb in Load, the text here is the field name as written, "KeyDelating";
        /// renaming the field would change the key and break the match with any entry under the old
        /// text.
        /// </summary>
        public static readonly Key KeyDelating = nameof(KeyDelating);
        public static readonly Key FilePreparing = nameof(FilePreparing);
        /// <summary>
        /// Download.Opening yields "Opening", which is the same text as the top-level literal
        /// FileMonitor.Opening.
        /// </summary>
        public static readonly Key Opening = nameof(Opening);
        public static readonly Key Deleting = nameof(Deleting);
        public static readonly Key LoadingElements = nameof(LoadingElements);
        public static readonly Key LoadingFunction = nameof(LoadingFunction);
        public static readonly Key Linking = nameof(Linking);
        public static readonly Key Restoring = nameof(Restoring);
        public static readonly Key LoadingModbus = nameof(LoadingModbus);
        public static readonly Key Storage = nameof(Storage);
        public static readonly Key WebServer = nameof(WebServer);
        public static readonly Key Services = nameof(Services);
        public static readonly Key AddressingHsBus = nameof(AddressingHsBus);
        public static readonly Key ProgrammingHsBus = nameof(ProgrammingHsBus);
        public static readonly Key ProgrammingDct = nameof(ProgrammingDct);
        public static readonly Key Gathering = nameof(Gathering);
        public static readonly Key Reporting = nameof(Reporting);
        public static readonly Key EndDownload = nameof(EndDownload);
    }

    public static class Create
    {
        public static readonly Key GroupCreateNew = nameof(GroupCreateNew);
        public static readonly Key CreatingNew = nameof(CreatingNew);
        public static readonly Key CreateNewReady = nameof(CreateNewReady);
    }

    public static class Firmware
    {
        public static readonly Key FirmwareUpgrade = nameof(FirmwareUpgrade);
        public static readonly Key FirmwarePrepare = nameof(FirmwarePrepare);
        public static readonly Key FirmwareDownload = nameof(FirmwareDownload);
        public static readonly Key StartFirmwareUpgrade = nameof(StartFirmwareUpgrade);
        public static readonly Key FirmwareReboot = nameof(FirmwareReboot);
    }

    /// <summary>
    /// GroupReady holds a single key, whose text is "Ready".
    /// </summary>
    public static class GroupReady
    {
        public static readonly Key Ready = nameof(Ready);
    }
}
