/*
 * Chooses and constructs the editor control for a parameter. It first looks at the parameter's
 * runtime shape: a range of double, a range of int, or a single bool. Inside the int case it then
 * checks the system name, and after that the editor type. Each call returns a fresh editor
 * instance, and nothing is cached between calls. Branches are tested top to bottom and the first
 * match wins, so the order of the name lists decides the editor when a name could fit more than
 * one branch. Anything matching no shape, including null, gets an EmptyEditor.
 */
using FENTATIA.IO.LiveSignals;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls.ParameterEditors;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// Stateless static factory with no fields: calls are independent, and the result depends only
    /// on the parameter passed in.
    /// </summary>
    public static class IParameterEditorHelper
    {
        /// <summary>
        /// A null argument fails every 'is' test, because 'is' yields false for null, so it falls
        /// through to EmptyEditor instead of throwing. Example: a range-valued double named
        /// WORK_HOUR_LIMIT gets RangeValuedDoubleWithButtonEditor(true), while a range-valued
        /// double with any unlisted name gets the same class with false.
        /// </summary>
        public static IParameterEditor GetEditor(IParameter parameterToEdit)
        {
            // Declared without a value; every branch below assigns it, and the compiler's
            // definite-assignment rule would reject the return if a new branch left it unset.
            IParameterEditor editor;

            // The double shape is tested before the int shape. An object implementing both
            // IParameterRangeValued<double> and IParameterRangeValued<int> therefore takes this
            // branch and never reaches the int name lists.
            if (parameterToEdit is IParameterRangeValued<double>)
            {
                // Eleven system names, compared with ==, select the true variant of the double
                // editor. A new double parameter that needs this variant must be added to this
                // list, or it falls to the false variant.
                if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.NEAR_PRESENCE_ALLDAY_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.NEAR_PRESENCE_DAY_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.NEAR_PRESENCE_NIGHT_ACTION  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.WORK_HOUR_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.WORK_HOUR_LIMIT  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MAX_ENTRY_EXIT_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MAX_ENTRY_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MAX_EXIT_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.OVERWRITE_ENTRY_EXIT_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.OVERWRITE_ENTRY_COUNTER  ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.OVERWRITE_EXIT_COUNTER  )
                {
                    // Same editor class as the fallback below; the two double cases differ only in
                    // the constructor flag.
                    editor = new RangeValuedDoubleWithButtonEditor(true);
                }
                else
                {
                    // Every range-valued double whose name is not in the list above lands here,
                    // including names that appear only in the int lists.
                    editor = new RangeValuedDoubleWithButtonEditor(false);
                }
            }
            else if (parameterToEdit is IParameterRangeValued<int>)
            {
                // Within the int shape, checks run in a fixed order: energy-save actions, the
                // general list, Dali option names, enable names, timer names, the EditorType test,
                // then the default. The first list containing the name decides. For instance,
                // NEAR_PRESENCE_ALLDAY_ACTION appears in both the double list and the general int
                // list. It resolves to the true double editor when the parameter is range-valued
                // double, and to the general int editor when it is range-valued int.
                if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.ENERGY_SAVE_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.ENERGY_SAVE_DAY_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.ENERGY_SAVE_NIGHT_ACTION)
                {
                    // The three energy-save action names get the int editor with the flag set to
                    // true, built the same way as the final default.
                    editor = new RangeValuedIntWithButtonEditor(true);
                }
                else if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REFZONE1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REFZONE2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MAXREF ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.NEAR_PRESENCE_ALLDAY_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.VIRTUAL_OFF_SETPOINT ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUXOFFSET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUXCALIBRATED_S2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUXCALIBRATED_S3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUXCALIBRATED_S4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUXCALIBRATED_S5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.S1_VALUE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.S2_VALUE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.S3_VALUE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.S4_VALUE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.S5_VALUE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REF_PERCENTAGE_S2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REF_PERCENTAGE_S3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REF_PERCENTAGE_S4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REF_PERCENTAGE_S5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUX_REF_S2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUX_REF_S3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUX_REF_S4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.LUX_REF_S5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.CLOUD_FILTER ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.REFZONEMASTER ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.PIR_ACTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.UP_REGULATION_TIME ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.DOWN_REGULATION_TIME ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.VIRTUAL_OFF_HYSTERESIS ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.DIMMER_OUTPUT_WHEN_LUX_INVALID ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MAX_LUX_DISTANCE_FROM_SET_TO_FORCE_UPDATE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.START_FROM_PERCENTAGE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.AUTOMATION_ENABLE_DELAY ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MANUAL_ADJUSTMENT_STEP ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.ENERGY_SAVE_DELAY ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SLAVE1_MIN_REF ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SLAVE2_MIN_REF ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_MASTER_MAX_REF ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_MASTER_MIN_REF ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_REF1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_REF2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_REF3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_REF4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_MEASURED1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_MEASURED2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_MEASURED3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_MEASURED4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_LEVEL1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_LEVEL2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_LEVEL3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CAL_LEVEL4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_2_LEVEL_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_3_LEVEL_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_4_LEVEL_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_5_LEVEL_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_MANUAL_ADJUSTMENT_STEP ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DIMMER_OUTPUT_WHEN_LUX_INVALID ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DIMMER_OUTPUT_WHEN_LUX_INVALID ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CLOUD_FILTER ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_VIRTUAL_OFF_HYSTERESIS ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_VIRTUAL_OFF_SETPOINT ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_START_FROM_PERCENTAGE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DOWN_REGULATION_TIME ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_UP_REGULATION_TIME ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_MAX_LUX_DISTANCE_FROM_SET_TO_FORCE_UPDATE)
                {
                    // The general int list uses the parameterless constructor, unlike the
                    // energy-save branch and the final default, which both pass true. Because this
                    // test comes before the option, enable and timer lists, a name present here
                    // and in a later list resolves to this editor. Names are also checked before
                    // EditorType, so a parameter typed TiltRollerFW2 but named CLOUD_FILTER gets
                    // this editor, not the roller one.
                    editor = new RangeValuedIntWithButtonEditor();

                }
                else if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_2_OPTION_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_3_OPTION_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_4_OPTION_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SCENE_5_OPTION_SET ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_ROOM_PRESENCE_ON_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_ROOM_PRESENCE_OFF_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_ENERGY_SAVE_ACTION0_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_ENERGY_SAVE_ACTION1_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DAY_TIME_ON_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DAY_TIME_OFF_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_NIGHT_TIME_ON_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_NIGHT_TIME_OFF_OPTION ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_1A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_2A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_3A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_4A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_5A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_6A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_7A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_8A ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_1B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_2B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_3B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_4B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_5B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_6B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_7B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_SEQUENCE_OPTION_8B ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_6 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_6 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_7 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_7 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_RAISE_8 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_OPTION_FALL_8)
                {
                    // Scene, room-presence, energy-save, day/night, sequence and calendar option
                    // names get a Dali options editor. It receives the system name, so one editor
                    // class serves all of these parameters and can tell them apart.
                    editor = new RangeValuedIntDaliOptionsWithButtonEditor(parameterToEdit.ParameterSystemName);
                }
                else if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.AUTOMATION_ENABLE_DELAY ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DAY_TIME_OFF_ENABLE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DAY_TIME_ON_ENABLE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_NIGHT_TIME_OFF_ENABLE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_NIGHT_TIME_ON_ENABLE ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_6 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_7 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_RAISE_8 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_6 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_7 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_CALENDAR_ENABLE_FALL_8)
                {
                    // Day/night on-off enables and the calendar raise and fall enables for one to
                    // eight get the disable-automations editor, which also receives the system
                    // name. Being tested after the general list, a name present in both resolves
                    // to the general list.
                    editor = new RangeValuedIntDaliDisableAutomationsWithButtonEditor(parameterToEdit.ParameterSystemName);

                }
                else if (parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_ENERGY_SAVE_DELAY_TIMER ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_AUTOMATION_ENABLE_DELAY_TIMER ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_DIMMER_MODE_TIMEOUT ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_MANUAL_COLOR_MODE_TIMEOUT ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.MANUALMODETIMEOUT ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_1 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_2 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_3 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_4 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_5 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_6 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_7 ||
                    parameterToEdit.ParameterSystemName == LiveSignalParameterNames.SMARTLIGHT_COLOURTABLE_TIME_8)
                {
                    // Colour-table times, delay timers, mode timeouts and MANUALMODETIMEOUT get
                    // the timer editor; it takes no name, so all of them are built identically.
                    editor = new RangeValuedTimerWithButtonEditor();

                }
                else if (parameterToEdit.EditorType == ParameterEditorTypes.SpinEditIntForRoller ||
                    parameterToEdit.EditorType == ParameterEditorTypes.TiltRollerFW2)
                {
                    // Reached only when the name matched none of the lists above, since the
                    // declared editor type is checked after all name lists. EditorType
                    // SpinEditIntForRoller or TiltRollerFW2 then selects the roller tilting
                    // editor.
                    editor = new RangeValuedIntRollerTiltingEditor();
                }
                else
                {
                    // Default for every other range-valued int, built the same way as the
                    // energy-save branch with true.
                    editor = new RangeValuedIntWithButtonEditor(true);
                }
            }
            else if (parameterToEdit is IParameterSingleValued<bool>)
            {
                // Single-valued bools all get the same editor; the name and editor type are not
                // consulted.
                editor = new SingleValuedBoolEditor();
            }
            else
            {
                // Catch-all for null and for every shape not tested above, such as single-valued
                // parameters of a type other than bool.
                editor = new EmptyEditor();
            }

            // Never null: each path assigns a newly constructed editor, so the caller receives its
            // own instance.
            return editor;
        }
    }
}
