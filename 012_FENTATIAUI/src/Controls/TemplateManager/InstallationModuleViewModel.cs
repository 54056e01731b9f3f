namespace FENTATIA.UI.Controls.TemplateManager
{
    /// <summary>
    /// A car-park module of the installation (sensor, counter or indicator), listed by the template
    /// manager so a template can be applied to it.
    /// </summary>
    public class InstallationModuleViewModel : BaseViewModel
    {
        public string ImagePath { get; set; }
        public string LocationName { get; set; }
        public int ModuleId { get; set; }
        public string Name { get; set; }
        public string PartNumber { get; set; }
        public string SinAddress { get; set; }
        public string Network { get; set; }
    }
}
