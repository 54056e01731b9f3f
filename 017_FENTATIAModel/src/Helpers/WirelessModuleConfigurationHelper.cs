namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Shared helper of the wireless module and generator editors; one instance for the program.
    /// It turns the raw radio timing steps of the battery modules (SHxxXWLS4, SHxxXWLS4XFT,
    /// SHDWWISENxx) into the seconds and milliseconds their editors show. No file gives the
    /// modules' own timing tables: these are the plainest readings of the editors' labels,
    /// following the mains-powered modules' editors (listen time = 50 ms + step, diagnostic and
    /// orphan repeat = step + 1 periods), with the battery module's sleep period in place of
    /// their fixed 8-second period: the raw sleep time is taken as seconds, the key sleep and
    /// LED feedback times as milliseconds.
    /// </summary>
    public class WirelessModuleConfigurationHelper
    {
        private static readonly WirelessModuleConfigurationHelper _instance = new WirelessModuleConfigurationHelper();

        public static WirelessModuleConfigurationHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>The sleep period, in seconds, of a raw sleep time.</summary>
        public double GetSleepTime(int value)
        {
            return value;
        }

        /// <summary>
        /// The seconds of one configuration repeat step: a battery module repeats its
        /// configuration once every sleep period, so the editor's value times this is the repeat time.
        /// </summary>
        public double GetConfigurationRepeatTime(int value, int sleepTime)
        {
            return GetSleepTime(sleepTime);
        }

        /// <summary>The configuration listen time in milliseconds: 50 ms plus the raw step.</summary>
        public double GetConfigurationListenTime(int value)
        {
            return value + 50;
        }

        /// <summary>The diagnostic repeat time in seconds: step + 1 sleep periods.</summary>
        public double GetDiagnosticRepeatTime(int value, int sleepTime)
        {
            return (value + 1) * GetSleepTime(sleepTime);
        }

        /// <summary>The orphan repeat time in seconds: step + 1 sleep periods.</summary>
        public double GetOrphanRepeatTime(int value, int sleepTime)
        {
            return (value + 1) * GetSleepTime(sleepTime);
        }

        /// <summary>The key-on repeat time in milliseconds: step + 1 sleep periods.</summary>
        public double GetKeyOnRepeatTime(int value, int sleepTime)
        {
            return (value + 1) * GetSleepTime(sleepTime) * 1000;
        }

        /// <summary>The key sleep time in milliseconds.</summary>
        public double GetKeySleepTime(int value)
        {
            return value;
        }

        /// <summary>The LED-on feedback time in milliseconds.</summary>
        public double GetLedOnFeedbackTime(int value)
        {
            return value;
        }

        /// <summary>The LED-on feedback time of an orphan module, in milliseconds.</summary>
        public double GetLedOnFeedbackOrphanTime(int value)
        {
            return value;
        }
    }
}
