/*
 * Control gear panel filter options; each value is a distinct power of two, so options can combine
 * bitwise.
 */
namespace FENTATIA.Model.Common.PanelFilter
{
    public enum FilterEnumControlGear
    {
       
        S01_ShowLighCommands = 1,
        S02_ShowConfigurationCommands = 2,
        S03_ShowGroups = 4,
        S04_ShowControlGearData = 8,
        S05_ShowControlGearDataTc = 16
    }


}
