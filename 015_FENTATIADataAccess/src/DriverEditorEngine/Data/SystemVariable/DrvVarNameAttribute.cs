using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable
{
	/// <summary>
	/// Driver Var Name attribute
	/// </summary>
	class DrvVarNameAttribute : Attribute
    {
        /// <summary>
        /// Field DrvVarName
        /// </summary>
        public string DrvVarName { get; private set; }

        /// <summary>
        /// DrvVarNameAttribute class constructor
        /// </summary>
        /// <param name="name">Var Name</param>
        public DrvVarNameAttribute(string name)
        {
            // Stores the driver variable name; it cannot be changed after construction.
            this.DrvVarName = name;
        }
    }
}
