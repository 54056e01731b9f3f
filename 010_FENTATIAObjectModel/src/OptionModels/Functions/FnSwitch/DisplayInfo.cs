/*
 * One id and command pair inside an AssetDisplayInfo list.
 */
namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class DisplayInfo
    {
        public int Id { get; set; }
        public int Command { get; set; }
    }
}
