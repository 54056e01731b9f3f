namespace FENTATIA.Model.WorkSpace.Upgrade
{
    /// <summary>
    /// When the tool looks for a new release (the tool settings' ReleaseCheckMode, 1 = at start-up
    /// by default): only on request, at start-up, or on the first start of a day, week or month.
    /// </summary>
    public enum UpgradeCheckManualMode
    {
        Manual = 0,
        StartUp = 1,
        Dayly = 2,
        Weekly = 3,
        Monthly = 4
    }
}
