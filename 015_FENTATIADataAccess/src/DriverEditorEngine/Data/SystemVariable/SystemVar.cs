using System;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

namespace FENTATIA.DataAccess.DriverEditorEngine.Data.SystemVariable
{
    /// <summary>
    /// Eng Unit enum
    /// </summary>
    public enum EngineeringUnit { Ah, kWh, V, A, kW, kvar, kVA, Hz, kvarh, pulses, h, kVAh }

    /// <summary>
    /// The Monophase type enum
    /// </summary>
    public enum MONOPHASETYPE { ALL = -1, NONE, L1, L2, L3 };

    /// <summary>
    /// The System attr enum
    /// </summary>
    enum SystemAttr { AC_COUNTER, AC_COUNTER_ONLY_TREEPHASE, AC_AVG, AC_AVG_ONLY_TREEPHASE,
                      /// <summary>
                      /// Declaration order fixes the implicit values: AC_COUNTER is 0 and AC_L3_AVG
                      /// is 11, so reordering changes them.
                      /// </summary>
                      DC_COUNTER, DC_AVG,
                      AC_L1_COUNTER, AC_L2_COUNTER, AC_L3_COUNTER,
                      AC_L1_AVG, AC_L2_AVG, AC_L3_AVG};

    /// <summary>
    /// The Ac Avg System Variable class.
    /// </summary>
    public class AcAvgSystemVar : SystemVar
    {
        /// <summary>
        /// The Ac Avg System Variable constructor.
        /// </summary>
        /// <param name="_varname">The name of the variable</param>
        /// <param name="_unit">The unit of the variable</param>
        /// <param name="_label">The label of the variable</param>
        /// <param name="_labelMono">The label of the variable</param>
        public AcAvgSystemVar(String _varname, String _unit, String _label, String _labelMono = "")
        {
            // Sets the fields directly instead of calling the base constructor.
            this.varname = _varname;
            this.unit = _unit;
            this.vardesc = _label;
            // An empty or null mono label is stored as the literal text "NULL", not as a null
            // reference.
            this.vardescmono = String.IsNullOrEmpty(_labelMono) ? "NULL" : _labelMono;
            this.varoptype = VAROPTYPE.AVG; // AVG
            // ALL is -1 and marks a variable that is not tied to a single phase.
            this.monophase = MONOPHASETYPE.ALL; // NULL
            this.threephase = true; // ALLOWED
            this.totalizer = false; // NO
            // "NULL" is stored as text, meaning no cloned target.
            this.clonedto = "NULL";
            this.dcInstrument = false;
        }
    }

    /// <summary>
    /// The Ac Counter System Variable class.
    /// </summary>
    public class AcCounterSystemVar : SystemVar
    {
        /// <summary>
        /// The Ac Counter System Variable constructor.
        /// </summary>
        /// <param name="_varname">The name of the variable</param>
        /// <param name="_unit">The unit of the variable</param>
        /// <param name="_label">The label of the variable</param>
        /// <param name="_labelMono">The label of the variable</param>
        public AcCounterSystemVar(String _varname, String _unit, String _label, String _labelMono = "") : base (_varname, _unit, _label)
        {
            // Same rule as the average variable: an empty mono label becomes the text "NULL".
            this.vardescmono = String.IsNullOrEmpty(_labelMono) ? "NULL" : _labelMono;
            this.varoptype = VAROPTYPE.COUNTER; // COUNTER
            this.monophase = MONOPHASETYPE.ALL; // ALLOWED
            this.threephase = true; // ALLOWED
            this.totalizer = false; // NO
            this.clonedto = "NULL";
            this.dcInstrument = false;
        }
    }

    /// <summary>
    /// The Ac Phase class.
    /// </summary>
    public class AcPhaseSystemVar : SystemVar
    {
        /// <summary>
        /// The Ac Phase constructor.
        /// </summary>
        /// <param name="_varname">The name of the variable</param>
        /// <param name="_unit">The unit of the variable</param>
        /// <param name="_label">The label of the variable</param>
        /// <param name="phase">The number of phase of the variable</param>
        /// <param name="monolabel">The label of the variable</param>
        public AcPhaseSystemVar(String _varname, String _unit, String _label, int phase, String monolabel, String _cloned)
        {
            this.varname = _varname;
            this.unit = _unit;
            this.vardesc = _label;
            // When no mono label is given, this falls back to the unit, not to "NULL".
            this.vardescmono = String.IsNullOrEmpty(monolabel) ? _unit : monolabel;
            this.varoptype = VAROPTYPE.AVG; // AVG
            // Any phase other than 1, 2 or 3 leaves monophase at its default, NONE (0).
            if (phase == 1)
            {
                this.monophase = MONOPHASETYPE.L1; // L1
            }
            else if (phase == 2)
            {
                this.monophase = MONOPHASETYPE.L2; // L2
            }
            else if (phase == 3)
            {
                this.monophase = MONOPHASETYPE.L3; // L3
            }
            this.threephase = true; // ALLOWED
            this.totalizer = false; // NO
            // Unlike the other kinds, the cloned target comes from the caller, so null is possible
            // here.
            this.clonedto = _cloned;
            this.dcInstrument = false;
        }
    }

    /// <summary>
    /// The Dc Avg class.
    /// </summary>
    public class DcAvgSystemVar : SystemVar
    {
        /// <summary>
        /// The Dc Avg constructor.
        /// </summary>
        /// <param name="_varname">The name of the variable</param>
        /// <param name="_unit">The unit of the variable</param>
        /// <param name="_label">The label of the variable</param>
        public DcAvgSystemVar(String _varname, String _unit, String _label)
        {
            // threephase and totalizer are not set, so both stay false.
            this.varname = _varname;
            this.unit = _unit;
            this.vardesc = _label;
            this.varoptype = VAROPTYPE.AVG; // AVG
            this.vardescmono = "NULL";
            // DC variables are not tied to any AC phase.
            this.monophase = MONOPHASETYPE.NONE; // NONE
            this.clonedto = "NULL";
            this.dcInstrument = true;
        }
    }

    /// <summary>
    /// The Dc Counter class.
    /// </summary>
    public class DcCounterSystemVar : SystemVar
    {
        /// <summary>
        /// The Dc Counter class constructor.
        /// </summary>
        /// <param name="_varname">The name of the variable</param>
        /// <param name="_unit">The unit of the variable</param>
        /// <param name="_label">The label of the variable</param>
        public DcCounterSystemVar(String _varname, String _unit, String _label)
        {
            // threephase and totalizer are not set, so both stay false.
            this.varname = _varname;
            this.unit = _unit;
            this.vardesc = _label;
            this.varoptype = VAROPTYPE.COUNTER; // COUNTER
            this.vardescmono = "NULL";
            this.monophase = MONOPHASETYPE.NONE; // NONE
            this.clonedto = "NULL";
            this.dcInstrument = true;
        }
    }

    /// <summary>
    /// The SystemVar class.
    /// </summary>
    public class SystemVar
    {
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable name.
        /// </summary>
        public String varname { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable unit.
        /// </summary>
        public String unit { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable description.
        /// </summary>
        public String vardesc { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable mono description.
        /// </summary>
        public String vardescmono { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver real variable name.
        /// </summary>
        public String drvvarname { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable monophase.
        /// </summary>
        public MONOPHASETYPE monophase { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable threephase.
        /// </summary>
        public bool threephase { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable totalizer.
        /// </summary>
        public bool totalizer { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable opType.
        /// </summary>
        public VAROPTYPE varoptype { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable clonedTo.
        /// </summary>
        public String clonedto { get; set; }
        /// <summary>
        /// Apply system variable to Gets or sets the driver variable DC Instrument.
        /// </summary>
        public bool dcInstrument { get; set; }
        /// <summary>
        /// Gets or sets the driver description.
        /// </summary>
        public object Description { get; internal set; }

       /// <summary>
        /// The SystemVar constructor.
        /// </summary>
        public SystemVar()
        {
        }
        /// <summary>
        /// The SystemVar constructor.
        /// </summary>
        /// <param name="aVarname">The name of the variable</param>
        /// <param name="aUnit">The unit of the variable</param>
        /// <param name="aLabel">The label of the variable</param>
        public SystemVar(String aVarname, String aUnit, String aLabel)
        {
            // Sets only name, unit and label; the other fields keep their defaults until a derived
            // constructor assigns them.
            this.varname = aVarname;
            this.unit = aUnit;
            this.vardesc = aLabel;
        }
    }
}
