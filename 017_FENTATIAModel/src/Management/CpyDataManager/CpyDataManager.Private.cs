namespace FENTATIA.Model.Management.CpyDataManager
{
    public partial class CpyDataManager
    {
    }
}
