/*
 * Mirrors a group row in the side panel. Reload copies the name and wraps each frame in a
 * FrameRow, while save writes back only the name.
 */
using System.Collections.ObjectModel;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowGroup
{
    /// <summary>
    /// Side panel of a group row: the group name and its calculation frames, shown read-only.
    /// </summary>
    public class PanelRowGroupViewModel : PanelRowViewModel
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { if (_name == value) return; _name = value; OnPropertyChanged("Name"); }
        }

        public ObservableCollection<FrameRow> FrameList { get; } = new ObservableCollection<FrameRow>();

        protected override void OnReload()
        {
            // Cleared first, so a row that is not a group leaves the panel with no frames.
            FrameList.Clear();
            if (ViewModelRow is not DriverEditorRowGroup row)
                return;

            Name = row.Name;
            // A null frame list simply leaves the list empty.
            if (row.FrameList != null)
            {
                foreach (var frame in row.FrameList)
                    FrameList.Add(new FrameRow(frame, this));
            }
        }

        protected override void OnSave()
        {
            if (ViewModelRow is DriverEditorRowGroup row)
                row.Name = Name;
        }
    }
}
