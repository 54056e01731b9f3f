namespace FENTATIA.Model.Core.Functions.v2.DynamicSettings
{
    /// <summary>
    /// Gate enable settings held in one bit field.
    /// </summary>
    public class DynamicSettingsMultigate : DynamicSettingsBase
    {
        /// <summary>
        /// flg_0: 1= Gate[1] close enable; flg_02: 1= Gate[1] open enable
        /// flg_1: 1= Gate[2] close enable; flg_03: 1= Gate[2] open enable
        /// flg_2: 1= Gate[3] close enable; flg_04: 1= Gate[3] open enable
        /// flg_3: 1= Gate[4] close enable; flg_05: 1= Gate[4] open enable
        /// flg_4: 1= Gate[5] close enable; flg_06: 1= Gate[5] open enable
        /// flg_5: 1= Gate[6] close enable; flg_07: 1= Gate[6] open enable
        /// flg_6: 1= Gate[7] close enable; flg_08: 1= Gate[7] open enable
        /// flg_7: 1= Gate[8] close enable; flg_09: 1= Gate[8] open enable
        /// </summary>
        public int Flags { get; set; }
    }
}
