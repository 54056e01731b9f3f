namespace FENTATIA.Model.Management.CpyDataManager
{
}
