using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable
{
	/// <summary>
	/// Label attribute
	/// </summary>
	class LabelMonoAttribute : Attribute
    {
        /// <summary>
        /// Field Name
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// LabelMonoAttribute class constructor
        /// </summary>
        /// <param name="name">Mono Label</param>
        public LabelMonoAttribute(string name)
        {
            // Stores the single-phase label; it cannot be changed after construction.
            this.Name = name;
        }
    }
}
