using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable
{
	/// <summary>
	/// Cloned attribute
	/// </summary>
	class ClonedAttribute : Attribute
    {
        /// <summary>
        /// Field Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// ClonedAttribute class constructor
        /// </summary>
        /// <param name="name">Cloned name</param>
        public ClonedAttribute(string name)
        {
            // Stores the cloned variable name; it cannot be changed after construction.
            this.Name = name;
        }
    }
}
