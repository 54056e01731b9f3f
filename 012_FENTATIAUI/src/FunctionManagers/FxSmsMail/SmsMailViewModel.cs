/*
 * Drives the SMS/mail function manager around one FnSmsMail model. The model is either converted
 * from an existing function or newly created. The constructor builds sub-view-models (general
 * editor, mail and SMS receiver selectors, command editor, trigger and message link pages) that
 * each read their section of the model, then binds them to four pages. OnSaveViewModel writes the
 * note, the icon and every sub-view-model back into the same model. OnUpdateOptions ties the
 * model's dynamic settings and the command area's visibility to whether SMS reception is enabled,
 * and OnDisposePages unbinds the three linked editors.
 */
#region using

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.UI.FunctionManagers.Components.MailReceiver;
using FENTATIA.UI.FunctionManagers.Components.SmsReceiver;
using FENTATIA.UI.FunctionManagers.FxSmsMail.CmdEditor;
using FENTATIA.UI.FunctionManagers.FxSmsMail.Editor;
using FENTATIA.UI.FunctionManagers.FxSmsMail.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.MainView;

#endregion



namespace FENTATIA.UI.FunctionManagers.FxSmsMail
{
    public class SmsMailViewModel : FunctionManagerBaseViewModel
    {
        #region variables

        private EditorViewModel editor;
        private MailReceiverSelectorViewModel mailReceiver;
        private SmsReceiverSelectorViewModel smsReceiver;

        private FunctionManagerPageViewModel pageOptions;
        private FunctionManagerPageViewModel pageCmds;
        private FunctionManagerPageViewModel pageTriggers;
        private FunctionManagerPageViewModel pageMessage;
        private CmdEditorViewModel cmdEditor;
        private LinkPageViewModel linkPageTriggers;
        private Pages.LinkMessage.LinkPageViewModel linkPageMessage;

        private Visibility cmdVisibility = Visibility.Collapsed;

        #endregion


        #region constructor


        /// <summary>
        /// A null iFun means a new function, so a fresh FnSmsMail is created and NewCreated is set.
        /// Otherwise the given function is converted through FunHelper.
        /// </summary>
        public SmsMailViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
            {
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnSmsMail>(iFun);
            }
            else
            {
                FxModel = new FnSmsMail();
                NewCreated = true;
            }

            // FxBaseModel points to the same instance, so base-class logic and this class work on
            // one model.
            FxBaseModel = FxModel;


            MailReceiver = new MailReceiverSelectorViewModel(this);
            SmsReceiver =new  SmsReceiverSelectorViewModel(this);
            UserNote = FxModel.UserNote.Content.Value;

            Editor = new EditorViewModel(FxModel);

            // Each selector loads from the model section that OnSaveViewModel later saves back
            // into.
            MailReceiver.Load(FxModel.MailReceiver);
            SmsReceiver.Load(FxModel.SmsReceiver);




            CmdEditor = new CmdEditorViewModel(FxModel.LocalCmds, this);

            LinkPageTriggers = new LinkPageViewModel(FxModel.LocalTriggers, LocalGroupHelper.GetFilterTriggers(), this, true);
            LinkPageMessage = new Pages.LinkMessage.LinkPageViewModel(FxModel.LocalMessage, LocalGroupHelper.GetFilterMessage(), this, true);

            // These three editors are the same ones OnDisposePages unbinds later.
            AddToPageLinks(CmdEditor);
            AddToPageLinks(LinkPageTriggers);
            AddToPageLinks(LinkPageMessage);



            // The options page is linked to CmdEditor, while the commands page gets no linked
            // editor. The trigger and message pages get their link pages.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, CmdEditor, this);
            PageCmds = new FunctionManagerPageViewModel(new CommandUc(), GroupSmsCmd, this);
            PageTriggers = new FunctionManagerPageViewModel(new TriggerUc(), GroupSmsTrigger, LinkPageTriggers, this);
            PageMessage = new FunctionManagerPageViewModel(new MessageUc(), GroupSmsMessage, LinkPageMessage, this);


            // Options is the page selected first.
            PageOptions.IsSelected = true;

            // PostLoad runs last, after every sub-view-model and page exists.
            PostLoad();
        }





        #endregion


        #region Load/Unload

        /// <summary>
        /// Three fixed icon keys are offered, and the one equal to the stored key is selected. If
        /// none matches, FirstOrDefault returns a default pair whose Key is null, which
        /// OnSaveViewModel would then store.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("SmsMail0", CustomIconHelper.GetIcon("SmsMail0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SmsMail1", CustomIconHelper.GetIcon("SmsMail1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("SmsMail2", CustomIconHelper.GetIcon("SmsMail2")));

            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }






        /// <summary>
        /// No signals are kept: the list is cleared on load and nothing is written on save.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
        }


        protected override void OnSaveFunctionSignals()
        {

        }






        #endregion




        #region Save


        /// <summary>
        /// Note and icon are copied into the model first, then each sub-view-model writes its own
        /// section. The null-conditional calls skip any sub-view-model that is null. The three
        /// linked editors all receive false.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;

            MailReceiver?.Save(FxModel.MailReceiver);
            SmsReceiver?.Save(FxModel.SmsReceiver);

            Editor?.Save();
            CmdEditor?.Save(false);
            LinkPageTriggers?.Save(false);
            LinkPageMessage?.Save(false);
        }








        #endregion

        #region Event handlers



        /// <summary>
        /// The model's dynamic settings are updated from SmsReceiver.Enable before Editor is
        /// refreshed. The command area is Visible only while SMS reception is enabled and Collapsed
        /// otherwise.
        /// </summary>
        protected override void OnUpdateOptions()
        {

            FxModel.StoreDynamicSettings(SmsReceiver.Enable);
            Editor?.Refresh();
            CmdVisibility = SmsReceiver.Enable ? Visibility.Visible : Visibility.Collapsed;
        }



        #endregion



        #region Properties


        /// <summary>
        /// Each property setter in this region ignores an equal value and otherwise stores it and
        /// raises PropertyChanged with the property's name, so bindings update only on a real
        /// change.
        /// </summary>
        public EditorViewModel Editor
        {
            get { return editor; }
            set
            {
                if (Equals(editor, value)) return;
                editor = value;
                OnPropertyChanged("Editor");
            }
        }

      

        public MailReceiverSelectorViewModel MailReceiver
        {
            get { return mailReceiver; }
            set
            {
                if (Equals(mailReceiver, value)) return;
                mailReceiver = value;
                OnPropertyChanged("MailReceiver");
            }
        }

        public SmsReceiverSelectorViewModel SmsReceiver
        {
            get { return smsReceiver; }
            set
            {
                if (Equals(smsReceiver, value)) return;
                smsReceiver = value;
                OnPropertyChanged("SmsReceiver");
            }
        }



        public FunctionManagerPageViewModel PageOptions
        {
            get { return pageOptions; }
            set
            {
                if (Equals(pageOptions, value)) return;
                pageOptions = value;
                OnPropertyChanged("PageOptions");
            }
        }

        public FunctionManagerPageViewModel PageCmds
        {
            get { return pageCmds; }
            set
            {
                if (Equals(pageCmds, value)) return;
                pageCmds = value;
                OnPropertyChanged("PageCmds");
            }
        }

        public FunctionManagerPageViewModel PageTriggers
        {
            get { return pageTriggers; }
            set
            {
                if (Equals(pageTriggers, value)) return;
                pageTriggers = value;
                OnPropertyChanged("PageTriggers");
            }
        }

        public FunctionManagerPageViewModel PageMessage
        {
            get { return pageMessage; }
            set
            {
                if (Equals(pageMessage, value)) return;
                pageMessage = value;
                OnPropertyChanged("PageMessage");
            }
        }

        public CmdEditorViewModel CmdEditor
        {
            get { return cmdEditor; }
            set
            {
                if (Equals(cmdEditor, value)) return;
                cmdEditor = value;
                OnPropertyChanged("CmdEditor");
            }
        }


        public LinkPageViewModel LinkPageTriggers
        {
            get { return linkPageTriggers; }
            set
            {
                if (Equals(linkPageTriggers, value)) return;
                linkPageTriggers = value;
                OnPropertyChanged("LinkPageTriggers");
            }
        }

        public Pages.LinkMessage.LinkPageViewModel LinkPageMessage
        {
            get { return linkPageMessage; }
            set
            {
                if (Equals(linkPageMessage, value)) return;
                linkPageMessage = value;
                OnPropertyChanged("LinkPageMessage");
            }
        }



        /// <summary>
        /// Starts Collapsed and is changed only by OnUpdateOptions.
        /// </summary>
        public Visibility CmdVisibility
        {
            get { return cmdVisibility; }
            set
            {
                if (cmdVisibility == value) return;
                cmdVisibility = value;
                OnPropertyChanged("CmdVisibility");
            }
        }

        /// <summary>
        /// Get-only and set once in the constructor, and it is the same object as FxBaseModel.
        /// </summary>
        public FnSmsMail FxModel { get; }



        #endregion

        /// <summary>
        /// Unbinds the three editors registered through AddToPageLinks, and the null checks skip
        /// any that are absent.
        /// </summary>
        protected override void OnDisposePages()
        {
            CmdEditor?.Unbind();
            LinkPageTriggers?.Unbind();
            LinkPageMessage?.Unbind();
        }
    }
}
