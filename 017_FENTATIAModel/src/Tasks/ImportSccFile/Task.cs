/*
 * Runs the SCC import as three steps inside one synchronous OnStart: file choice, parsing and the
 * user's selection. Location lines become leaves under one root named after the file, and module
 * lines fill SccModules, all pointing to that root. A cancelled file dialog or a declined
 * selection stops the task as skipped, while a parse failure raises Error, which OnError records.
 */
using System.Collections.Generic;
using System.IO;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Serializations.SccConfigFile;
using OldLoc = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Model.Tasks.ImportSccFile
{
    /// <summary>
    /// Import of a legacy SCC file: the user picks the file, its hash is checked and its sections
    /// split (SccConfigFileDeserializer), and the lines of its LOCATIONS and MODULES sections become
    /// the items the user selects from (IDialog.GetSccElementToImport).
    /// </summary>
    public class Task : BaseTask
    {
        public const string ACT_SccFileSelection = "SccFileSelection";
        public const string ACT_SccFileParsing = "SccFileParsing";
        public const string ACT_SccUserSelection = "SccUserSelection";

        public Task() : base("ImportSccFile", 300, true)
        {
        }

        /// <summary>
        /// Replaced with a new root on each successful parse; null until the first one.
        /// </summary>
        public SccLocation SccRootLocation { get; private set; }

        /// <summary>
        /// The same list instance lives as long as the task; each parse clears and refills it.
        /// </summary>
        public IList<SccModule> SccModules { get; } = new List<SccModule>();

        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;
            Labels.Title = OldLoc.Task.ImportSccFile.Title.Localize();
            AddActivity(CreateActivity(ACT_SccFileSelection, OldLoc.Task.ImportSccFile.ACT_SccFileSelection.Localize(), 0));
            AddActivity(CreateActivity(ACT_SccFileParsing, OldLoc.Task.ImportSccFile.ACT_SccFileParsing.Localize(), 1));
            AddActivity(CreateActivity(ACT_SccUserSelection, OldLoc.Task.ImportSccFile.ACT_SccUserSelection.Localize(), 2));
            CurrentState = StatesEnum.Waiting;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            SwitchToActivity(ACT_SccFileSelection, StatesEnum.Running, StatesEnum.Terminated);
            OnNotifyStateChanged();
            string file = ConfigurationModel.Dialog.GetFileDialog("scc File (*.scc)|*.scc", "scc");
            // An empty result counts as cancellation and stops the task as user-skipped, not as an
            // error.
            if (string.IsNullOrEmpty(file))
            {
                Stop(new BaseTaskParameters { IsUserSkipped = true });
                return;
            }

            SwitchToActivity(ACT_SccFileParsing, StatesEnum.Running, StatesEnum.Terminated);
            OnNotifyStateChanged();
            var deserializer = new SccConfigFileDeserializer();
            // The whole file is read into memory at once and handed to the deserializer with the
            // installation; a false result ends the task through Error before any item is built.
            if (!deserializer.Deserialize(File.ReadAllText(file), Installation))
            {
                Error(OldLoc.LogsLabels.SccParsingFailed.Localize());
                return;
            }
            // The root stands for the file; its line is its name, since the selection wizard keys every
            // location by its line.
            SccRootLocation = new SccLocation(SccLocation.SccLocationType.Root.ToString(), Path.GetFileNameWithoutExtension(file))
            {
                SourceLine = Path.GetFileNameWithoutExtension(file)
            };
            // Each raw line serves as both name and source line of its leaf.
            foreach (string line in deserializer.Locations)
                SccRootLocation.Leafs.Add(new SccLocation { SourceLine = line, Name = line, Parent = SccRootLocation });
            SccModules.Clear();
            // Modules are tied to the root, not to any leaf.
            foreach (string line in deserializer.Modules)
                SccModules.Add(new SccModule { SourceLine = line, Name = line, Location = SccRootLocation });

            SwitchToActivity(ACT_SccUserSelection, StatesEnum.Running, StatesEnum.Terminated);
            CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();
            // The dialog receives the task itself, whose root and modules were just filled; a
            // false answer stops the task as skipped.
            bool selected = ConfigurationModel.Dialog.GetSccElementToImport(this);
            CurrentActivity.IsWaitingForUserInput = false;
            Stop(new BaseTaskParameters { IsUserSkipped = !selected });
        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
            // Null parameters give a null message; the Error flag is ORed into the current
            // activity's state, keeping its other bits.
            AddErrorMessage(parameters?.Message);
            CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        protected override void OnSchedulerElapsed()
        {
            if (IsInErrorOnTimeout())
                Error((string)FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }

        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, SubDescription = subDescrption, CurrentState = state, Percentage = 0, Index = index };
        }
    }
}
