namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// The Modbus (DCT) driver a module was created from: the driver's id and version and the
    /// configuration chosen in it. A module not built from a driver has none, and the info is not
    /// valid.
    /// </summary>
    public class ModuleDctDriverInfo
    {
        public string IdDriver { get; set; }

        public string DriverVersion { get; set; }

        public int? IdConfiguration { get; set; }

        public bool IsValid => !string.IsNullOrEmpty(IdDriver) && !string.IsNullOrEmpty(DriverVersion);
    }
}
