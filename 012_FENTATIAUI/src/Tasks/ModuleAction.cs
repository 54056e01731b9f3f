namespace FENTATIA.UI.Tasks
{
    /// <summary>
    /// The action a discovered row offers (its ActionNumber): the values follow the rows' ROW_ACT_ numbers
    /// (0 nothing, 1 add, 2 change network, 3 link to a matching module, 5 change the module's part number).
    /// </summary>
    public enum ModuleAction
    {
        None = 0,
        AddSubmasterWithMatchingOnSignal = 1,
        ChooseAnotherNetwork = 2,
        ChooseAnotherModuleOnSignal = 3,
        ResetSinAddress = 4,
        ReplaceInstallationModule = 5
    }
}
