namespace FENTATIA.UI.MainViewsV2.EditParametersWindow.ViewFunctions
{
    using DevExpress.Xpf.Core;

    /// <summary>
    /// This window is used to allow user edit functions parameters, not modules
    /// </summary>
    public partial class SmartLightParameterWindow : DXWindow
    {
        /// <summary>
        /// SmartLightParameterWindow constructor
        /// </summary>
        /// <param name="fxUid"></param>
        public SmartLightParameterWindow(int fxUid)
        {
            // The named header field is created by InitializeComponent, so this call must come
            // before the header is touched.
            InitializeComponent();

            // The header receives the function id only after it is built from the markup; a value
            // below zero or an unknown id is passed on unchecked.
            FnLiveDataNoButtonHeader.FxId = fxUid;
        }
    }
}
