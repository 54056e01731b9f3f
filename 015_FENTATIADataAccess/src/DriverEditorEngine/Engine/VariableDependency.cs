/*
 * Builds a list of dependencies between calculated driver variables and lets callers mark some of
 * them as unable to run in the same frame. DependencyTable's constructor walks every
 * configuration, group and variable of a DriverItem. For each CALCULATIONS variable it adds one
 * VariableDependency per formula operand or control variable that the variable names.
 * SetBrokenDependency then clears CanStayInSameFrame on matching entries, and
 * GetBrokenDependencyList returns one driver's strict entries that have been cleared. The broken
 * list therefore reflects only the marks made since the table was built.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.DataAccess.DriverEditorEngine.Engine
{
    /// <summary>
    /// One edge of the dependency graph: Variable needs DependencyVariable. An edge is identified
    /// by IdDriver, IdDrvGroup, Variable and DependencyVariable together.
    /// </summary>
    public class VariableDependency
    {
        /// <summary>
        /// unique Driver ID. Only one driver per database
        /// </summary>
        public long IdDriver { get; set; }
        /// <summary>
        /// Driver Group ID.
        /// </summary>
        public int IdDrvGroup { get; set; }
        /// <summary>
        /// Variable Name. Must be unique inside the Driver (all groups)
        /// </summary>
        public string Variable { get; set; }
        /// <summary>
        /// The variable whose formula produced this entry, kept so users of the broken list can
        /// reach its full data.
        /// </summary>
        public DriverVar DrvVarData { get; set; }

        /// <summary>
        /// Dependency variable Name. Must be unique inside the Driver(all groups).
        /// </summary>
        public string DependencyVariable { get; set; }

        /// <summary>
        /// true if the dependency is necessary to execute the <seealso cref="Variable"/>
        /// </summary>
        public bool StrictDependency { get; set; } = true;

        /// <summary>
        /// true if the <seealso cref="Variable"/> can be executed if the <seealso cref="DependencyVariable"/> is not reaily ready this frame. 
        /// </summary>
        public bool CanStayInSameFrame { get; set; } = true;
    }

    public class DependencyTable
    {
        /// <summary>
        /// Filled only by the constructor. SetBrokenDependency edits these entries in place, and
        /// duplicates appear when two operands name the same variable.
        /// </summary>
        public List<VariableDependency> Dependencies { get; private set; }
        public DependencyTable(DriverItem drv)
        {
            Dependencies = new List<VariableDependency>();

            // Entries follow the walk order: configurations, then groups, then variables, and
            // within a variable the operand order below.
            foreach (DriverConfiguration dv in drv.ConfigurationList)
            {
                foreach (DriverGroup dg in dv.GroupList)
                {
                    //find variables with dependencies
                    foreach (DriverVar var in dg.VarList)
                    {
                        // Only CALCULATIONS variables add entries; a driver without any gets an
                        // empty list.
                        if (var.BindType == VARIABLE_BIND_TYPE.CALCULATIONS)
                        {
                            // Each non-empty operand adds its own entry. Example: a formula with
                            // Multiplier1 A, Divisor1 B and Offset A gives three entries for this
                            // variable, two of them naming A.
                            if (var.FormulaVar.Multiplier1 != string.Empty)
                            {
                                // All flags start true, so no entry counts as broken until
                                // SetBrokenDependency marks it. IdDriver and IdDrvGroup are taken
                                // from the variable itself.
                                Dependencies.Add(new VariableDependency() {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Multiplier1,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            if (var.FormulaVar.Multiplier2 != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Multiplier2,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            if (var.FormulaVar.Divisor1 != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Divisor1,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            if (var.FormulaVar.Divisor2 != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Divisor2,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            if (var.FormulaVar.Offset != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Offset,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            if (var.FormulaVar.Offset2 != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.FormulaVar.Offset2,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                            // The control variable is handled like a formula operand and added
                            // with the same flags.
                            if (var.ControlVariableName != string.Empty)
                            {
                                Dependencies.Add(new VariableDependency()
                                {
                                    IdDriver = var.IdDriver,
                                    IdDrvGroup = var.IdDriverGroup,
                                    Variable = var.Name,
                                    DependencyVariable = var.ControlVariableName,
                                    StrictDependency = true,
                                    CanStayInSameFrame = true,
                                    DrvVarData = var
                                });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mark a dependency as broken.
        /// <param name="iddriver">dependency search key</param>
        /// <param name="IdDrvGroup">dependency search key</param>
        /// <param name="variable">dependency search key</param>
        /// <param name="dependencyVariable">dependency search key</param>
        /// </summary>
        public void SetBrokenDependency(long idDriver, int IdDrvGroup, string variable, string dependencyVariable)
        {
            // Matches on all four keys. Every matching entry, duplicates included, is marked, and
            // no match changes nothing.
            var item =
                from dv in Dependencies
                where dv.IdDriver == idDriver &&
                dv.IdDrvGroup == IdDrvGroup &&
                dv.Variable == variable &&
                dv.DependencyVariable == dependencyVariable
                select dv;

            foreach(VariableDependency dv in item)
            {
                // Clearing this flag is what makes the entry appear in GetBrokenDependencyList,
                // since every entry built by the constructor is strict.
                dv.CanStayInSameFrame = false;
            }
        }

        /// <summary>
        /// Return ALL broken dependencies for a particular driver <paramref name="iddriver"/>
        /// </summary>
        /// <param name="iddriver"></param>
        /// <returns></returns>
        public IEnumerable<VariableDependency> GetBrokenDependencyList(long iddriver)
        {
            // Filters by driver alone, so marked entries from every group of that driver are
            // returned.
            var item =
                from dv in Dependencies
                where dv.IdDriver == iddriver && dv.StrictDependency && !dv.CanStayInSameFrame
                select dv;

            // ToList takes a snapshot, so later marks do not change a list already returned,
            // though its items are the same shared objects.
            return item.ToList();          
        }
    }

}
