/*
 * Code-behind for a XAML user control whose only code is a constructor, so whatever the control
 * shows is defined in the markup half of this partial class.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.WebHelp;
using ResourceLoader.Images;
using AnalogItem=FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog.TableAnalog.AnalogItem;
using FENTATIA.Model.Core.Functions.v2;
using ActionMotor=FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionMotor;
using OptManager=FENTATIA.UI.FunctionManagers.BaseEditor.EditorVm;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAnalogInput;

public partial class EditorAnalogInputUc
{
    #region Constructor

    public EditorAnalogInputUc()
    {
        // Builds the element tree from the markup, so it must run before anything else touches the
        // control.
        InitializeComponent();
    }

    #endregion
}
