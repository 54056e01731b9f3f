/*
 * Event model carrying a Step and a State, registered under the static Name given to the base
 * constructor.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Events
{
    public class CpyDownloadConfigurationEventModel : ManagerEventModel
    {
        public static string Name = "Model.Management.CpyDataManager.DownloadConfiguration";
        public Enums.Steps Step { get; set; }
        public Enums.Status State { get; set; }

        public CpyDownloadConfigurationEventModel() : base(Name)
        {
           
        }
    }
}
