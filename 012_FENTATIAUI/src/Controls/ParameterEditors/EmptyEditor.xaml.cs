/*
 * Shows nothing and edits nothing: Bind and Unbind are both empty, so the parameter passed in is
 * ignored, no event handlers are attached, and nothing needs releasing on Unbind.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using NLog;
using FENTATIA.Model.Installation;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.IO.LiveSignals;


namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for EmptyEditor.xaml
    /// </summary>
    public partial class EmptyEditor : UserControl, IParameterEditor
    {
        #region IParameterEditor Members
        private static Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public EmptyEditor()
        {
            InitializeComponent();
        }

        public void Bind(IParameter parameterToEdit)
        {
        }

        public void Unbind()
        {
        }
        #endregion
    }
}
