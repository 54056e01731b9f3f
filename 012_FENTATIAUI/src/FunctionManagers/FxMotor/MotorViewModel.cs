/*
 * Provides the editing state for one motor function: it wraps an FnMotor model, taken from an
 * existing function or newly created, and exposes editor view models, link pages and pages for
 * each signal group. The model's integer config mask is decoded into boolean options and an output
 * type number when the object is built. After that, any change to those options reruns
 * UpdateVisibility. UpdateVisibility applies the exclusions between options, rebuilds the mask,
 * stores it in the model and refreshes the editors that depend on it. Saving copies the edited
 * values back into the model and then asks every editor, the calendar and each link page to save,
 * telling each link page whether its feature is switched off.
 */
using DevExpress.Mvvm;
using DevExpress.Xpf.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAnalogInput;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorAutomationAnalog;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorBasic;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorLight;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorMotor;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorRain;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorTemperature;
using FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorWind;
using FENTATIA.UI.FunctionManagers.FxMotor.Pages;
using FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkMotorModule;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;
using ConfigFlagsBit = FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.MotorEnum.ConfigFlagsBit;
using LinkPageEmergencyViewModel = FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkEmergency.LinkPageViewModel;
using LinkPageOutputViewModel = FENTATIA.UI.FunctionManagers.FxMotor.Pages.LinkOutputs.LinkPageViewModel;

namespace FENTATIA.UI.FunctionManagers.FxMotor
{
    /// <summary>
    /// Overrides the base's protected hooks for saving the view model, disposing pages, loading
    /// icons and loading or saving function signals, and adds the motor-specific option logic on
    /// top.
    /// </summary>
    public class MotorViewModel : FunctionManagerBaseViewModel
    {
        /// <summary>
        /// Backing fields for the page properties. The constructor fills them through the property
        /// setters, so bindings get a change notification.
        /// </summary>
        private FunctionManagerPageViewModel _pageOptions;
        private FunctionManagerPageViewModel _pageCommandSignals;
        private FunctionManagerPageViewModel _pageOutputSignals;
        private FunctionManagerPageViewModel _pageMotorSignal;
        private FunctionManagerPageViewModel _pageMotorModule;
        private FunctionManagerPageViewModel _pageFeedbackSignals;
        private FunctionManagerPageViewModel _pageLocalCalendar;
        private FunctionManagerPageViewModel _pageWindSignals;
        private FunctionManagerPageViewModel _pageLightSignals;
        private FunctionManagerPageViewModel _pageAutomationAnalog;
        private FunctionManagerPageViewModel _pageTemperatureSignals;
        private FunctionManagerPageViewModel _pageRainSignals;
        private FunctionManagerPageViewModel _pageEmergencySignal;
        private FunctionManagerPageViewModel _pageAnalogInputSignals;
        private FunctionManagerPageViewModel _pageAutomationCalendar;
        private FunctionManagerPageViewModel _pageAutomationDigital;
        /// <summary>
        /// Backing fields for the link pages. The emergency and output fields use aliased types
        /// from their own namespaces, and the motor module field uses its own type.
        /// </summary>
        private LinkPageViewModel _linkPageAnalogInput;
        private LinkPageViewModel _linkPageCommands;
        private LinkPageEmergencyViewModel _linkPageEmergency;
        private LinkPageViewModel _linkPageFeedbacks;
        private LinkPageViewModel _linkPageLight;
        private LinkPageViewModel _linkPageAutomationAnalog;
        /// <summary>
        /// Calendar editor for the model's local clock data. The constructor creates it after the
        /// link pages, so it is still null while LoadConfigFlags runs.
        /// </summary>
        private LocalCalendarViewModel _calendarContent;
        private LinkPageMotorModuleViewModel _linkPageMotorModule;
        private LinkPageViewModel _linkPageMotorSignal;
        private LinkPageOutputViewModel _linkPageOutputs;
        private LinkPageViewModel _linkPageRain;
        private LinkPageViewModel _linkPageTemperature;
        private LinkPageViewModel _linkPageWind;

        /// <summary>
        /// Typed view of the edited function, fixed once in the constructor and also handed to the
        /// base as FxBaseModel so both work on the same instance.
        /// </summary>
        public FnMotor FxModel { get; }

        /// <summary>
        /// A null iFun means a brand-new motor function is being created. Otherwise the given
        /// function is edited in place through its typed form.
        /// </summary>
        public MotorViewModel(MainViewViewModel mvvm, IFunction iFun) : base(mvvm)
        {
            if (iFun != null)
            {
                // Converts the generic function into the predefined FnMotor type so the
                // motor-specific groups and signals below can be reached.
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnMotor>(iFun);
            }
            else
            {
                // Builds an empty model and raises NewCreated so the base can tell a new function
                // from an edited one.
                FxModel = new FnMotor(null, null);
                NewCreated = true;
            }
            // The base class works through FxBaseModel, so it must point at the same object that
            // the motor code edits.
            FxBaseModel = FxModel;
            // The keys of this dictionary are the integers that the view writes into OutputType.
            // LoadConfigFlags and OnSaveViewModel use the same numbers 0, 1 and 2.
            OutputTypeList = MotorEnum.GetOutputTypeList();
            // Text fields are copied into view-model properties. Edits stay here until
            // OnSaveViewModel writes them back, so cancelling leaves the model text untouched.
            UserNote = FxModel.UserNote.Content.Value;
            Title0 = FxModel.Title0.Content.Value;
            Title100 = FxModel.Title100.Content.Value;

            // All editors share the same model and the same extra arguments. They are built before
            // LoadConfigFlags so that its final UpdateVisibility call can refresh them if the mask
            // changes.
            Editor = new EditorViewModel(FxModel, null, 0, true);
            EditorMotor = new EditorMotorViewModel(FxModel, null, 0, true);
            EditorWind = new EditorWindViewModel(FxModel, null, 0, true);
            EditorLight = new EditorLightViewModel(FxModel, null, 0, true);
            EditorTemperature = new EditorTemperatureViewModel(FxModel, null, 0, true);
            EditorAutomationAnalog = new EditorAutomationAnalogViewModel(FxModel, null, 0, true);
            EditorRain = new EditorRainViewModel(FxModel, null, 0, true);
            EditorAnalogInput = new EditorAnalogInputViewModel(FxModel, null, 0, true);

            // Must run after the editors exist and before the link pages and calendar exist. Its
            // final UpdateVisibility pass refreshes the editors, while the null-conditional calls
            // skip LinkPageCommands and CalendarContent, which are still null.
            LoadConfigFlags();

            // Each link page wraps one local group of the model with a signal filter from
            // LocalGroupHelper. Rain uses the digital-signal filter, the automation-analog and
            // analog-input pages share the analog-input filter, and only the motor signal page
            // passes false as its first flag.
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false), this, true, true);
            LinkPageOutputs = new LinkPageOutputViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageMotorModule = new LinkPageMotorModuleViewModel(FxModel.LocalMotorModule, this);
            LinkPageMotorSignal = new LinkPageViewModel(FxModel.LocalMotorSignal, LocalGroupHelper.GetFilterMotorSignals(), this, false, true);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this, true, true);
            LinkPageWind = new LinkPageViewModel(FxModel.LocalWind, LocalGroupHelper.GetFilterWindSignals(), this, true, true);
            LinkPageLight = new LinkPageViewModel(FxModel.LocalDayLight, LocalGroupHelper.GetFilterDayLightSignals(), this, true, true);
            LinkPageTemperature = new LinkPageViewModel(FxModel.LocalTemperature, LocalGroupHelper.GetFilterTemperatureSignals(), this, true, true);
            LinkPageRain = new LinkPageViewModel(FxModel.LocalRain, LocalGroupHelper.GetFilterDigitalSignals(), this, true, true);
            LinkPageAutomationAnalog = new LinkPageViewModel(FxModel.LocalAnalog, LocalGroupHelper.GetFilterAnalogInput(), this, true, true);
            // The calendar page is built with a null link page and is never passed to
            // AddToPageLinks. Its content is the CalendarContent object created a few lines below.
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, null, this);
            LinkPageEmergency = new LinkPageEmergencyViewModel(FxModel.LocalEmergency, LocalGroupHelper.GetFilterEmergencySignals(), this);
            LinkPageAnalogInput = new LinkPageViewModel(FxModel.LocalAnalogInput, LocalGroupHelper.GetFilterAnalogInput(), this, true, true);
            // Gives the calendar editor the model's local clock group together with the model
            // itself. OnSaveViewModel saves it, UpdateVisibility reloads it and OnDisposePages
            // unbinds it.
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            // Registers the twelve link pages with the base in this order. The calendar content is
            // not registered here.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageMotorModule);
            AddToPageLinks(LinkPageMotorSignal);
            AddToPageLinks(LinkPageFeedbacks);
            AddToPageLinks(LinkPageWind);
            AddToPageLinks(LinkPageLight);
            AddToPageLinks(LinkPageTemperature);
            AddToPageLinks(LinkPageRain);
            AddToPageLinks(LinkPageAutomationAnalog);
            AddToPageLinks(LinkPageEmergency);
            AddToPageLinks(LinkPageAnalogInput);

            // Pages are created after the link pages because each page takes its link page as an
            // argument. The options page uses the overload without a link page.
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputSignals = new FunctionManagerPageViewModel(new OutputUc(), GroupOutput, LinkPageOutputs, this);
            PageMotorSignal = new FunctionManagerPageViewModel(new MotorSignalUc(), GroupMotorSignal, LinkPageMotorSignal, this);
            PageMotorModule = new FunctionManagerPageViewModel(new MotorModuleUc(), GroupMotorModule, LinkPageMotorModule, this);
            PageFeedbackSignals = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageWindSignals = new FunctionManagerPageViewModel(new WindUc(), GroupWind, LinkPageWind, this);
            PageLightSignals = new FunctionManagerPageViewModel(new LightUc(), GroupDayLight, LinkPageLight, this);
            PageTemperatureSignals = new FunctionManagerPageViewModel(new TemperatureUc(), GroupTemperature, LinkPageTemperature, this);
            PageRainSignals = new FunctionManagerPageViewModel(new RainUc(), GroupRain, LinkPageRain, this);
            PageAutomationAnalog = new FunctionManagerPageViewModel(new AutomationAnalogUc(), GroupAutomationAnalog, LinkPageAutomationAnalog, this);
            PageEmergencySignal = new FunctionManagerPageViewModel(new EmergencyUc(), GroupEmergency, LinkPageEmergency, this);
            PageAnalogInputSignals = new FunctionManagerPageViewModel(new AnalogUc(), GroupInput, LinkPageAnalogInput, this);

            // The options page is selected first. PostLoad runs last, so the base sees fully built
            // pages, editors and link pages.
            PageOptions.IsSelected = true;
            PostLoad();
        }

        /// <summary>
        /// Writes the edited state back into the model. Plain fields go first, then editor and
        /// calendar saves, then link page saves whose argument depends on the current options.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            // If no icon key matched when icons were loaded, IconSelected is the default pair. Its
            // Key is null, and that null is written here.
            FxModel.Icon.Content.Value = IconSelected.Key;
            // _configFlags holds the mask last computed by UpdateVisibility, or the loaded value
            // if no option ever changed it.
            FxModel.ConfigFlags.Content.Value = _configFlags;
            FxModel.Title0.Content.Value = Title0;
            FxModel.Title100.Content.Value = Title100;

            // Null-conditional calls keep saving from failing if an editor property was cleared.
            Editor?.Save();
            EditorMotor?.Save();
            EditorWind?.Save();
            EditorLight?.Save();
            EditorTemperature?.Save();
            EditorAutomationAnalog?.Save();
            EditorRain?.Save();
            EditorAnalogInput?.Save();
            CalendarContent?.Save();

            // Commands and feedbacks always pass false. The three output pages pass true unless
            // OutputType equals their number: 1 for outputs, 0 for motor signal, 2 for motor
            // module. Each option page passes the negation of its option. For example, OutputType
            // 2 gives outputs true, motor signal true and motor module false.
            LinkPageCommands?.Save(false);
            LinkPageOutputs?.Save(OutputType != 1);
            LinkPageMotorSignal?.Save(OutputType != 0);
            LinkPageMotorModule?.Save(OutputType != 2);
            LinkPageFeedbacks?.Save(false);
            LinkPageWind?.Save(!ControlWind);
            LinkPageLight?.Save(!ControLight);
            LinkPageAutomationAnalog?.Save(!AutomationAnalog);
            LinkPageTemperature?.Save(!ControlTemperature);
            LinkPageRain?.Save(!ControlRain);
            LinkPageEmergency?.Save(!EmergencySignals);
            LinkPageAnalogInput?.Save(!LinkToAnalogInput);
        }

        /// <summary>
        /// Options page, selected at construction. The Equals guard stops a second assignment of
        /// the same instance from raising PropertyChanged.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get => _pageOptions;
            set
            {
                if (Equals(_pageOptions, value))
                {
                    return;
                }

                _pageOptions = value;
                OnPropertyChanged(nameof(PageOptions));
            }
        }

        /// <summary>
        /// Page for the command signal group, backed by LinkPageCommands.
        /// </summary>
        public FunctionManagerPageViewModel PageCommandSignals
        {
            get => _pageCommandSignals;
            set
            {
                if (Equals(_pageCommandSignals, value))
                {
                    return;
                }
                _pageCommandSignals = value;
                OnPropertyChanged(nameof(PageCommandSignals));
            }
        }

        /// <summary>
        /// Page for the output group, backed by LinkPageOutputs. Whether that group is kept on save
        /// depends on OutputType being 1.
        /// </summary>
        public FunctionManagerPageViewModel PageOutputSignals
        {
            get => _pageOutputSignals;
            set
            {
                if (Equals(_pageOutputSignals, value))
                {
                    return;
                }
                _pageOutputSignals = value;
                OnPropertyChanged(nameof(PageOutputSignals));
            }
        }

        /// <summary>
        /// Page for the motor signal group. Its link page is saved with true unless OutputType is
        /// 0.
        /// </summary>
        public FunctionManagerPageViewModel PageMotorSignal
        {
            get => _pageMotorSignal;
            set
            {
                if (Equals(_pageMotorSignal, value))
                {
                    return;
                }
                _pageMotorSignal = value;
                OnPropertyChanged(nameof(PageMotorSignal));
            }
        }

        /// <summary>
        /// Page for the motor module group. Its link page is saved with true unless OutputType is
        /// 2.
        /// </summary>
        public FunctionManagerPageViewModel PageMotorModule
        {
            get => _pageMotorModule;
            set
            {
                if (Equals(_pageMotorModule, value))
                {
                    return;
                }
                _pageMotorModule = value;
                OnPropertyChanged(nameof(PageMotorModule));
            }
        }

        /// <summary>
        /// Page for feedback signals. Its link page is always saved with false, whatever the
        /// options are.
        /// </summary>
        public FunctionManagerPageViewModel PageFeedbackSignals
        {
            get => _pageFeedbackSignals;
            set
            {
                if (Equals(_pageFeedbackSignals, value))
                {
                    return;
                }
                _pageFeedbackSignals = value;
                OnPropertyChanged(nameof(PageFeedbackSignals));
            }
        }

        /// <summary>
        /// Calendar page, built with a null link page. Calendar edits live in CalendarContent.
        /// </summary>
        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get => _pageLocalCalendar;
            set
            {
                if (Equals(_pageLocalCalendar, value))
                {
                    return;
                }
                _pageLocalCalendar = value;
                OnPropertyChanged(nameof(PageLocalCalendar));
            }
        }

        /// <summary>
        /// Page for wind signals. The matching link page is saved according to ControlWind.
        /// </summary>
        public FunctionManagerPageViewModel PageWindSignals
        {
            get => _pageWindSignals;
            set
            {
                if (Equals(_pageWindSignals, value))
                {
                    return;
                }
                _pageWindSignals = value;
                OnPropertyChanged(nameof(PageWindSignals));
            }
        }

        /// <summary>
        /// Page for daylight signals. The matching link page is saved according to ControLight.
        /// </summary>
        public FunctionManagerPageViewModel PageLightSignals
        {
            get => _pageLightSignals;
            set
            {
                if (Equals(_pageLightSignals, value))
                {
                    return;
                }
                _pageLightSignals = value;
                OnPropertyChanged(nameof(PageLightSignals));
            }
        }

        /// <summary>
        /// Page for analog automation. The matching link page is saved according to
        /// AutomationAnalog.
        /// </summary>
        public FunctionManagerPageViewModel PageAutomationAnalog
        {
            get => _pageAutomationAnalog;
            set
            {
                if (Equals(_pageAutomationAnalog, value))
                {
                    return;
                }
                _pageAutomationAnalog = value;
                OnPropertyChanged(nameof(PageAutomationAnalog));
            }
        }

        /// <summary>
        /// Page for temperature signals. The matching link page is saved according to
        /// ControlTemperature.
        /// </summary>
        public FunctionManagerPageViewModel PageTemperatureSignals
        {
            get => _pageTemperatureSignals;
            set
            {
                if (Equals(_pageTemperatureSignals, value))
                {
                    return;
                }
                _pageTemperatureSignals = value;
                OnPropertyChanged(nameof(PageTemperatureSignals));
            }
        }

        /// <summary>
        /// Page for rain signals. Its link page is filtered with the digital-signal filter rather
        /// than a rain-specific one.
        /// </summary>
        public FunctionManagerPageViewModel PageRainSignals
        {
            get => _pageRainSignals;
            set
            {
                if (Equals(_pageRainSignals, value))
                {
                    return;
                }
                _pageRainSignals = value;
                OnPropertyChanged(nameof(PageRainSignals));
            }
        }

        /// <summary>
        /// Page for emergency signals, backed by the aliased emergency link page type.
        /// </summary>
        public FunctionManagerPageViewModel PageEmergencySignal
        {
            get => _pageEmergencySignal;
            set
            {
                if (Equals(_pageEmergencySignal, value))
                {
                    return;
                }
                _pageEmergencySignal = value;
                OnPropertyChanged(nameof(PageEmergencySignal));
            }
        }

        /// <summary>
        /// Page for the analog input group. Its link page is saved according to LinkToAnalogInput.
        /// </summary>
        public FunctionManagerPageViewModel PageAnalogInputSignals
        {
            get => _pageAnalogInputSignals;
            set
            {
                if (Equals(_pageAnalogInputSignals, value))
                {
                    return;
                }
                _pageAnalogInputSignals = value;
                OnPropertyChanged(nameof(PageAnalogInputSignals));
            }
        }

        public FunctionManagerPageViewModel PageAutomationCalendar
        {
            get => _pageAutomationCalendar;
            set
            {
                if (Equals(_pageAutomationCalendar, value))
                {
                    return;
                }
                _pageAutomationCalendar = value;
                OnPropertyChanged(nameof(PageAutomationCalendar));
            }
        }

        public FunctionManagerPageViewModel PageAutomationDigital
        {
            get => _pageAutomationDigital;
            set
            {
                if (Equals(_pageAutomationDigital, value))
                {
                    return;
                }
                _pageAutomationDigital = value;
                OnPropertyChanged(nameof(PageAutomationDigital));
            }
        }

        /// <summary>
        /// Shares the analog-input filter with LinkPageAutomationAnalog but wraps the model's
        /// LocalAnalogInput group.
        /// </summary>
        public LinkPageViewModel LinkPageAnalogInput
        {
            get => _linkPageAnalogInput;
            set
            {
                if (Equals(_linkPageAnalogInput, value))
                {
                    return;
                }
                _linkPageAnalogInput = value;
                OnPropertyChanged(nameof(LinkPageAnalogInput));
            }
        }

        /// <summary>
        /// Besides saving with false, this is the only link page refreshed by UpdateVisibility when
        /// the mask changes.
        /// </summary>
        public LinkPageViewModel LinkPageCommands
        {
            get => _linkPageCommands;
            set
            {
                if (Equals(_linkPageCommands, value))
                {
                    return;
                }
                _linkPageCommands = value;
                OnPropertyChanged(nameof(LinkPageCommands));
            }
        }

        /// <summary>
        /// Emergency link page of its own aliased type. It is saved with true when EmergencySignals
        /// is off.
        /// </summary>
        public LinkPageEmergencyViewModel LinkPageEmergency
        {
            get => _linkPageEmergency;
            set
            {
                if (Equals(_linkPageEmergency, value))
                {
                    return;
                }
                _linkPageEmergency = value;
                OnPropertyChanged(nameof(LinkPageEmergency));
            }
        }

        /// <summary>
        /// Feedback link page. It is saved with false in every case.
        /// </summary>
        public LinkPageViewModel LinkPageFeedbacks
        {
            get => _linkPageFeedbacks;
            set
            {
                if (Equals(_linkPageFeedbacks, value))
                {
                    return;
                }
                _linkPageFeedbacks = value;
                OnPropertyChanged(nameof(LinkPageFeedbacks));
            }
        }

        /// <summary>
        /// Daylight link page. It is saved with true when ControLight is off.
        /// </summary>
        public LinkPageViewModel LinkPageLight
        {
            get => _linkPageLight;
            set
            {
                if (Equals(_linkPageLight, value))
                {
                    return;
                }
                _linkPageLight = value;
                OnPropertyChanged(nameof(LinkPageLight));
            }
        }

        /// <summary>
        /// Automation-analog link page. It is saved with true when AutomationAnalog is off.
        /// </summary>
        public LinkPageViewModel LinkPageAutomationAnalog
        {
            get => _linkPageAutomationAnalog;
            set
            {
                if (Equals(_linkPageAutomationAnalog, value))
                {
                    return;
                }
                _linkPageAutomationAnalog = value;
                OnPropertyChanged(nameof(LinkPageAutomationAnalog));
            }
        }

        /// <summary>
        /// Calendar content, which is saved on save, reloaded whenever UpdateVisibility stores a
        /// new mask, and unbound when pages are disposed.
        /// </summary>
        public LocalCalendarViewModel CalendarContent
        {
            get => _calendarContent;
            set
            {
                if (Equals(_calendarContent, value))
                {
                    return;
                }
                _calendarContent = value;
                OnPropertyChanged(nameof(CalendarContent));
            }
        }

        /// <summary>
        /// Motor module link page. It is saved with true unless OutputType is 2.
        /// </summary>
        public LinkPageMotorModuleViewModel LinkPageMotorModule
        {
            get => _linkPageMotorModule;
            set
            {
                if (Equals(_linkPageMotorModule, value))
                {
                    return;
                }
                _linkPageMotorModule = value;
                OnPropertyChanged(nameof(LinkPageMotorModule));
            }
        }

        /// <summary>
        /// Motor signal link page. It is saved with true unless OutputType is 0.
        /// </summary>
        public LinkPageViewModel LinkPageMotorSignal
        {
            get => _linkPageMotorSignal;
            set
            {
                if (Equals(_linkPageMotorSignal, value))
                {
                    return;
                }
                _linkPageMotorSignal = value;
                OnPropertyChanged(nameof(LinkPageMotorSignal));
            }
        }

        /// <summary>
        /// Output link page. It is saved with true unless OutputType is 1.
        /// </summary>
        public LinkPageOutputViewModel LinkPageOutputs
        {
            get => _linkPageOutputs;
            set
            {
                if (Equals(_linkPageOutputs, value))
                {
                    return;
                }
                _linkPageOutputs = value;
                OnPropertyChanged(nameof(LinkPageOutputs));
            }
        }

        /// <summary>
        /// Rain link page. It is saved with true when ControlRain is off.
        /// </summary>
        public LinkPageViewModel LinkPageRain
        {
            get => _linkPageRain;
            set
            {
                if (Equals(_linkPageRain, value))
                {
                    return;
                }
                _linkPageRain = value;
                OnPropertyChanged(nameof(LinkPageRain));
            }
        }

        /// <summary>
        /// Temperature link page. It is saved with true when ControlTemperature is off.
        /// </summary>
        public LinkPageViewModel LinkPageTemperature
        {
            get => _linkPageTemperature;
            set
            {
                if (Equals(_linkPageTemperature, value))
                {
                    return;
                }
                _linkPageTemperature = value;
                OnPropertyChanged(nameof(LinkPageTemperature));
            }
        }

        /// <summary>
        /// Wind link page. It is saved with true when ControlWind is off.
        /// </summary>
        public LinkPageViewModel LinkPageWind
        {
            get => _linkPageWind;
            set
            {
                if (Equals(_linkPageWind, value))
                {
                    return;
                }
                _linkPageWind = value;
                OnPropertyChanged(nameof(LinkPageWind));
            }
        }

        /// <summary>
        /// Unbinds the link pages and the calendar content listed below. Null-conditional calls
        /// skip any that are null.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageAnalogInput?.Unbind();
            LinkPageCommands?.Unbind();
            LinkPageEmergency?.Unbind();
            LinkPageLight?.Unbind();
            CalendarContent?.Unbind();
            LinkPageMotorModule?.Unbind();
            LinkPageMotorSignal?.Unbind();
            LinkPageOutputs?.Unbind();
            LinkPageRain?.Unbind();
            LinkPageTemperature?.Unbind();
            LinkPageWind?.Unbind();
        }

        /// <summary>
        /// Fills the icon list with eight motor icons keyed by name. The chosen key is what
        /// OnSaveViewModel writes to the model's Icon value.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor0", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor0")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor1", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor1")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor2", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor2")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor3", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor3")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor4", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor4")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor5", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor5")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor6", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor6")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Motor7", ResourceLoader.Images.CustomIconHelper.GetIcon("Motor7")));

            // Matches the stored icon key against the list. With no match, FirstOrDefault yields a
            // default pair whose Key is null.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// The list is cleared first so that calling this again does not duplicate rows. Each row
        /// is added together with its signal links.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigState));
            AddSignalLinks(FxModel.SigState);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMovement));
            AddSignalLinks(FxModel.SigMovement);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMovement0));
            AddSignalLinks(FxModel.SigMovement0);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMovement100));
            AddSignalLinks(FxModel.SigMovement100);
            // The custom signal row also gets the stored CustomOptions bits and the state-bit map
            // from MotorEnum. OnSaveFunctionSignals reads those bits back from this row.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.CustomOptions.Content.Value, MotorEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigPosition));
            AddSignalLinks(FxModel.SigPosition);
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigTilt));
            AddSignalLinks(FxModel.SigTilt);
            // Applies the filter only after all seven rows exist, so the tilt row can be hidden
            // when tilt control is off.
            UpdateSignalList();
        }
        /// <summary>
        /// Builds the list of signal ids to pass to the base filter. Six ids are always present and
        /// the tilt id only when ControlTilt is true, so the count is 6 or 7.
        /// </summary>
        private void UpdateSignalList()
        {
            IList<int> filterIds = new List<int>();
            filterIds.Add(FxModel.SigState.UId);
            filterIds.Add(FxModel.SigMovement.UId);
            filterIds.Add(FxModel.SigMovement0.UId);
            filterIds.Add(FxModel.SigMovement100.UId);
            filterIds.Add(FxModel.SigCustom1.UId);
            filterIds.Add(FxModel.SigPosition.UId);
            // Tilt is the only optional signal here. The ControlTilt setter calls this method
            // again so the filter follows the checkbox.
            if (ControlTilt)
            {
                filterIds.Add(FxModel.SigTilt.UId);
            }
            UpdateSignalListFilterCriteria(filterIds);
        }

        /// <summary>
        /// Copies the custom signal row's flags back into CustomOptions, matching the row by the
        /// custom signal's UId.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            RowBaseSignalViewModel rbCustom = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            // If the signals were never loaded, no row matches and CustomOptions keeps its
            // previous value.
            if (rbCustom != null)
            {
                FxModel.CustomOptions.Content.Value = rbCustom.GetFlags();
            }
        }
        
        #region [ Properties ]


        /// <summary>
        /// True only while LoadConfigFlags assigns properties. It makes UpdateVisibility return at
        /// once, so exclusions and storing wait for a single pass at the end.
        /// </summary>
        private bool _disableUpdate;
        private string _title0;
        private string _title100;
        /// <summary>
        /// Integer form of the ConfigFlagsBit mask. It is loaded from the model, replaced by
        /// UpdateVisibility and written back by OnSaveViewModel.
        /// </summary>
        private int _configFlags;
        /// <summary>
        /// Two groups of flags: the plain Visibility fields show a feature's details when it is on,
        /// and the EnableVisibility fields show or hide the switch for that feature.
        /// </summary>
        private Visibility _controlTiltVisibility;
        private Visibility _controlWindVisibility;
        private Visibility _controlLightVisibility;
        private Visibility _controlAnalogVisibility;
        private Visibility _controlTemperatureVisibility;
        private Visibility _controlRainVisibility;
        private Visibility _automationRtcVisibility;
        private Visibility _automationSignalsVisibility;
        private Visibility _emergencySignalsVisibility;
        private Visibility _linkToAnalogInputVisibility;
        private Visibility _digitalSignalVisibility;
        private Visibility _motorSignalVisibility;
        private Visibility _motorModuleVisibility;
        private Visibility _controlTiltEnableVisibility;
        private Visibility _controlWindEnableVisibility;
        private Visibility _controlLightEnableVisibility;
        private Visibility _controlAutomationAnalogEnableVisibility;
        private Visibility _controlTemperatureEnableVisibility;
        private Visibility _controlRainEnableVisibility;
        private Visibility _automationSignalsEnableVisibility;
        private Visibility _emergencySignalsEnableVisibility;
        private Visibility _linkToAnalogInputEnableVisibility;
        /// <summary>
        /// Backing fields for the editors, which are all created in the constructor with the same
        /// model.
        /// </summary>
        private EditorViewModel _editor;
        private EditorMotorViewModel _editorMotor;
        private EditorWindViewModel _editorWind;
        private EditorLightViewModel _editorLight;
        private EditorTemperatureViewModel _editorTemperature;
        private EditorRainViewModel _editorRain;
        private EditorAutomationAnalogViewModel _editorAutomationAnalog;
        private EditorAnalogInputViewModel _editorAnalogInput;
        /// <summary>
        /// Each of these booleans maps to one ConfigFlagsBit, except AutomationSignals. That one is
        /// neither read from nor written to the mask here and only drives
        /// AutomationSignalsVisibility.
        /// </summary>
        private bool _controlTilt;
        private bool _controlWind;
        private bool _controLight;
        private bool _controlTemperature;
        private bool _controlRain;
        private bool _automationSignals;
        private bool _automationAnalog;
        private bool _emergencySignals;
        private bool _linkToAnalogInput;
        /// <summary>
        /// Output type number: 0, 1 or 2, as LoadConfigFlags assigns them. UpdateVisibility casts
        /// it to MotorEnum.OutputTypeEnum.
        /// </summary>
        private int _outputType;
        private IDictionary<int, string> _outputTypeList;
        /// <summary>
        /// Ordinal comparison, so a change only in letter case still counts as a change and raises
        /// PropertyChanged.
        /// </summary>
        public string Title0
        {
            get => _title0;
            set
            {
                if (string.Equals(_title0, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _title0 = value;
                OnPropertyChanged(nameof(Title0));
            }
        }
        /// <summary>
        /// Same ordinal rule as Title0. The value reaches the model only in OnSaveViewModel.
        /// </summary>
        public string Title100
        {
            get => _title100;
            set
            {
                if (string.Equals(_title100, value, System.StringComparison.Ordinal))
                {
                    return;
                }
                _title100 = value;
                OnPropertyChanged(nameof(Title100));
            }
        }
        /// <summary>
        /// Applies the rules between options, rebuilds the config mask from the current state and
        /// updates every visibility. Setting an option from inside here can call this method again
        /// through that option's setter.
        /// </summary>
        private void UpdateVisibility()
        {
            // Lets LoadConfigFlags assign all options without running the exclusions between them
            // mid-load.
            if (_disableUpdate)
            {
                return;
            }

            // The mask is rebuilt from NONE each time. Any bit of the stored mask that this method
            // never sets is not kept once a new mask is stored.
            var flags = ConfigFlagsBit.NONE;
            // Every switch is first made visible again so that hiding done earlier for motor
            // module or analog input is undone once that condition no longer holds.
            LinkToAnalogInputEnableVisibility = Visibility.Visible;
            ControlTiltEnableVisibility = Visibility.Visible;
            EmergencySignalsEnableVisibility = Visibility.Visible;
            ControlWindEnableVisibility = Visibility.Visible;
            ControlLightEnableVisibility = Visibility.Visible;
            ControlAutomationAnalogEnableVisibility = Visibility.Visible;
            ControlTemperatureEnableVisibility = Visibility.Visible;
            ControlRainEnableVisibility = Visibility.Visible;
            AutomationSignalsEnableVisibility = Visibility.Visible;

            // Picks the output branch. A value matching no case sets no output bit and leaves the
            // three output visibilities as they were.
            switch ((MotorEnum.OutputTypeEnum)OutputType)
            {
                // Shows only the motor signal page and sets the motor output bit. Since flags
                // started at NONE, exactly one of the three output bits ends up set.
                case MotorEnum.OutputTypeEnum.RELAY_COMBINED:
                    MotorSignalVisibility = Visibility.Visible;
                    DigitalSignalVisibility = Visibility.Collapsed;
                    MotorModuleVisibility = Visibility.Collapsed;
                    flags |= ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_MODULE;
                    break;

                // Shows only the digital signal page and sets the control-only output bit.
                case MotorEnum.OutputTypeEnum.RELAY_DIRECTION:
                    MotorSignalVisibility = Visibility.Collapsed;
                    DigitalSignalVisibility = Visibility.Visible;
                    MotorModuleVisibility = Visibility.Collapsed;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR;
                    flags |= ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_MODULE;
                    break;

                // Shows only the motor module page and sets its bit. It also forces eight options
                // off and hides their switches, while the emergency option and its switch stay
                // available.
                case MotorEnum.OutputTypeEnum.MOTOR_MODULE:
                    MotorSignalVisibility = Visibility.Collapsed;
                    DigitalSignalVisibility = Visibility.Collapsed;
                    MotorModuleVisibility = Visibility.Visible;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR;
                    flags &= ~ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY;
                    flags |= ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_MODULE;
                    // Each setter that actually changes a value calls UpdateVisibility again
                    // before this call finishes. Options only go from true to false here, so the
                    // nesting ends after at most one level per option that was on.
                    LinkToAnalogInput = false;
                    ControlTilt = false;
                    ControlWind = false;
                    ControLight = false;
                    AutomationAnalog = false;
                    ControlTemperature = false;
                    ControlRain = false;
                    AutomationSignals = false;
                    LinkToAnalogInputEnableVisibility = Visibility.Collapsed;
                    ControlTiltEnableVisibility = Visibility.Collapsed;
                    ControlWindEnableVisibility = Visibility.Collapsed;
                    ControlRainEnableVisibility = Visibility.Collapsed;
                    ControlLightEnableVisibility = Visibility.Collapsed;
                    ControlAutomationAnalogEnableVisibility = Visibility.Collapsed;
                    ControlTemperatureEnableVisibility = Visibility.Collapsed;
                    AutomationSignalsEnableVisibility = Visibility.Collapsed;
                    break;
            }

            // Analog input excludes every other option, including emergency. After a motor module
            // pass LinkToAnalogInput is already false, so this block is skipped.
            if (LinkToAnalogInput)
            {
                ControlTilt = false;
                EmergencySignals = false;
                ControlWind = false;
                ControLight = false;
                AutomationAnalog = false;
                ControlTemperature = false;
                ControlRain = false;
                AutomationSignals = false;
                ControlTiltEnableVisibility = Visibility.Collapsed;
                EmergencySignalsEnableVisibility = Visibility.Collapsed;
                ControlWindEnableVisibility = Visibility.Collapsed;
                ControlRainEnableVisibility = Visibility.Collapsed;
                ControlLightEnableVisibility = Visibility.Collapsed;
                ControlAutomationAnalogEnableVisibility = Visibility.Collapsed;
                ControlTemperatureEnableVisibility = Visibility.Collapsed;
                AutomationSignalsEnableVisibility = Visibility.Collapsed;
            }

            // Adds one bit per option that is still on. For example, OutputType RELAY_DIRECTION
            // with only ControlWind on gives OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY |
            // ENABLE_USER_CONTROL_WIND.
            flags |= (LinkToAnalogInput ? ConfigFlagsBit.INPUT_SIGNAL_IS_ANALOG : ConfigFlagsBit.NONE);
            flags |= (ControlTilt ? ConfigFlagsBit.ENABLE_USER_CONTROL_TILT : ConfigFlagsBit.NONE);
            flags |= (EmergencySignals ? ConfigFlagsBit.ENABLE_EMERGENCY_INPUTS : ConfigFlagsBit.NONE);
            flags |= (ControlWind ? ConfigFlagsBit.ENABLE_USER_CONTROL_WIND : ConfigFlagsBit.NONE);
            flags |= (ControLight ? ConfigFlagsBit.ENABLE_USER_CONTROL_LIGHT : ConfigFlagsBit.NONE);
            flags |= (AutomationAnalog ? ConfigFlagsBit.ENABLE_AUTOMATION_LIGHT_TEMP_RAIN : ConfigFlagsBit.NONE);
            flags |= (ControlTemperature ? ConfigFlagsBit.ENABLE_USER_CONTROL_TEMPERATURE : ConfigFlagsBit.NONE);
            flags |= (ControlRain ? ConfigFlagsBit.ENABLE_USER_CONTROL_RAIN : ConfigFlagsBit.NONE);

            // Detail visibilities are computed after the exclusions, so a feature that was just
            // forced off is also hidden.
            LinkToAnalogInputVisibility = LinkToAnalogInput ? Visibility.Visible : Visibility.Collapsed;
            ControlTiltVisibility = ControlTilt ? Visibility.Visible : Visibility.Collapsed;
            EmergencySignalsVisibility = EmergencySignals ? Visibility.Visible : Visibility.Collapsed;
            ControlWindVisibility = ControlWind ? Visibility.Visible : Visibility.Collapsed;
            ControlRainVisibility = ControlRain ? Visibility.Visible : Visibility.Collapsed;
            ControlLightVisibility = ControLight ? Visibility.Visible : Visibility.Collapsed;
            ControlAnalogVisibility = AutomationAnalog ? Visibility.Visible : Visibility.Collapsed;
            ControlTemperatureVisibility = ControlTemperature ? Visibility.Visible : Visibility.Collapsed;
            AutomationSignalsVisibility = AutomationSignals ? Visibility.Visible : Visibility.Collapsed;

            // Stores and refreshes only when the mask really changed. The model receives the new
            // settings right away through StoreDynamicSettings, before any save.
            if (_configFlags != (int)flags)
            {
                // View model changes
                _configFlags = (int)flags;
                FxModel.StoreDynamicSettings(_configFlags);

                // View refresh
                EditorMotor?.Refresh();
                EditorWind?.Refresh();
                EditorLight?.Refresh();
                EditorTemperature?.Refresh();
                EditorAutomationAnalog?.Refresh();
                EditorRain?.Refresh();
                EditorAnalogInput?.Refresh();
                // During construction this link page is still null, so only the editors are
                // refreshed in that pass.
                LinkPageCommands?.Refresh();
                // The calendar reloads rather than refreshes. It is skipped during construction
                // because it does not exist yet.
                CalendarContent?.Reload();
            }
        }

        /// <summary>
        /// Visible only while ControlTilt is true. The equality guard avoids raising
        /// PropertyChanged on every UpdateVisibility pass.
        /// </summary>
        public Visibility ControlTiltVisibility
        {
            get => _controlTiltVisibility;
            set
            {
                if (_controlTiltVisibility == value)
                {
                    return;
                }
                _controlTiltVisibility = value;
                OnPropertyChanged(nameof(ControlTiltVisibility));
            }
        }

        /// <summary>
        /// Follows ControlWind once the exclusions have run.
        /// </summary>
        public Visibility ControlWindVisibility
        {
            get => _controlWindVisibility;
            set
            {
                if (_controlWindVisibility == value)
                {
                    return;
                }
                _controlWindVisibility = value;
                OnPropertyChanged(nameof(ControlWindVisibility));
            }
        }
        /// <summary>
        /// Follows ControLight once the exclusions have run.
        /// </summary>
        public Visibility ControlLightVisibility
        {
            get => _controlLightVisibility;
            set
            {
                if (_controlLightVisibility == value)
                {
                    return;
                }
                _controlLightVisibility = value;
                OnPropertyChanged(nameof(ControlLightVisibility));
            }
        }

        /// <summary>
        /// Follows AutomationAnalog, not LinkToAnalogInput, despite its shorter name.
        /// </summary>
        public Visibility ControlAnalogVisibility
        {
            get => _controlAnalogVisibility;
            set
            {
                if (_controlAnalogVisibility == value)
                {
                    return;
                }
                _controlAnalogVisibility = value;
                OnPropertyChanged(nameof(ControlAnalogVisibility));
            }
        }
        
        /// <summary>
        /// Follows ControlTemperature once the exclusions have run.
        /// </summary>
        public Visibility ControlTemperatureVisibility
        {
            get => _controlTemperatureVisibility;
            set
            {
                if (_controlTemperatureVisibility == value)
                {
                    return;
                }
                _controlTemperatureVisibility = value;
                OnPropertyChanged(nameof(ControlTemperatureVisibility));
            }
        }

        /// <summary>
        /// Follows ControlRain once the exclusions have run.
        /// </summary>
        public Visibility ControlRainVisibility
        {
            get => _controlRainVisibility;
            set
            {
                if (_controlRainVisibility == value)
                {
                    return;
                }
                _controlRainVisibility = value;
                OnPropertyChanged(nameof(ControlRainVisibility));
            }
        }

        public Visibility AutomationRtcVisibility
        {
            get => _automationRtcVisibility;
            set
            {
                if (_automationRtcVisibility == value)
                {
                    return;
                }
                _automationRtcVisibility = value;
                OnPropertyChanged(nameof(AutomationRtcVisibility));
            }
        }

        /// <summary>
        /// Follows AutomationSignals. This is the only effect that option has in this class.
        /// </summary>
        public Visibility AutomationSignalsVisibility
        {
            get => _automationSignalsVisibility;
            set
            {
                if (_automationSignalsVisibility == value)
                {
                    return;
                }
                _automationSignalsVisibility = value;
                OnPropertyChanged(nameof(AutomationSignalsVisibility));
            }
        }

        /// <summary>
        /// Follows EmergencySignals, which only analog input can force off.
        /// </summary>
        public Visibility EmergencySignalsVisibility
        {
            get => _emergencySignalsVisibility;
            set
            {
                if (_emergencySignalsVisibility == value)
                {
                    return;
                }
                _emergencySignalsVisibility = value;
                OnPropertyChanged(nameof(EmergencySignalsVisibility));
            }
        }

        /// <summary>
        /// Follows LinkToAnalogInput, which only the motor module output can force off.
        /// </summary>
        public Visibility LinkToAnalogInputVisibility
        {
            get => _linkToAnalogInputVisibility;
            set
            {
                if (_linkToAnalogInputVisibility == value)
                {
                    return;
                }
                _linkToAnalogInputVisibility = value;
                OnPropertyChanged(nameof(LinkToAnalogInputVisibility));
            }
        }

        /// <summary>
        /// Visible only in the RELAY_DIRECTION branch.
        /// </summary>
        public Visibility DigitalSignalVisibility
        {
            get => _digitalSignalVisibility;
            set
            {
                if (_digitalSignalVisibility == value)
                {
                    return;
                }
                _digitalSignalVisibility = value;
                OnPropertyChanged(nameof(DigitalSignalVisibility));
            }
        }
        
        /// <summary>
        /// Visible only in the RELAY_COMBINED branch.
        /// </summary>
        public Visibility MotorSignalVisibility
        {
            get => _motorSignalVisibility;
            set
            {
                if (_motorSignalVisibility == value)
                {
                    return;
                }
                _motorSignalVisibility = value;
                OnPropertyChanged(nameof(MotorSignalVisibility));
            }
        }

        /// <summary>
        /// Visible only in the MOTOR_MODULE branch.
        /// </summary>
        public Visibility MotorModuleVisibility
        {
            get => _motorModuleVisibility;
            set
            {
                if (_motorModuleVisibility == value)
                {
                    return;
                }
                _motorModuleVisibility = value;
                OnPropertyChanged(nameof(MotorModuleVisibility));
            }
        }

        /// <summary>
        /// Collapsed when the output is a motor module or analog input is on, and reset to Visible
        /// at the start of each pass.
        /// </summary>
        public Visibility ControlTiltEnableVisibility
        {
            get => _controlTiltEnableVisibility;
            set
            {
                if (_controlTiltEnableVisibility == value)
                {
                    return;
                }
                _controlTiltEnableVisibility = value;
                OnPropertyChanged(nameof(ControlTiltEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed under the motor module output or analog input.
        /// </summary>
        public Visibility ControlWindEnableVisibility
        {
            get => _controlWindEnableVisibility;
            set
            {
                if (_controlWindEnableVisibility == value)
                {
                    return;
                }
                _controlWindEnableVisibility = value;
                OnPropertyChanged(nameof(ControlWindEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed under the motor module output or analog input.
        /// </summary>
        public Visibility ControlLightEnableVisibility
        {
            get => _controlLightEnableVisibility;
            set
            {
                if (_controlLightEnableVisibility == value)
                {
                    return;
                }
                _controlLightEnableVisibility = value;
                OnPropertyChanged(nameof(ControlLightEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed under the motor module output or analog input.
        /// </summary>
        public Visibility ControlAutomationAnalogEnableVisibility
        {
            get => _controlAutomationAnalogEnableVisibility;
            set
            {
                if (_controlAutomationAnalogEnableVisibility == value)
                {
                    return;
                }
                _controlAutomationAnalogEnableVisibility = value;
                OnPropertyChanged(nameof(ControlAutomationAnalogEnableVisibility));
            }
        }


        /// <summary>
        /// Collapsed under the motor module output or analog input.
        /// </summary>
        public Visibility ControlTemperatureEnableVisibility
        {
            get => _controlTemperatureEnableVisibility;
            set
            {
                if (_controlTemperatureEnableVisibility == value)
                {
                    return;
                }
                _controlTemperatureEnableVisibility = value;
                OnPropertyChanged(nameof(ControlTemperatureEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed under the motor module output or analog input.
        /// </summary>
        public Visibility ControlRainEnableVisibility
        {
            get => _controlRainEnableVisibility;
            set
            {
                if (_controlRainEnableVisibility == value)
                {
                    return;
                }
                _controlRainEnableVisibility = value;
                OnPropertyChanged(nameof(ControlRainEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed under the motor module output or analog input, even though AutomationSignals
        /// sets no mask bit.
        /// </summary>
        public Visibility AutomationSignalsEnableVisibility
        {
            get => _automationSignalsEnableVisibility;
            set
            {
                if (_automationSignalsEnableVisibility == value)
                {
                    return;
                }
                _automationSignalsEnableVisibility = value;
                OnPropertyChanged(nameof(AutomationSignalsEnableVisibility));
            }
        }

        /// <summary>
        /// Collapsed only when analog input is on. The motor module output leaves the emergency
        /// switch available.
        /// </summary>
        public Visibility EmergencySignalsEnableVisibility
        {
            get => _emergencySignalsEnableVisibility;
            set
            {
                if (_emergencySignalsEnableVisibility == value)
                {
                    return;
                }
                _emergencySignalsEnableVisibility = value;
                OnPropertyChanged(nameof(EmergencySignalsEnableVisibility));
            }
        }
        /// <summary>
        /// Collapsed only under the motor module output, so analog input never hides its own
        /// switch.
        /// </summary>
        public Visibility LinkToAnalogInputEnableVisibility
        {
            get => _linkToAnalogInputEnableVisibility;
            set
            {
                if (_linkToAnalogInputEnableVisibility == value)
                {
                    return;
                }
                _linkToAnalogInputEnableVisibility = value;
                OnPropertyChanged(nameof(LinkToAnalogInputEnableVisibility));
            }
        }

        /// <summary>
        /// General editor. It is saved in OnSaveViewModel but, unlike the others, not refreshed
        /// when the mask changes.
        /// </summary>
        public EditorViewModel Editor
        {
            get => _editor;
            set
            {
                if (Equals(_editor, value))
                {
                    return;
                }
                _editor = value;
                OnPropertyChanged(nameof(Editor));
            }
        }
        /// <summary>
        /// Motor editor, refreshed first whenever UpdateVisibility stores a new mask.
        /// </summary>
        public EditorMotorViewModel EditorMotor
        {
            get => _editorMotor;
            set
            {
                if (Equals(_editorMotor, value))
                {
                    return;
                }
                _editorMotor = value;
                OnPropertyChanged(nameof(EditorMotor));
            }
        }
        /// <summary>
        /// Wind editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorWindViewModel EditorWind
        {
            get => _editorWind;
            set
            {
                if (Equals(_editorWind, value))
                {
                    return;
                }
                _editorWind = value;
                OnPropertyChanged(nameof(EditorWind));
            }
        }
        /// <summary>
        /// Daylight editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorLightViewModel EditorLight
        {
            get => _editorLight;
            set
            {
                if (Equals(_editorLight, value))
                {
                    return;
                }
                _editorLight = value;
                OnPropertyChanged(nameof(EditorLight));
            }
        }
        /// <summary>
        /// Temperature editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorTemperatureViewModel EditorTemperature
        {
            get => _editorTemperature;
            set
            {
                if (Equals(_editorTemperature, value))
                {
                    return;
                }
                _editorTemperature = value;
                OnPropertyChanged(nameof(EditorTemperature));
            }
        }
        /// <summary>
        /// Rain editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorRainViewModel EditorRain
        {
            get => _editorRain;
            set
            {
                if (Equals(_editorRain, value))
                {
                    return;
                }
                _editorRain = value;
                OnPropertyChanged(nameof(EditorRain));
            }
        }
        /// <summary>
        /// Analog automation editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorAutomationAnalogViewModel EditorAutomationAnalog
        {
            get => _editorAutomationAnalog;
            set
            {
                if (Equals(_editorAutomationAnalog, value))
                {
                    return;
                }
                _editorAutomationAnalog = value;
                OnPropertyChanged(nameof(EditorAutomationAnalog));
            }
        }
        /// <summary>
        /// Analog input editor, refreshed when the mask changes and saved on save.
        /// </summary>
        public EditorAnalogInputViewModel EditorAnalogInput
        {
            get => _editorAnalogInput;
            set
            {
                if (Equals(_editorAnalogInput, value))
                {
                    return;
                }
                _editorAnalogInput = value;
                OnPropertyChanged(nameof(EditorAnalogInput));
            }
        }

        /// <summary>
        /// The only option whose change also updates the signal filter. During LoadConfigFlags
        /// UpdateVisibility returns early, but UpdateSignalList still runs.
        /// </summary>
        public bool ControlTilt
        {
            get => _controlTilt;
            set
            {
                if (_controlTilt != value)
                {
                    _controlTilt = value;
                    OnPropertyChanged(nameof(ControlTilt));
                    UpdateVisibility();
                    UpdateSignalList();
                }
            }
        }
        /// <summary>
        /// Like the other options, it reruns UpdateVisibility only on a real change, which keeps
        /// nested calls from looping.
        /// </summary>
        public bool ControlWind
        {
            get => _controlWind;
            set
            {
                if (_controlWind != value)
                {
                    _controlWind = value;
                    OnPropertyChanged(nameof(ControlWind));
                    UpdateVisibility();
                }
            }
        }
        /// <summary>
        /// Maps to ENABLE_USER_CONTROL_LIGHT. It is forced off by the motor module output or analog
        /// input.
        /// </summary>
        public bool ControLight
        {
            get => _controLight;
            set
            {
                if (_controLight != value)
                {
                    _controLight = value;
                    OnPropertyChanged(nameof(ControLight));
                    UpdateVisibility();
                }
            }
        }
        /// <summary>
        /// Maps to ENABLE_USER_CONTROL_TEMPERATURE. It is forced off by the motor module output or
        /// analog input.
        /// </summary>
        public bool ControlTemperature
        {
            get => _controlTemperature;
            set
            {
                if (_controlTemperature != value)
                {
                    _controlTemperature = value;
                    OnPropertyChanged(nameof(ControlTemperature));
                    UpdateVisibility();
                }
            }
        }
        /// <summary>
        /// Maps to ENABLE_USER_CONTROL_RAIN. It is forced off by the motor module output or analog
        /// input.
        /// </summary>
        public bool ControlRain
        {
            get => _controlRain;
            set
            {
                if (_controlRain != value)
                {
                    _controlRain = value;
                    OnPropertyChanged(nameof(ControlRain));
                    UpdateVisibility();
                }
            }
        }        
        /// <summary>
        /// Never loaded from the mask, so it starts false on every construction. It is forced off
        /// by the motor module output or analog input.
        /// </summary>
        public bool AutomationSignals
        {
            get => _automationSignals;
            set
            {
                if (_automationSignals != value)
                {
                    _automationSignals = value;
                    OnPropertyChanged(nameof(AutomationSignals));
                    UpdateVisibility();
                }
            }
        }        
        /// <summary>
        /// Maps to ENABLE_AUTOMATION_LIGHT_TEMP_RAIN and drives ControlAnalogVisibility.
        /// </summary>
        public bool AutomationAnalog
        {
            get => _automationAnalog;
            set
            {
                if (_automationAnalog != value)
                {
                    _automationAnalog = value;
                    OnPropertyChanged(nameof(AutomationAnalog));
                    UpdateVisibility();
                }
            }
        }        
        /// <summary>
        /// Maps to ENABLE_EMERGENCY_INPUTS. Only turning on analog input forces it off.
        /// </summary>
        public bool EmergencySignals
        {
            get => _emergencySignals;
            set
            {
                if (_emergencySignals != value)
                {
                    _emergencySignals = value;
                    OnPropertyChanged(nameof(EmergencySignals));
                    UpdateVisibility();
                }
            }
        }
        /// <summary>
        /// Turning this on makes UpdateVisibility switch every other option off, including
        /// emergency.
        /// </summary>
        public bool LinkToAnalogInput
        {
            get => _linkToAnalogInput;
            set
            {
                if (_linkToAnalogInput != value)
                {
                    _linkToAnalogInput = value;
                    OnPropertyChanged(nameof(LinkToAnalogInput));
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Changing the output type reruns UpdateVisibility. Moving to 2 there switches off the
        /// dependent options as a side effect.
        /// </summary>
        public int OutputType
        {
            get => _outputType;
            set
            {
                if (_outputType != value)
                {
                    _outputType = value;
                    OnPropertyChanged(nameof(OutputType));
                    UpdateVisibility();
                }
            }
        }

        /// <summary>
        /// Set once in the constructor from MotorEnum. Its keys are the values the view may write
        /// to OutputType.
        /// </summary>
        public IDictionary<int, string> OutputTypeList
        {
            get => _outputTypeList;
            set
            {
                if (Equals(_outputTypeList, value))
                {
                    return;
                }
                _outputTypeList = value;
                OnPropertyChanged(nameof(OutputTypeList));
            }
        }

        /// <summary>
        /// Decodes the model's mask into the option properties with updates suspended, then runs
        /// one full UpdateVisibility pass.
        /// </summary>
        private void LoadConfigFlags()
        {
            // While this is true, the setters still raise PropertyChanged, but the exclusions are
            // delayed. A mask with both analog input and wind bits first sets both options true;
            // the final pass then clears wind.
            _disableUpdate = true;
            _configFlags = FxModel.ConfigFlags.Content.Value;
            var flags = (ConfigFlagsBit)_configFlags;
            ControlTilt = flags.HasFlag(ConfigFlagsBit.ENABLE_USER_CONTROL_TILT);
            ControlWind = flags.HasFlag(ConfigFlagsBit.ENABLE_USER_CONTROL_WIND);
            ControLight = flags.HasFlag(ConfigFlagsBit.ENABLE_USER_CONTROL_LIGHT);
            ControlTemperature = flags.HasFlag(ConfigFlagsBit.ENABLE_USER_CONTROL_TEMPERATURE);
            ControlRain = flags.HasFlag(ConfigFlagsBit.ENABLE_USER_CONTROL_RAIN);
            EmergencySignals = flags.HasFlag(ConfigFlagsBit.ENABLE_EMERGENCY_INPUTS);
            LinkToAnalogInput = flags.HasFlag(ConfigFlagsBit.INPUT_SIGNAL_IS_ANALOG);
            AutomationAnalog = flags.HasFlag(ConfigFlagsBit.ENABLE_AUTOMATION_LIGHT_TEMP_RAIN);
            // Later checks override earlier ones. If both the motor bit and the module bit are
            // set, OutputType becomes 2. If none is set, it stays at the field default of 0.
            if (flags.HasFlag(ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR))
                OutputType = 0;
            if (flags.HasFlag(ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_CONTROL_ONLY))
                OutputType = 1;
            if (flags.HasFlag(ConfigFlagsBit.OUTPUT_SIGNAL_IS_MOTOR_MODULE))
                OutputType = 2;
            // The final pass compares the rebuilt mask with the loaded one. If they differ, for
            // example because the loaded mask held bits this class never sets, the new mask is
            // stored in the model and the editors are refreshed.
            _disableUpdate = false;
            UpdateVisibility();
        }

        #endregion
    }
}
