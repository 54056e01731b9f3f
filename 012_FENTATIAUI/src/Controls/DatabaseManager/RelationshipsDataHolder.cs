/*
 * Keeps one static, shared list of relationship row view models for the database manager, plus the
 * signal rows that refer to them. FillData rebuilds the list from model relationships, and
 * AddRelationshipRow keeps names unique by appending suffixes. DeleteRelationshipRow also
 * remembers removed rows so that their names can be collected later. SetUsedRelationships compares
 * the signals with the rows to flag which relationships are in use.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor;

namespace FENTATIA.UI.Controls.DatabaseManager
{
    public static class RelationshipsDataHolder
    {
        /// <summary>
        /// Exposed only as an IEnumerable through Relationships; additions and removals go through
        /// AddRelationshipRow and DeleteRelationshipRow.
        /// </summary>
        private static ObservableCollection<RelationshipRowViewModel> _relationships { get; set; }

        public static IEnumerable<RelationshipRowViewModel> Relationships
        {
            get { return _relationships; }
        }

        /// <summary>
        /// Unlike the relationship list, this collection is exposed directly, so callers fill it
        /// themselves; SetUsedRelationships reads it to decide IsUsed.
        /// </summary>
        private static ObservableCollection<RowViewModel> _dataBaseSignals { get; set; }

        public static ObservableCollection<RowViewModel> DataBaseSignals
        {
            get { return _dataBaseSignals; }
        }

        /// <summary>
        /// Rows removed by DeleteRelationshipRow; nothing here clears it, not even FillData.
        /// </summary>
        private static IList<RelationshipRowViewModel> _toBeRemoved;

        /// <summary>
        /// Creating all three collections here means the getters never return null.
        /// </summary>
        static RelationshipsDataHolder()
        {
            _relationships = new ObservableCollection<RelationshipRowViewModel>();
            _toBeRemoved = new List<RelationshipRowViewModel>();
            _dataBaseSignals = new ObservableCollection<RowViewModel>();
        }

        internal static void FillData(IList<Model.Management.Relationships.Relationship> lstRelationship)
        {
            // Clearing first keeps names from the previous load from colliding with the new rows
            // and picking up "-cp" suffixes.
            _relationships.Clear();

            foreach (var item in lstRelationship)
            {
                // Each row goes through AddRelationshipRow, so duplicate names within the input
                // are renamed in list order.
                AddRelationshipRow(GetRelationshipRowViewModel(item));
            }
        }

        /// <summary>
        /// Copies the model's fields one to one into a new row; IsUsed is not set here and is left
        /// to SetUsedRelationships.
        /// </summary>
        public static RelationshipRowViewModel GetRelationshipRowViewModel(Model.Management.Relationships.Relationship relationshipModel)
        
        {
            return new RelationshipRowViewModel
            {
                RelationshipName = relationshipModel.RelationshipName,
                Label = relationshipModel.Label,
                MeasureUnit = relationshipModel.MeasureUnit,
                NullOverride = relationshipModel.NullOverride,
                NullCustomCheck = relationshipModel.NullCustomCheck,
                NullCustomValue = relationshipModel.NullCustomValue,
                NullReplaceWith = relationshipModel.NullReplaceWith,
                ScalingOffset = relationshipModel.ScalingOffset,
                ScalingM1 = relationshipModel.ScalingM1,
                ScalingM2 = relationshipModel.ScalingM2,
                ScalingD1 = relationshipModel.ScalingD1,
                ScalingD2 = relationshipModel.ScalingD2,
                ScalingExp = relationshipModel.ScalingExp,
                ScalingOffset2 = relationshipModel.ScalingOffset2,
                Decimals = relationshipModel.Decimals,
                IsUserDefine = relationshipModel.IsUserDefine
            };
        }

        /// <summary>
        /// Appends "-cp" until no existing row has the name, e.g. with "Temp" and "Temp-cp" present
        /// a new "Temp" becomes "Temp-cp-cp"; the row passed in is renamed in place.
        /// </summary>
        public static void AddRelationshipRow(RelationshipRowViewModel rowVm)
        {
             string tmpRelationshipName = rowVm.RelationshipName;

             bool isDone = false;
             while (!isDone)
             {
                 if (_relationships.Any(rs => rs.RelationshipName == tmpRelationshipName))
                 {
                     tmpRelationshipName += "-cp";
                 }
                 else
                 {
                     isDone = true;
                 }
             }

             rowVm.RelationshipName = tmpRelationshipName;
            _relationships.Add(rowVm);
        }

        public static void DeleteRelationshipRow(RelationshipRowViewModel rowVm)
        {
            _relationships.Remove(rowVm);
            // The row is recorded for deletion even if it was not in the list.
            _toBeRemoved.Add(rowVm);
        }

        public static IList<string> GetUserReleationshipsNameToDelete()
        {
            // Names come in deletion order and repeat if the same row was deleted more than once.
            return _toBeRemoved.Select(r => r.RelationshipName).ToList();
        }

        public static RelationshipRowViewModel GetByRelationshipName(string name)
        {
            // Exact, case-sensitive name match; returns null when no row has that name.
            return Relationships.ToList().FirstOrDefault(r => r.RelationshipName == name);
        }

        public static void SetUsedRelationships()
        {
            foreach (var r in _relationships)
            {
                if (r != null)
                {
                    // Each row is reset first, so a row stays marked as used only while some
                    // signal still refers to it.
                    r.IsUsed = false;
                    // Matching is by name, not by reference, and only signals with IsProvider
                    // false count.
                    if (_dataBaseSignals.FirstOrDefault(f => f.IsProvider == false
                     && f.SelectedRelationshipRow.RelationshipName == r.RelationshipName) != null)
                    {
                        r.IsUsed = true;
                    }
                }
            }
        }
    }
}
