/*
 * Shows a dialog for picking a report date range that may span at most seven days, exposed through
 * ReportInterval. The constructor creates a new interval and copies its dates into the two
 * pickers. When either picker changes, the interval is updated; if the span then exceeds seven
 * days, the opposite end is moved to lie exactly seven days away and its picker is set. The
 * _innerSet flag makes the handler skip the change event raised by that programmatic set.
 */
namespace FENTATIA.UI.Windows.ModelDialogs.ReportTimeInterval
{
  using System.Windows;
  using System.Windows.Controls;

  using DevExpress.Xpf.Core;

  using FENTATIA.Model.Tasks.DatabaseUpload;
  using FENTATIA.UI.Common;
  using FENTATIA.UI.Extensions;

  public partial class ReportTimeIntervalWindow : DXWindow
  {

    #region Fields
    private const double MaxReportDays = 7;

    /// <summary>
    /// Set by one date handler just before it changes the other picker; the other handler sees it,
    /// clears it and returns without re-clamping.
    /// </summary>
    private bool _innerSet;

    #endregion Fields


    #region Constructors

    public ReportTimeIntervalWindow()
    {
      InitializeComponent();
      this.ReportInterval = new Model.Tasks.DatabaseUpload.ReportTimeInterval();
      this.dtpFrom.SelectedDate = this.ReportInterval.ReportFrom;
      this.dtpTo.SelectedDate = this.ReportInterval.ReportTo;

      this.LocalizeComponent();
    }

    #endregion Constructors

    #region Properties
    internal Model.Installation.Installation Installation
    {
      get { return Model.Installation.Installation.GetInstance(); }
    }
    #endregion Properties

    #region Methods
    private void LocalizeComponent()
    {
      this.Title = UILabels.ReportTimeInterval.Localize();
      this.lblReportFrom.Content = UILabels.ReportTimeIntervalFrom.Localize();
      this.lblReportTo.Content = UILabels.ReportTimeIntervalTo.Localize();
      this.btnDone.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Button.Ok;
    }
    private void OnBtnDoneClicked(object sender, RoutedEventArgs e)
    {
      this.DialogResult = true;
      this.Close();
    }
    #region Properties

    public ReportTimeInterval ReportInterval { get; set; }

    #endregion Properties
    private void OnDtpToSelectedDateChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this._innerSet)
      {
        this._innerSet = false;
        return;
      }
      // A cleared picker yields DateTime.MinValue here. For example, with From on day 1 and To set
      // to day 10, the span is 9 days, so From moves to day 3.
      this.ReportInterval.ReportTo = this.dtpTo.SelectedDate.GetValueOrDefault();
      var days = this.ReportInterval.ReportTo.Subtract(this.ReportInterval.ReportFrom).TotalDays;
      // A span of exactly seven days is kept. A negative span, with To before From, is not
      // changed.
      if (days > MaxReportDays)
      {
        this._innerSet = true;
        this.ReportInterval.ReportFrom = this.ReportInterval.ReportTo.AddDays(-MaxReportDays);
        this.dtpFrom.SelectedDate = this.ReportInterval.ReportFrom;
      }
    }

    private void OnDtpFromSelectedDateChanged(object sender, SelectionChangedEventArgs e)
    {
      if (this._innerSet)
      {
        this._innerSet = false;
        return;
      }
      this.ReportInterval.ReportFrom = this.dtpFrom.SelectedDate.GetValueOrDefault();
      // For example, with To on day 10 and From moved to day 0, the span is 10 days, so To becomes
      // day 7.
      var days = this.ReportInterval.ReportTo.Subtract(this.ReportInterval.ReportFrom).TotalDays;
      if (days > MaxReportDays)
      {
        this._innerSet = true;
        this.ReportInterval.ReportTo = this.ReportInterval.ReportFrom.AddDays(MaxReportDays);
        this.dtpTo.SelectedDate = this.ReportInterval.ReportTo;
      }
    }

    #endregion Methods
  }
}
