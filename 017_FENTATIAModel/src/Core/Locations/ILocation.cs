/*
 * An element that references a parent location, so locations can nest.
 */
namespace FENTATIA.Model.Core.Locations
{
    public interface ILocation : IElement
    {
        ILocation Parent { get; set; }
    }
}
