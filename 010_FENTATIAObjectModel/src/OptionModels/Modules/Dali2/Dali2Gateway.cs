namespace FENTATIA.ObjectModel.OptionModels.Modules.Dali2
{
    /// <summary>
    /// Option of a DALI-2 gateway: its SIN and short address, as for the other SIN-addressed modules.
    /// </summary>
    public class Dali2Gateway : BaseSin.BaseSin
    {
        public Dali2Gateway(int id, int ownerId)
            : base(id, ownerId, "GwDali2")
        {
        }
    }
}
