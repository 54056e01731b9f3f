namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
   using System.Collections.Generic;

   /// <summary>
   /// Encapsulates the definition of the accounts and 
   /// the shcedule of the reports
   /// </summary>
   public class ReportConfigurationInfo
   {
      /// <summary>
      /// Initializes a new instance of the ReportConfigurationInfo class
      /// with the configuration of the accounts and corresponding schedules
      /// default in null
      /// </summary>
      public ReportConfigurationInfo()
      {
         // Defaults are a fresh ScheduleInfo and an empty account list, so readers find no null
         // here unless a caller sets one.
         this.Schedule = new ScheduleInfo();
         this.Accounts = new List<AccountInfo>();
      }

      #region Properties

      /// <summary>
      /// Gets or sets the accounts configuration
      /// </summary>
      public List<AccountInfo> Accounts { get; set; }

      /// <summary>
      /// Gets or sets the schedule configuration
      /// </summary>
      public ScheduleInfo Schedule { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether restart from a date
      /// where hence, with this value we will know when the scheduler
      /// service need to start from a specific date or it follows
      /// a specific interval during the day doesn't matter the date
      /// </summary>
      public bool IsRestartFromDate { get; set; }

      #endregion
   }
}
