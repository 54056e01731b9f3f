/*
 * A node in a location tree. It knows its root, parent and leaves, exposes a path URI and expanded
 * and selected flags, and supports adding and removing leaves, changing its family and copying
 * itself.
 */
using System;
using System.Collections.ObjectModel;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface ILocation : IElement {
        bool IsRoot { get; }
        bool IsLeaf { get; }
        ILocation Root { get; }
        ILocation Parent { get; set; }
        ObservableCollection<ILocation> Leafs { get; set; }
        Uri LocationPath { get; }
        /// <summary>
        /// The indexer takes a location UId, not a position among the leaves.
        /// </summary>
        ILocation this[int locationUId] { get; }
        Boolean IsExpanded { get; set; }
        Boolean IsSelected { get; set; }
        String PartNumber { get; }
        void AddLeafLocation(ILocation leaf);
        void RemoveLeafLocation(ILocation leaf);
        void SetLocationFamily(ElementFamilies newFamily);
        ILocation Copy();
    }
}
