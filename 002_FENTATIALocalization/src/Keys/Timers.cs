// Keys of the function options (010) that the key files did not hold; each field's key is its name.
namespace FENTATIA.Localization.Keys
{
    public static partial class Function
    {
        public static class Timers
        {
            public static class Live
            {
                public static class IconTooltip
                {
                    public static readonly Key Icon_DelayOff = "Icon_DelayOff";
                    public static readonly Key Icon_DelayOn = "Icon_DelayOn";
                    public static readonly Key Icon_On = "Icon_On";
                    public static readonly Key Icon_PauseDelayOff = "Icon_PauseDelayOff";
                    public static readonly Key Icon_PauseDelayOn = "Icon_PauseDelayOn";
                    public static readonly Key Icon_Off = "Icon_Off";
                    public static readonly Key Icon_Pause = "Icon_Pause";
                }
            }
        }
    }
}
