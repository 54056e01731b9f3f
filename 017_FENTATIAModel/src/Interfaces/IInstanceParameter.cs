/*
 * Inputs for making an element instance: part number, family, user-selected name, location and a
 * settable byte revision.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface IInstanceParameter {
        string PartNumber { get; }
        ElementFamilies Family { get; }
        string UserSelectedName { get; }
        ILocation Location { get; }
        byte Revision { get; set; }
    }
}
