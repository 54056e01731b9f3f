namespace FENTATIA.ObjectModel.CommonReference
{
   using System;
   using System.Text;

   /// <summary>
   /// Two-digit build stamp yyMMddNN. Unparsed fields default to 1.
   /// </summary>
   public class BuildDate
   {
      #region Construciton and Destruction

      /// <summary>
      /// Initializes a new instance of the Build Date class.
      /// </summary>
      public BuildDate(string buildDateString = null)
      {
         // Reset runs first so that any field the string lacks stays 1.
         this.Reset();
         this.ParseFrom(buildDateString);
      }
      #endregion Construciton and Destruction

      #region Private Methods

      /// <summary>
      /// Resets the BuildDate
      /// </summary>
      private void Reset()
      {
         this.Year = 0x01;
         this.Month = 0x01;
         this.Day = 0x01;
         this.DailyBuild = 0x01;
      }

      /// <summary>
      /// Resets the BuildDate to now
      /// </summary>
      private void ResetNow()
      {
         DateTime buildDate = System.DateTime.Now;
         // Keeps two digits only, for example 2021 becomes 21.
         this.Year = buildDate.Year % 100;
         this.Month = buildDate.Month;
         this.Day = buildDate.Day;
         this.DailyBuild = 0x01;
      }
      #endregion Private Methods

      #region Properties

      /// <summary>
      /// Gets the year (2-digits, e.g. 17 for 2017)
      /// </summary>
      public int Year { get; protected set; }

      /// <summary>
      /// Gets the month (2-digits, 1..12)
      /// </summary>
      public int Month { get; protected set; }

      /// <summary>
      /// Gets the day (2-digits 1..31)
      /// </summary>
      public int Day { get; protected set; }

      /// <summary>
      /// Gets the daily build (2-digits, counter climbing up with new builds on the same date.
      /// </summary>
      public int DailyBuild { get; protected set; }

      #endregion Properties

      public void ParseFrom(string buildDateString)
      {
         // A null string leaves the current values untouched.
         if (buildDateString == null)
         {
            return;
         }

         //xx yy zz nn : yy = month, zz = day, nn = incremental counter
         string sYear = buildDateString.Length >= 2 ? buildDateString.Substring(0, 2) : string.Empty;
         string sMonth = buildDateString.Length >= 4 ? buildDateString.Substring(2, 2) : string.Empty;
         string sDay = buildDateString.Length >= 6 ? buildDateString.Substring(4, 2) : string.Empty;
         string sDailyBuild = buildDateString.Length >= 8 ? buildDateString.Substring(6, 2) : string.Empty;

         int nYear;
         // Each field is applied independently, so one bad field does not stop the others.
         if (int.TryParse(sYear, out nYear) == true)
         {
            this.Year = nYear;
         }
         int nMonth;
         if (int.TryParse(sMonth, out nMonth) == true)
         {
            this.Month = nMonth;
         }
         int nDay;
         if (int.TryParse(sDay, out nDay) == true)
         {
            this.Day = nDay;
         }
         int nDailyBuild;
         if (int.TryParse(sDailyBuild, out nDailyBuild) == true)
         {
            this.DailyBuild = nDailyBuild;
         }
      }

      /// <summary>
      /// A null source leaves this instance unchanged. Returning this allows chaining, as GetCopy
      /// does.
      /// </summary>
      public BuildDate CopyFrom(BuildDate date)
      {
         if (date == null)
         {
            return this;
         }

         this.Year = date.Year;
         this.Month = date.Month;
         this.Day = date.Day;
         this.DailyBuild = date.DailyBuild;

         return this;
      }

      public BuildDate GetCopy()
      {
         return (new BuildDate()).CopyFrom(this);
      }

      public override string ToString()
      {
         StringBuilder buildDateBuilder = new StringBuilder();
         //no space between, so cast to string is not easy => to upper, trim etc. must be possible.
         //"{0}{1}{2}{3}" is eaier to use, but above is more efficient

         // Format build number with leading zeros to have always 2 digits
         buildDateBuilder.Append(this.Year.ToString().PadLeft(2, '0'));
         // Each part is padded to 2 digits, for example year 21, month 3, day 5, build 1 gives
         // "21030501".
         buildDateBuilder.Append(this.Month.ToString().PadLeft(2, '0'));
         buildDateBuilder.Append(this.Day.ToString().PadLeft(2, '0'));
         buildDateBuilder.Append(this.DailyBuild.ToString().PadLeft(2, '0'));

         return buildDateBuilder.ToString();
      }
   }
}
