/*
 * Base view model for settings panels, plus the ICommand their buttons use. Each panel is tied to
 * one DataType and one project number. PanelCommand passes its string parameter to
 * PanelCmdExecute, which runs the subclass hook OnPanelCmdExecute first and then forwards the
 * command to the owning MultiProjectViewModel. Reload, Undo, ChangeCheck and Save each fetch the
 * stored BaseData from the WorkSpace singleton for (ProjectNumber, PanelType) and hand it to the
 * matching virtual hook. Restore instead builds a fresh default data object for the panel type.
 * The base hooks do nothing, or report no change.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using static FENTATIA.Localization.Keys.Settings.Common;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings.Data;
using static FENTATIA.ObjectModel.Settings.DataEnum;
using FENTATIA.UI.Controls;
using WpfImageCache = ResourceLoader.Images.ImageCache;

namespace FENTATIA.UI.MultiProject.Panels
{
    /// <summary>
    /// Base ViewModel for panels that write-back into a fixed data object
    /// </summary>
    public class PanelBaseViewModel : BaseViewModel
    {

        #region Parameters

        /// <summary>
        /// Owning multi-project view model; PanelCmdExecute forwards every non-empty command to it.
        /// It is protected, so derived panels can reassign it.
        /// </summary>
        protected MultiProjectViewModel _vm;

        private DataType _panelType;
        private int _projectNumber;
        private Visibility _commandVisibility;
        private bool _commandVisible;
        private PanelCommand _panelCmd;

        #endregion

        #region Constructor

        /// <summary>
        /// Project number 0 hides the command buttons by setting CommandVisibility to Collapsed and
        /// CommandVisible to false; any other number shows them. PanelCmd is created here bound to
        /// this instance, so its executions always reach this panel.
        /// </summary>
        public PanelBaseViewModel(DataType pType, int pNum, MultiProjectViewModel vm)
        {
            _vm = vm;

            PanelType = pType;
            ProjectNumber = pNum;
            PanelCmd = new PanelCommand(this);

            CommandVisibility = ProjectNumber == 0 ? Visibility.Collapsed : Visibility.Visible;
            CommandVisible = ProjectNumber != 0;
        }

        #endregion

        #region Properties

        public DataType PanelType
        {
            get => _panelType;
            // The setter is internal, so only this assembly can retarget a panel. The equality
            // check suppresses PropertyChanged when the value is unchanged.
            internal set
            {
                if (_panelType == value) return;
                _panelType = value;
                OnPropertyChanged();
            }
        }

        public int ProjectNumber
        {
            get => _projectNumber;
            internal set
            {
                if (_projectNumber == value) return;
                _projectNumber = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This Visibility and the bool CommandVisible carry the same flag in two forms for
        /// binding. The constructor sets them together, but their setters are independent and do
        /// not keep each other in step.
        /// </summary>
        public Visibility CommandVisibility
        {
            get => _commandVisibility;
            set
            {
                if (_commandVisibility == value) return;
                _commandVisibility = value;
                OnPropertyChanged();
            }
        }

        public bool CommandVisible
        {
            get => _commandVisible;
            set
            {
                if (_commandVisible == value) return;
                _commandVisible = value;
                OnPropertyChanged();
            }
        }

        public PanelCommand PanelCmd
        {
            get => _panelCmd;
            set
            {
                if (Equals(_panelCmd, value)) return;
                _panelCmd = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Null or empty commands are dropped before either handler runs. The panel's own hook sees
        /// the command before the parent view model does.
        /// </summary>
        public void PanelCmdExecute(string cmd)
        {
            if (string.IsNullOrEmpty(cmd))
                return;

            OnPanelCmdExecute(cmd);       
            _vm.LocalPanelCmdExecute(cmd, this);
        }

        protected virtual void OnPanelCmdExecute(string cmd)
        {
        }

        /// <summary>
        /// Reloads the panel content from the stored settings.
        /// </summary>
        public void Reload()
        {
            // The stored data is fetched on each call, since nothing is cached on the panel. A
            // hook receiving data of another type is expected to ignore it.
            OnReload(WorkSpace.GetSettingsData(ProjectNumber, PanelType));
        }

        /// <summary>
        /// Override it to implement the manual reload.
        /// </summary>
        protected virtual void OnReload(BaseData baseData)
        { }

        /// <summary>
        /// Check whether any properties have changed compared to the stored settings.
        /// </summary>
        public bool ChangeCheck()
        {
            return OnChangeCheck(WorkSpace.GetSettingsData(ProjectNumber, PanelType));
        }

        /// <summary>
        /// Override it to implement the manual change-check logic.
        /// </summary>
        protected virtual bool OnChangeCheck(BaseData baseData)
        {
            // Panels that don't override this never report unsaved changes.
            return false;
        }

        /// <summary>
        /// Saves the panel values into the stored settings.
        /// </summary>
        public void Save()
        {
            // OnSave mutates the object returned for this project and type; this method does
            // nothing beyond that call.
            OnSave(WorkSpace.GetSettingsData(ProjectNumber, PanelType));
        }

        /// <summary>
        /// Override it to implement the manual save.
        /// </summary>
        protected virtual void OnSave(BaseData baseData)
        { }

        /// <summary>
        /// Undo performs the same steps as Reload, discarding edits by loading the stored values
        /// again.
        /// </summary>
        public void Undo()
        {
            OnReload(WorkSpace.GetSettingsData(ProjectNumber, PanelType));
        }

        /// <summary>
        /// Loads default-constructed data for PanelType into the panel without touching the stored
        /// settings; a later Save writes those defaults back. For a DataType not listed below,
        /// baseData stays null and OnReload gets null. The Sentilo hook, for example, then returns
        /// without changing anything.
        /// </summary>
        public void Restore()
        {
            BaseData baseData = null;

            switch (PanelType)
            {
                case DataType.Global:
                    baseData = new DataGlobal();
                    break;
                case DataType.Ide:
                    baseData = new DataIde();
                    break;
                case DataType.App:
                    baseData = new DataApp();
                    break;
                case DataType.Modem:
                    baseData = new DataModem();
                    break;
                case DataType.Mail:
                    baseData = new DataMail();
                    break;
                case DataType.Bacnet:
                    baseData = new DataBacnet();
                    break;
                case DataType.Modbus:
                    baseData = new DataModbus();
                    break;
                case DataType.Cntrl:
                    baseData = new DataCntrl();
                    break;
                case DataType.Sentilo:
                    baseData = new DataSentilo();
                    break;
                case DataType.Recovery:
                    baseData = new DataRecovery();
                    break;

            }

            OnReload(baseData);
        }

        /// <summary>
        /// Copies all copyable settings from another panel's ViewModel into this one.
        /// Override in each derived panel to implement the specific copy logic.
        /// </summary>
        public void CopyFrom(PanelBaseViewModel source)
        {
            // A null source is a no-op; the type of a non-null source is left to the overriding
            // hook.
            if (source == null)
                return;

            OnCopyFrom(source);
        }

        /// <summary>
        /// Override it to implement the manual copy logic.
        /// </summary>
        protected virtual void OnCopyFrom(PanelBaseViewModel source)
        {
        }

        #endregion

        #region Icons

        /// <summary>
        /// Localized on every read rather than cached on the view model.
        /// </summary>
        public string TooltipCopyPrjToTmp
        {
            get
            {
                return FENTATIA.Localization.Keys.Settings.Common.Page.CopyPrjToTemplate.Localize();
            }
        }

        public string TooltipCopyTmpToPrj
        {
            get
            {
                return FENTATIA.Localization.Keys.Settings.Common.Page.CopyTemplateToPrj.Localize();
            }
        }

        public string TooltipUndo
        {
            get
            {
                return FENTATIA.Localization.Keys.Settings.Common.Page.Undo.Localize();
            }
        }

        public string TooltipRestore
        {
            get
            {
                return FENTATIA.Localization.Keys.Settings.Common.Page.SetDefaults.Localize();
            }
        }

        /// <summary>
        /// Each read asks WpfImageCache to render the SVG at 20x20; any reuse of the result is up
        /// to that cache.
        /// </summary>
        public ImageSource ImageCopyPrjToTmp
        {
            get
            {
                return WpfImageCache.SvgToImage("Command/ArrowLeft.svg", 20, 20);
            }
        }

        public ImageSource ImageCopyTmpToPrj
        {
            get
            {
                return WpfImageCache.SvgToImage("Command/ArrowRight.svg", 20, 20);
            }
        }

        public ImageSource ImageUndo
        {
            get
            {
                return WpfImageCache.SvgToImage("Command/RestoreValues.svg", 20, 20);
            }
        }

        public ImageSource ImageRestore
        {
            get
            {
                return WpfImageCache.SvgToImage("Command/RestoreDefault.svg", 20, 20);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Shortcut to the WorkSpace singleton used by Reload, ChangeCheck, Save and Undo.
        /// </summary>
        private static WorkSpace WorkSpace => WorkSpace.Instance;
        


        #endregion

    }

    /// <summary>
    /// Command class to simplify the buttons command logic.
    /// </summary>
    public class PanelCommand : ICommand
    {
        /// <summary>
        /// The panel whose PanelCmdExecute receives every execution of this command.
        /// </summary>
        private readonly PanelBaseViewModel _vm;

        public PanelCommand(PanelBaseViewModel vm)
        {
            _vm = vm;
        }

        /// <summary>
        /// Never raised here, because CanExecute returns a constant.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        //Command always shows its Execute button, because all the control logic is done on the 
        //specific functions.
        public bool CanExecute(object parameter)
        {
            return true;    
        }

        public void Execute(object parameter)
        {
            // The parameter must be a string or null, or the cast throws InvalidCastException. A
            // null parameter casts to null and is then ignored by PanelCmdExecute.
            _vm.PanelCmdExecute((string)parameter);
        }
    }
}
