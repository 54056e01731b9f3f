using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable {
    /// <summary>
    /// Unit attribute
    /// </summary>
    class UnitAttribute : Attribute
    {
        /// <summary>
        /// Field Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// UnitAttribute class constructor
        /// </summary>
        /// <param name="name">Unit name</param>
        public UnitAttribute(string name)
        {
            // Stores the unit name given to the attribute; it cannot be changed after
            // construction.
            this.Name = name;
        }
    }
}
