/*
 * Holds a single setting for SMS and mail, the CmdEnable flag, which is false until set.
 */
namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    public class DynamicSettingsSmsMail : DynamicSettingsBase
    {
        public bool CmdEnable { get; set; }
    }
}
