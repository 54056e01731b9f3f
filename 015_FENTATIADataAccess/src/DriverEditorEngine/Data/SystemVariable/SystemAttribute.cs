using System;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable
{
	/// <summary>
	/// System attribute
	/// </summary>
	class SystemAttribute : Attribute
    {
        /// <summary>
        /// Field Value
        /// </summary>
        public SystemAttr Value { get; private set; }

        /// <summary>
        /// SystemAttribute class constructor
        /// </summary>
        /// <param name="value">System value</param>
        public SystemAttribute(SystemAttr value)
        {
            // Stores the system category; it cannot be changed after construction.
            this.Value = value;
        }
    }
}
