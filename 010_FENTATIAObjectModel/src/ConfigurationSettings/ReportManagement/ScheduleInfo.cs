namespace FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement
{
   using System;
   
   /// <summary>
   /// One report schedule: when delivery starts, what data goes in, file format and naming,
   /// filters, and up to two delivery accounts by AccountId.
   /// </summary>
   public class ScheduleInfo
   {
      /// <summary>
      /// Initializes a new instance of the ScheduleInfo Class
      /// with default values.
      /// </summary>
      public ScheduleInfo()
      {
         // -1 marks an unassigned schedule id and an unassigned delivery account.
         this.ScheduleId = -1;
         this.DeliveryAccount1 = -1;
         this.DeliveryAccount2 = -1;
         // The current time is taken to the tick. Two fresh instances are therefore usually
         // unequal, because Equals compares FirstDeliveryDate exactly.
         this.FirstDeliveryDate = DateTime.Now;
         this.IsEnabled = false;
         // Default content covers the last 5 days of history.
         this.DataContentTimeInterval = 5;
         this.Content = AvailableReportContent.history;
      }

      #region Properties

      /// <summary>
      /// Gets or sets the schedule identifier
      /// </summary>
      public int ScheduleId { get; set; }

      /// <summary>
      /// Gets or sets the first delivery date.
      /// </summary>
      public DateTime FirstDeliveryDate { get; set; }

      /// <summary>
      /// Gets or sets the data content based on days
      /// to subtract from the actual time 
      /// </summary>
      public int DataContentTimeInterval { get; set; }
      
      /// <summary>
      /// Gets or sets the option to indicate if all day from the
      /// interval is required
      /// </summary>
      public bool DataContentTimeIntervalAllDay { get; set; }

      /// <summary>
      /// Gets or sets the format of the content
      /// </summary>
      public AvailableReportContent Content { get; set; }

      /// <summary>
      /// Gets or sets the file format extension
      /// </summary>
      public AvailableReportFileFormat FileFormat { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether the file needs to be zip it or not.
      /// </summary>
      public bool IsToZip { get; set; }

      /// <summary>
      /// Gets or sets the name rule
      /// </summary>
      public AvailableReportNameRule NameRule { get; set; }

      /// <summary>
      /// Gets or sets the part number filter
      /// </summary>
      public string FilterPartNumber { get; set; }

      /// <summary>
      /// Gets or sets the location filter
      /// </summary>
      public string FilterLocation { get; set; }

      /// <summary>
      /// Gets or sets the dhcp subnet filter
      /// </summary>
      public string FilterSubnet { get; set; }

      /// <summary>
      /// Gets or sets the serial number filter
      /// </summary>
      public string FilterItemIds { get; set; }

      /// <summary>
      /// Gets or sets the delivery account identifier 1
      /// </summary>
      public int DeliveryAccount1 { get; set; }

      /// <summary>
      /// Gets or sets the delivery account identifier 2
      /// </summary>
      public int DeliveryAccount2 { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether the schedule is enabled or not.
      /// </summary>
      public bool IsEnabled { get; set; }

      #endregion

      /// <summary>
      /// Overrides the base Equals to compare the object and the given object in the parameter
      /// schecdule information
      /// </summary>
      /// <param name="obj">Schedule information</param>
      /// <returns>True or False</returns>
      public override bool Equals(object obj)
      {
         if (obj == null)
         {
            return false;
         }

         var itemToCompare = obj as ScheduleInfo;
         if (itemToCompare == null)
         {
            return false;
         }

         // IsEnabled and DataContentTimeIntervalAllDay are not compared. Two schedules differing
         // only in those still count as equal.
         return ScheduleId == itemToCompare.ScheduleId &&
             FirstDeliveryDate == itemToCompare.FirstDeliveryDate &&
             DataContentTimeInterval == itemToCompare.DataContentTimeInterval &&
             Content == itemToCompare.Content &&
             FileFormat == itemToCompare.FileFormat &&
             IsToZip == itemToCompare.IsToZip &&
             NameRule == itemToCompare.NameRule &&
             FilterPartNumber == itemToCompare.FilterPartNumber &&
             FilterLocation == itemToCompare.FilterLocation &&
             FilterSubnet == itemToCompare.FilterSubnet &&
             FilterItemIds == itemToCompare.FilterItemIds &&
             DeliveryAccount1 == itemToCompare.DeliveryAccount1 &&
             DeliveryAccount2 == itemToCompare.DeliveryAccount2;
      }

      /// <summary>
      /// Overrides the base equal operator to compare content from the schedule information.
      /// </summary>
      /// <param name="a">Account information 1</param>
      /// <param name="b">Account information 2</param>
      /// <returns>True or False</returns>
      public static bool operator ==(ScheduleInfo a, ScheduleInfo b)
      {
         // Both null, or the same instance, counts as equal.
         if (ReferenceEquals(a, b))
         {
            return true;
         }

         if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
         {
            return false;
         }

         // This compares the same fields as Equals, so the operator and Equals give the same
         // answer.
         return a.ScheduleId == b.ScheduleId &&
             a.FirstDeliveryDate == b.FirstDeliveryDate &&
             a.DataContentTimeInterval == b.DataContentTimeInterval &&
             a.Content == b.Content &&
             a.FileFormat == b.FileFormat &&
             a.IsToZip == b.IsToZip &&
             a.NameRule == b.NameRule &&
             a.FilterPartNumber == b.FilterPartNumber &&
             a.FilterLocation == b.FilterLocation &&
             a.FilterSubnet == b.FilterSubnet &&
             a.FilterItemIds == b.FilterItemIds &&
             a.DeliveryAccount1 == b.DeliveryAccount1 &&
             a.DeliveryAccount2 == b.DeliveryAccount2;
      }

      /// <summary>
      /// Overloads the inequal operator as the negation of the == operator
      /// </summary>
      /// <param name="obj1">ScheduleInfo object</param>
      /// <param name="obj2">ScheduleInfo object</param>
      /// <returns>True or False</returns>
      public static bool operator !=(ScheduleInfo obj1, ScheduleInfo obj2)
      {
         // Exact negation of ==.
         return !(obj1 == obj2);
      }

      /// <summary>
      /// Returns a hash code for this object. 
      /// </summary>
      /// <returns>The hash code</returns>
      public override int GetHashCode()
      {
         // Hash uses ScheduleId only, for example ScheduleId 4 gives 400. Equal schedules share an
         // id, so they hash alike.
         return this.ScheduleId.GetHashCode() * 100;
      }
   }
}
