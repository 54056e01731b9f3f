/*
 * User control for the multigate formula page. Beyond setup, its only code hands callers the
 * TextEditFormula editor declared in the XAML, so they work on the live DevExpress text box
 * itself.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.UI.FunctionManagers.FxMultigate.Pages.LinkInputs;

namespace FENTATIA.UI.FunctionManagers.FxMultigate.Pages.Formula
{
    /// <summary>
    /// Interaction logic for FormulaUc.xaml
    /// </summary>
    public partial class FormulaUc : UserControl
    {
        public FormulaUc()
        {
            InitializeComponent();
        }

        public TextEdit GetTextEdit()
        {
            return TextEditFormula;
        }
    }
}
