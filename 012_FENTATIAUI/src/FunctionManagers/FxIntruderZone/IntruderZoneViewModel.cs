/*
 * Builds and saves the editing state for one intruder-zone function. The constructor either
 * converts the given function to FnIntruderZone or creates a new one. It then copies its note and
 * alarm title into UI properties, creates the editor, five filtered link pages and a calendar view
 * model, and wraps them in seven pages. Link pages must exist before the pages and AddToPageLinks
 * calls that take them. OnSaveViewModel writes the UI copies back into FxModel and saves each
 * child view model. Signal rows are built in OnLoadFunctionSignals, and OnSaveFunctionSignals
 * copies the four custom rows' flags back into the model's diagnostic options by matching row id
 * to signal UId.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.UI.FunctionManagers.FxIntruderZone.Editor;
using FENTATIA.UI.FunctionManagers.FxIntruderZone.Pages;
using FENTATIA.UI.FunctionManagers.LinkPage;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.UI.FunctionManagers.LocalCalendar;
using FENTATIA.UI.MainView;

namespace FENTATIA.UI.FunctionManagers.FxIntruderZone
{
    public class IntruderZoneViewModel : FunctionManagerBaseViewModel
    {
        #region Constructor
        /// <summary>
        /// A null iFun means a new function is being created; any other value is converted to the
        /// typed FnIntruderZone that every later step reads and writes.
        /// </summary>
        public IntruderZoneViewModel(MainViewViewModel mvvm, IFunction iFun)
            : base(mvvm)
        {
            if (iFun != null)
            {
                // FxModel is get-only, so this branch or the else branch is the only place it is
                // assigned.
                FxModel = FunHelper.GetAsPredefinedTypedFunction<FnIntruderZone>(iFun);
            }
            else
            {
                // NewCreated is set only on this path, so the base can tell a fresh function from
                // one loaded through iFun.
                FxModel = new FnIntruderZone(null);
                NewCreated = true;
            }
            //Set base FxModel
            FxBaseModel = FxModel;
            //Save value to UI
            UserNote = FxModel.UserNote.Content.Value;
            // The note and title live in view-model properties from here on, and reach the model
            // only when OnSaveViewModel copies them back.
            TitleAlarm = FxModel.TitleAlarm.Content.Value;
            //Edit special
            Editor = new EditorViewModel(FxModel, null, 0, true);
            //Load link controls
            LinkPageAlarms = new LinkPageViewModel(FxModel.LocalAlarms, LocalGroupHelper.GetFilterAlarmSignals(FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Intrusion), this);
            // Each link page receives the model's local collection for its kind plus the candidate
            // signals from the matching LocalGroupHelper filter; the alarm filter is limited to
            // the Intrusion alarm type.
            LinkPageCommands = new LinkPageViewModel(FxModel.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false),
                this);
            LinkPageOutputs = new LinkPageViewModel(FxModel.LocalOutputs, LocalGroupHelper.GetFilterOutputs(), this);
            LinkPageFeedbacks = new LinkPageViewModel(FxModel.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals(), this);
            LinkPageStressLights = new LinkPageViewModel(FxModel.LocalStressLight, LocalGroupHelper.GetFilterStressLightSignals(), this);
            //RtcLocal
            CalendarContent = new LocalCalendarViewModel(FxModel.RtcLocal, FxModel);

            //Add link signal to list
            AddToPageLinks(LinkPageAlarms);
            // Registration happens only after all five link pages are constructed, so none of them
            // is passed while still null.
            AddToPageLinks(LinkPageCommands);
            AddToPageLinks(LinkPageOutputs);
            AddToPageLinks(LinkPageFeedbacks);
            AddToPageLinks(LinkPageStressLights);

            //Pages
            PageOptions = new FunctionManagerPageViewModel(new OptionUc(), GroupOptions, this);
            // Pages backed by a link page take it as a third argument; the options and calendar
            // pages are built without one.
            PageAlarmSignals = new FunctionManagerPageViewModel(new AlarmUc(), GroupAlarm, LinkPageAlarms, this);
            PageCommandSignals = new FunctionManagerPageViewModel(new CommandUc(), GroupCommand, LinkPageCommands, this);
            PageOutputs = new FunctionManagerPageViewModel(new OutputUc(), GroupSiren, LinkPageOutputs, this);
            PageFeedbacks = new FunctionManagerPageViewModel(new FeedbackUc(), GroupFeedback, LinkPageFeedbacks, this);
            PageStressLight = new FunctionManagerPageViewModel(new StressLightUc(), GroupLight, LinkPageStressLights, this);
            PageLocalCalendar = new FunctionManagerPageViewModel(new CalendarUc(), GroupCalendar, this);

            // Selection is set only after all seven pages exist.
            PageOptions.IsSelected = true;
            // PostLoad is the last step, so it runs with FxModel, the editor, link pages, calendar
            // and pages all assigned.
            PostLoad();
        }

        #endregion

        #region Save

        /// <summary>
        /// Writes the UI copies back, then saves the children. If OnLoadIcons found no icon
        /// matching the model, IconSelected is the default pair, whose Key is null, and that null
        /// is stored as the icon.
        /// </summary>
        protected override void OnSaveViewModel()
        {
            FxModel.UserNote.Content.Value = UserNote;
            FxModel.Icon.Content.Value = IconSelected.Key;
            FxModel.TitleAlarm.Content.Value = TitleAlarm;

            // Every child save uses ?., so a child property that is null is skipped.
            Editor?.Save();

            LinkPageAlarms?.Save(false);
            LinkPageCommands?.Save(false);
            LinkPageOutputs?.Save(false);
            LinkPageFeedbacks?.Save(false);
            LinkPageStressLights?.Save(false);

            CalendarContent?.Save();
        }

        #endregion

        #region ViewModel

        /// <summary>
        /// Each property below keeps the same pattern: assigning an equal value returns early,
        /// while a different one is stored and raises PropertyChanged with the property's own name.
        /// </summary>
        public FunctionManagerPageViewModel PageOptions
        {
            get { return mlu; }
            set
            {
                if (Equals(mlu, value))
                {
                    return;
                }
                mlu = value;
                OnPropertyChanged("PageOptions");
            }
        }

        public FunctionManagerPageViewModel PageAlarmSignals
        {
            get { return mlv; }
            set
            {
                if (Equals(mlv, value))
                {
                    return;
                }
                mlv = value;
                OnPropertyChanged("PageAlarmSignals");
            }
        }

        public FunctionManagerPageViewModel PageCommandSignals
        {
            get { return mlw; }
            set
            {
                if (Equals(mlw, value))
                {
                    return;
                }
                mlw = value;
                OnPropertyChanged("PageCommandSignals");
            }
        }

        public FunctionManagerPageViewModel PageOutputs
        {
            get { return mlx; }
            set
            {
                if (Equals(mlx, value))
                {
                    return;
                }
                mlx = value;
                OnPropertyChanged("PageOutputs");
            }
        }

        public FunctionManagerPageViewModel PageFeedbacks
        {
            get { return mly; }
            set
            {
                if (Equals(mly, value))
                {
                    return;
                }
                mly = value;
                OnPropertyChanged("PageFeedbacks");
            }
        }

        public FunctionManagerPageViewModel PageStressLight
        {
            get { return mlz; }
            set
            {
                if (Equals(mlz, value))
                {
                    return;
                }
                mlz = value;
                OnPropertyChanged("PageStressLight");
            }
        }

        public FunctionManagerPageViewModel PageLocalCalendar
        {
            get { return mma; }
            set
            {
                if (Equals(mma, value))
                {
                    return;
                }
                mma = value;
                OnPropertyChanged("PageLocalCalendar");
            }
        }

        public LinkPageViewModel LinkPageAlarms
        {
            get { return mmb; }
            set
            {
                if (Equals(mmb, value))
                {
                    return;
                }
                mmb = value;
                OnPropertyChanged("LinkPageAlarms");
            }
        }

        public LinkPageViewModel LinkPageCommands
        {
            get { return mmc; }
            set
            {
                if (Equals(mmc, value))
                {
                    return;
                }
                mmc = value;
                OnPropertyChanged("LinkPageCommands");
            }
        }

        public LinkPageViewModel LinkPageFeedbacks
        {
            get { return mmd; }
            set
            {
                if (Equals(mmd, value))
                {
                    return;
                }
                mmd = value;
                OnPropertyChanged("LinkPageFeedbacks");
            }
        }

        /// <summary>
        /// Holds the editor for the model's RtcLocal data, created in the constructor with FxModel
        /// as its second argument.
        /// </summary>
        public LocalCalendarViewModel CalendarContent
        {
            get { return mme; }
            set
            {
                if (Equals(mme, value))
                {
                    return;
                }
                mme = value;
                OnPropertyChanged("CalendarContent");
            }
        }

        public LinkPageViewModel LinkPageOutputs
        {
            get { return mmf; }
            set
            {
                if (Equals(mmf, value))
                {
                    return;
                }
                mmf = value;
                OnPropertyChanged("LinkPageOutputs");
            }
        }

        public LinkPageViewModel LinkPageStressLights
        {
            get { return mmg; }
            set
            {
                if (Equals(mmg, value))
                {
                    return;
                }
                mmg = value;
                OnPropertyChanged("LinkPageStressLights");
            }
        }

        #endregion

        #region FunEvent

        /// <summary>
        /// Unbinds the five link pages and the calendar. The ?. guards mean a property left null is
        /// skipped rather than throwing.
        /// </summary>
        protected override void OnDisposePages()
        {
            LinkPageAlarms?.Unbind();
            LinkPageCommands?.Unbind();
            LinkPageFeedbacks?.Unbind();
            CalendarContent?.Unbind();
            LinkPageOutputs?.Unbind();
            LinkPageStressLights?.Unbind();
        }

        /// <summary>
        /// Offers three fixed icons and selects the one whose key equals the model's stored icon
        /// name. For example, a stored "Alarm0" selects the third entry.
        /// </summary>
        protected override void OnLoadIcons()
        {
            IconList.Add(new KeyValuePair<string, ImageSource>("AlarmZone",
                ResourceLoader.Images.CustomIconHelper.GetIcon("AlarmZone")));
            IconList.Add(new KeyValuePair<string, ImageSource>("AlarmIntruder",
                ResourceLoader.Images.CustomIconHelper.GetIcon("AlarmIntruder")));
            IconList.Add(new KeyValuePair<string, ImageSource>("Alarm0",
                ResourceLoader.Images.CustomIconHelper.GetIcon("Alarm0")));
            // With no matching key, FirstOrDefault yields a pair with null Key and null image.
            IconSelected = IconList.FirstOrDefault(o => o.Key == FxModel.Icon.Content.Value);
        }

        /// <summary>
        /// The list is cleared first, so a repeated load rebuilds the rows instead of appending
        /// duplicates. Rows are added in this order: main, siren, then custom 1 to 4. Each row is
        /// followed by AddSignalLinks for the same signal.
        /// </summary>
        protected override void OnLoadFunctionSignals()
        {
            SignalList.Clear();
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigMain));
            AddSignalLinks(FxModel.SigMain);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigSiren));
            AddSignalLinks(FxModel.SigSiren);

            // Each custom row also receives its own diagnostic value (Diag1 for SigCustom1, and so
            // on) and the intruder-zone state-bit map. Only these four rows are read back in
            // OnSaveFunctionSignals.
            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom1, FxModel.DiagOptions.Diag1.Value,
                        FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom1);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom2, FxModel.DiagOptions.Diag2.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom2);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom3, FxModel.DiagOptions.Diag3.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom3);

            SignalList.Add(new RowBaseSignalViewModel(this, FxModel.SigCustom4, FxModel.DiagOptions.Diag4.Value, FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone.IntruderZoneEnum.GetMapStateBit()));
            AddSignalLinks(FxModel.SigCustom4);
        }

        /// <summary>
        /// Each custom signal's row is found by comparing RowId with the signal's UId, and its
        /// GetFlags result is stored in the diagnostic option with the same index. If no row
        /// matches, that option keeps its old value; for example, without a SigCustom3 row, Diag3
        /// is left untouched. The main and siren rows are not written back here.
        /// </summary>
        protected override void OnSaveFunctionSignals()
        {
            var s501 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom1.UId);
            if (s501 != null)
            {
                FxModel.DiagOptions.Diag1.Value = s501.GetFlags();
            }

            var s502 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom2.UId);
            if (s502 != null)
            {
                FxModel.DiagOptions.Diag2.Value = s502.GetFlags();
            }

            var s503 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom3.UId);
            if (s503 != null)
            {
                FxModel.DiagOptions.Diag3.Value = s503.GetFlags();
            }

            var s504 = SignalList.FirstOrDefault(o => o.RowId == FxModel.SigCustom4.UId);
            if (s504 != null)
            {
                FxModel.DiagOptions.Diag4.Value = s504.GetFlags();
            }
        }

        #endregion

        #region Property

        /// <summary>
        /// Ordinal comparison means any character difference counts as a change. For example,
        /// changing "Zone" to "zone" raises a notification.
        /// </summary>
        public string TitleAlarm
        {
            get { return mmh; }
            set
            {
                if (string.Equals(mmh, value, StringComparison.Ordinal))
                {
                    return;
                }
                mmh = value;
                OnPropertyChanged("TitleAlarm");
            }
        }

        /// <summary>
        /// Created once in the constructor over FxModel; OnSaveViewModel calls its Save.
        /// </summary>
        public EditorViewModel Editor
        {
            get { return mmi; }
            set
            {
                if (Equals(mmi, value))
                {
                    return;
                }
                mmi = value;
                OnPropertyChanged("Editor");
            }
        }

        #endregion

        #region Field

        /// <summary>
        /// Backing fields for the seven page properties, declared in the same order the constructor
        /// builds the pages.
        /// </summary>
        private FunctionManagerPageViewModel mlu;
        private FunctionManagerPageViewModel mlv;
        private FunctionManagerPageViewModel mlw;
        private FunctionManagerPageViewModel mlx;
        private FunctionManagerPageViewModel mly;
        private FunctionManagerPageViewModel mlz;
        private FunctionManagerPageViewModel mma;
        /// <summary>
        /// Backing fields for the link pages and the calendar; mme belongs to CalendarContent, and
        /// mmf and mmg to the outputs and stress-light link pages.
        /// </summary>
        private LinkPageViewModel mmb;
        private LinkPageViewModel mmc;
        private LinkPageViewModel mmd;
        private LocalCalendarViewModel mme;
        private LinkPageViewModel mmf;
        private LinkPageViewModel mmg;

        /// <summary>
        /// The model being edited, fixed by the constructor and shared with the editor, link pages
        /// and calendar.
        /// </summary>
        public FnIntruderZone FxModel { get; }
        private string mmh;
        private EditorViewModel mmi;

        #endregion
    }
}
