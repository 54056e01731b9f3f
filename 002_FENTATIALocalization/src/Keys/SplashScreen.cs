/*
 * Declares the Key values named after splash-screen entries and startup steps. Each is a static
 * readonly field cast from a literal equal to its name. The first ten name areas such as settings,
 * recent files, the managers and the workspace. The remaining eleven name initializing, checking
 * and creating steps, with six of them declared after IdeIsReady.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

/// <summary>
/// Holds twenty-one fields, all created together when the class is first initialized.
/// </summary>
public static class SplashScreen
{
    public static readonly Key Settings = (Key)"Settings";

    public static readonly Key RecentFiles = (Key)"RecentFiles";

    public static readonly Key DisasterRecovery = (Key)"DisasterRecovery";

    public static readonly Key ControllerProfiles = (Key)"ControllerProfiles";

    public static readonly Key MainPanel = (Key)"MainPanel";

    public static readonly Key ModuleManager = (Key)"ModuleManager";

    public static readonly Key FunctionManager = (Key)"FunctionManager";

    public static readonly Key BacnetManager = (Key)"BacnetManager";

    public static readonly Key ModbusManager = (Key)"ModbusManager";

    public static readonly Key Workspace = (Key)"Workspace";

    public static readonly Key AlmostReady = (Key)"AlmostReady";

    public static readonly Key InitializingLocalization = (Key)"InitializingLocalization";

    public static readonly Key InitializingWebHelp = (Key)"InitializingWebHelp";

    public static readonly Key InitializingTheme = (Key)"InitializingTheme";

    /// <summary>
    /// Six more step keys follow this one. The fields do not depend on each other, so declaration
    /// order is not tied to any sequence and has no effect on the values.
    /// </summary>
    public static readonly Key IdeIsReady = (Key)"IdeIsReady";

    public static readonly Key InitializingToolVersion = (Key)"InitializingToolVersion";

    public static readonly Key InitializingToolLanguage = (Key)"InitializingToolLanguage";

    public static readonly Key CheckingWorkingFolder = (Key)"CheckingWorkingFolder";

    public static readonly Key CreatingObjectsInfo = (Key)"CreatingObjectsInfo";

    public static readonly Key CreatingWorkspace = (Key)"CreatingWorkspace";

    public static readonly Key InitializingCommunicationManager = (Key)"InitializingCommunicationManager";
}
