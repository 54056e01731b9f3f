/*
 * Writes lines of text to a log file that is created once per process, on first use of the class,
 * in a log folder under the application's base directory. All writes pass through one lock, and
 * IsEnabled can switch them off. The second WriteLine builds a separator-delimited timing record
 * and passes it to the first.
 */
namespace FENTATIA
{
    using System;
    using System.IO;

    public static class FileDumper
    {
        static FileDumper()
        {
            Init();
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so the writer that
        /// Init assigns is the one that remains.
        /// </summary>
        private static StreamWriter _writer = null;
        private static readonly object _lockObject = new object();

        private static void Init()
        {
            DateTime now = DateTime.Now;
            // Each part is zero-padded to two digits, so a start at 9:05:07 gives
            // FileDumper_090507.log.
            string hhMmSs = now.Hour.ToString().PadLeft(2, '0') + now.Minute.ToString().PadLeft(2, '0') + now.Second.ToString().PadLeft(2, '0');

            string logFileName = string.Format("FileDumper_" + hhMmSs + ".log");
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\log");
            di.Create();

            _writer = new StreamWriter($"{di.FullName}\\{logFileName}");
            // With AutoFlush on, each line reaches the file as soon as it is written, with no
            // separate flush.
            _writer.AutoFlush = true;
        }
        
        public static bool IsEnabled { get; set; } = true;
              
        public static char ColumnSeparator { get; set; } = '|';
        
        public static void WriteLine(string txtToDump)
        {
            if (!IsEnabled)
            {
                return;
            }

            var lockTaken = false;// important, use separate 'taken' marker

            try
            {
                // lockTaken becomes true only once the lock is held, so the finally block never
                // exits a lock this call does not own.
                System.Threading.Monitor.Enter(_lockObject, ref lockTaken);

                _writer.WriteLine(txtToDump);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_lockObject);
                }
                else
                {
                    Console.WriteLine("lock not acquired! ");
                }
            }
        }

        public static void WriteLine(string actor, string action, double milliseconds, string additionalInfo = null)
        {
            // hh is the 12-hour clock, so 14:03:04 prints as 02.03.04 followed by six
            // fractional-second digits.
            var actualTime = DateTime.Now.ToString("hh.mm.ss.ffffff");

            // Produces a line such as 02.03.04.123456 | Loader | Open | 12.5; a fifth column is
            // added only when additionalInfo is non-empty.
            var txt = $"{actualTime} {ColumnSeparator} {actor} {ColumnSeparator} {action} {ColumnSeparator} {milliseconds}";

            if (!string.IsNullOrEmpty(additionalInfo))
            {
                txt += $" {ColumnSeparator} {additionalInfo}";
            }

            WriteLine(txt);
        }
    }
}
