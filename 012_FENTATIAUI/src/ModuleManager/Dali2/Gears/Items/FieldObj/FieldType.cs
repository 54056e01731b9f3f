/*
 * Field kinds used by the gear edit view models. The members take implicit values, G01–G16 being
 * 0–15, so reordering them changes the numbers.
 */
namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Items.FieldObj;

public class FieldType
{
    public enum FieldEnum
    {
        G01,
        G02,
        G03,
        G04,
        G05,
        G06,
        G07,
        G08,
        G09,
        G10,
        G11,
        G12,
        G13,
        G14,
        G15,
        G16,

        S01,
        S02,
        S03,
        S04,
        S05,
        S06,
        S07,
        S08,
        S09,
        S10,
        S11,
        S12,
        S13,
        S14,
        S15,
        S16,

        /// <summary>
        /// Time and Rate select the fade lists in FieldComboFadeVm.
        /// </summary>
        Min,
        Max,
        PowerOn,
        Failure,
        Time,
        Rate,

        TcMin,
        TcMax,
        TcPowerOn,
        TcFailure
    }
}
