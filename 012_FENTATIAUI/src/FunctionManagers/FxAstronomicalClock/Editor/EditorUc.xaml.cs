using System.Windows.Controls;
using FENTATIA.UI.CommonPages.Editors.EditorSunRiseSunSet;
using FENTATIA.UI.CommonPages.Editors.EditorTimeClock;

namespace FENTATIA.UI.FunctionManagers.FxAstronomicalClock.Editor
{
    public partial class EditorUc : UserControl
    {
        /// <summary>
        /// Hosts the timing editor used by both setup and live editing.
        /// </summary>
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
