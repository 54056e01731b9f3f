using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Controls;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar
{
    /// <summary>
    /// Contenitore del view model per l'editor dei tag
    /// </summary>
    public class PanelRowVarViewModelCollapsedSettings
    {
        #region [ Name ]
        /// <summary>  
        ///  Description area
        /// </summary>  
        public bool GroupDescriptionIsCollapsed { get; set; }
        /// <summary>  
        ///  Mapping area
        /// </summary>  
        public bool GroupMappingIsCollapsed { get; set; }
        #endregion [ Name ]

        #region [ Settings ]
        /// <summary>  
        ///  Swap area
        /// </summary>  
        public bool GroupSwapIsCollapsed { get; set; } = true;
        /// <summary>  
        ///  data conversion area
        /// </summary>  
        public bool GroupDataConversionIsCollapsed { get; set; } = true;
        /// <summary>  
        ///  limits area
        /// </summary>  
        public bool GroupLimitsIsCollapsed { get; set; } = true;
        /// <summary>  
        ///  formula area
        /// </summary>  
        public bool GroupFormulaIsCollapsed { get; set; } = true;
        /// <summary>  
        ///  Min/max area
        /// </summary>  
        public bool GroupMinMaxIsCollapsed { get; set; } = true;
        #endregion [ Settings ]
    }
}
