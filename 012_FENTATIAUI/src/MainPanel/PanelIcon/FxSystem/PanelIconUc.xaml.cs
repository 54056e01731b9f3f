/*
 * Shows three status flags of a system function, labelled with bit names taken from the element's
 * object type description. The labels are looked up once at construction, and each reload passes
 * the current flags value to all three flags.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.UI.MainPanel.PanelIcon.Component.Flag;
using FENTATIA.Localization;

namespace FENTATIA.UI.MainPanel.PanelIcon.FxSystem;

public partial class PanelIconUc : UserControl
{
   public PanelIconUc()
   {
      InitializeComponent();
   }
}

public class PanelIconUcViewModel : PanelIconBaseViewModel
{
   private readonly Model.Core.Functions.v2.FnSystem? _fx;

   public PanelIconUcViewModel(Model.Core.IElement iEle) : base(iEle)
   {
      _fx = Model.Core.Functions.FunHelper.GetAsPredefinedFunction(iEle as Model.Core.Functions.IFunction) as Model.Core.Functions.v2.FnSystem;
      IDictionary<int, string>? bitState = null;
      if (_fx != null)
      {
         // The type info is looked up with the ObjectType value plus one, and only the first
         // mode's bit labels are used; if any step finds nothing, bitState stays null and the
         // flags are built with null labels.
         var objectTypeInfo = ObjManager.GetObjectTypeInfo((int) iEle.ObjectType + 1);
         if (objectTypeInfo != null)
         {
            var firstModel = objectTypeInfo.ObjecModes.FirstOrDefault();
            if (firstModel != null)
            {
               bitState = firstModel.sigProp.BitLabels;
            }
         }
      }

      Flag0 = new Flag(bitState, 0);
      Flag1 = new Flag(bitState, 1);
      Flag2 = new Flag(bitState, 2);
   }


   protected override void OnReload()
   {
      if (_fx == null)
         return;

      // All three receive the same whole flags value; they differ only by the bit index given at
      // construction.
      Flag0.Update(_fx.Status.Flags.CurrentValue);
      Flag1.Update(_fx.Status.Flags.CurrentValue);
      Flag2.Update(_fx.Status.Flags.CurrentValue);
   }

   #region Props

   public Flag Flag0 { get; }

   public Flag Flag1 { get; }
   public Flag Flag2 { get; }

   #endregion
}
