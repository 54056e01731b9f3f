/*
 * Plain data for one row of the master-type selection grid, with no behaviour.
 */
namespace FENTATIA.UI.Windows
{
    public class SubmasterData
    {
        public string PartNumberString { get; set; }
        public string NetworkType { get; set; }
        public string ImagePath { get; set; }
        public string PartNumber { get; set; }
    }
}
