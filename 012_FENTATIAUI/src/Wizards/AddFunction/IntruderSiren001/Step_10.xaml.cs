/*
 * Wizard page that binds the intruder-siren controls to the FunctionItemSignalSiren given to the
 * constructor, which also registers that item through AddFunctionItem. Each show points the two
 * grids at the item itself. It points the spinners, their labels and the yes/no control at the
 * item's SirenTOff, SirenTOn, SirenTime and SirenFlashing members. Each hide clears every one of
 * those data contexts again.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Localization.Keys;
using FENTATIA.UI.Common;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Wizards.AddFunction.IntruderSiren001
{
  ///<summary>
  /// Interaction logic for Step_10.xaml
  ///</summary>
  public partial class Step_10 : Core.Wizards.WizardStepPage
  {
    public Step_10(Model.Core.Functions.FunctionItemSignalSiren functionItemSignalSiren, BaseKey header)
      : base()
    {
      InitializeComponent();
      this.UIStepName = header;
      IsCollapsable = false;

      this.FunctionItemSignalSiren = functionItemSignalSiren;
      this.AddFunctionItem(FunctionItemSignalSiren);

      // The second and third columns of the yes/no control size to their content.
      this.ynSirenType.col2.Width = GridLength.Auto;
      this.ynSirenType.col3.Width = GridLength.Auto;
    }


    private FunctionItemSignalSiren FunctionItemSignalSiren { get; set; }

    protected override void OnBeforeShow()
    {
      fentatiaHeader.DataContext = IWizardViewModel;

      grdMain.DataContext  = FunctionItemSignalSiren;
      grdMainLow.DataContext = FunctionItemSignalSiren;
      spnOfftime.DataContext = spnOfftimeLbl.DataContext = FunctionItemSignalSiren.SirenTOff;
      spnOntime.DataContext = spnOntimeLbl.DataContext = FunctionItemSignalSiren.SirenTOn;
      lblsirenTime.DataContext = spinSirenTime.DataContext = FunctionItemSignalSiren.SirenTime;
      ynSirenType.DataContext = FunctionItemSignalSiren.SirenFlashing;
   


    }


    protected override void OnBeforeHide()
    {
      // Every data context set in OnBeforeShow, plus the header's, is nulled here, so the hidden
      // page keeps no bindings to the item.
      grdMainLow.DataContext = lblsirenTime.DataContext = fentatiaHeader.DataContext = grdMain.DataContext = spnOfftimeLbl.DataContext = spnOfftime.DataContext = spnOntimeLbl.DataContext = spnOntime.DataContext = spinSirenTime.DataContext = ynSirenType.DataContext = null;
    }

        public override void OnBeforeAdvancedHide()
        {
            FunctionItemSignalSiren.Reset();
        }
    }
}
