using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Core.Modules.Dupline.Smart
{
    /// <summary>
    /// White variant of PNSHG503BLS6: the same panel, its own part number and sub-family.
    /// </summary>
    internal class PNSHG503WLS6 : PNSHG503BLS6
    {
        /// <summary>
        /// Return a new instance of the module class with associated controlID
        /// </summary>
        /// <param name="instParam">User parameters to instance the controlId</param>
        public static new PNSHG503WLS6 GetNewInstance(InstanceParameter instParam)
        {
            PNSHG503WLS6 module = instParam.Uid != null ? new PNSHG503WLS6(instParam.Uid.Value) : new PNSHG503WLS6();
            module.CurrentLocation = instParam.Location;
            return module;
        }

        public PNSHG503WLS6()
            : base("SHG503WLS6")
        {
        }

        public PNSHG503WLS6(int idToRestore)
            : base("SHG503WLS6", idToRestore)
        {
        }

        protected override void OnInit()
        {
            base.OnInit();
            Revision.TypeSubFamily = 0x10;
        }
    }
}
