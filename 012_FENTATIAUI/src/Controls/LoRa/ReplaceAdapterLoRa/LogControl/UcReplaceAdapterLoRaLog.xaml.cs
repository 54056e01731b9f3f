using System;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.LoRa.ReplaceAdapterLoRa.LogControl
{
   /// <summary>
   /// Interaction logic for UcReplaceAdapterLoRaLog.xaml
   /// </summary>
   public partial class UcReplaceAdapterLoRaLog : UserControl
   {
      /// <summary>
      /// The current initialize long time string
      /// </summary>
      public static long CurrentInitLongTimeString;
      /// <summary>
      /// Initializes a new instance of the <see cref="UcReplaceAdapterLoRaLog" /> class
      /// </summary>
      public UcReplaceAdapterLoRaLog()
      {
         InitializeComponent();

         //Always filter the logs by the current date
         logView.FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
      }

      /// <summary>
      /// Gets the view model.
      /// </summary>
      public UcReplaceAdapterLoRaLogViewModel ViewModel
      {
         // Returns null when the grid's DataContext is not this log view model.
         get { return logView.DataContext as UcReplaceAdapterLoRaLogViewModel; }
      }
   }
}
