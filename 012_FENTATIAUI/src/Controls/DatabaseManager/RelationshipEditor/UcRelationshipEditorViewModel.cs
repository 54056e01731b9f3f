/*
 * Holds the state the relationship editor binds to: a collection view over the shared relationship
 * list, the selected relationship, four commands, and flags for edit mode, grid enablement and
 * button visibility. The constructor builds the view and hands this instance to each command. Init
 * must then be called to enter view mode and select the first relationship. Every settable
 * property raises PropertyChanged only when its value actually changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using FENTATIA.Localization;
using FENTATIA.UI.Controls.DatabaseManager.Commands;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor
{
    public class UcRelationshipEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// Integer choices from -1 to 8 paired with display text: -1 carries the AsRawData
        /// localization key and the others carry their own digit. The array is static, so every
        /// editor instance exposes the same list.
        /// </summary>
        private static readonly KeyValuePair<int, string>[] decimalValueList =
        {
            new KeyValuePair<int, string>(-1, Keys.Windows.RelationshipEditor.AsRawData),
            new KeyValuePair<int, string>(0, "0"),
            new KeyValuePair<int, string>(1, "1"),
            new KeyValuePair<int, string>(2, "2"),
            new KeyValuePair<int, string>(3, "3"),
            new KeyValuePair<int, string>(4, "4"),
            new KeyValuePair<int, string>(5, "5"),
            new KeyValuePair<int, string>(6, "6"),
            new KeyValuePair<int, string>(7, "7"),
            new KeyValuePair<int, string>(8, "8")
        };

        private ICollectionView _relationshipRowViewSource;
        private RelationshipRowViewModel _selectedRelationship;
        private ICommand _relationshipCopy;
        private ICommand _relationshipEdit;
        private ICommand _relationshipSave;
        private ICommand _relationshipDelete;
        private bool _editEnabled;
        private bool _gridEnabled;
        private Visibility _btnEditVisible;
        private Visibility _btnSaveVisible;

        public UcRelationshipEditorViewModel()
        {
            // The view wraps RelationshipsDataHolder.Relationships, the same static list that
            // ApplyFiltersCommand searches by name, so both work on the same relationships.
            RelationshipRowViewSource = new CollectionViewSource { Source = RelationshipsDataHolder.Relationships }.View;

            // Each command is given this instance, and the view source is already assigned when
            // they are constructed.
            RelationshipCopy = new RelationshipCopyCommand(this);
            RelationshipEdit = new RelationshipEditCommand(this);
            RelationshipSave = new RelationshipSaveCommand(this);
            RelationshipDelete = new RelationshipDeleteCommand(this);
        }

        public void Init()
        {
            // Resets to view mode: editing off, Edit button shown, Save button Hidden (which,
            // unlike Collapsed, keeps its layout space), and the grid enabled.
            EditEnabled = false;
            BtnEditVisible = Visibility.Visible;
            BtnSaveVisible = Visibility.Hidden;
            GridEnabled = true;

            // If the list is empty, CurrentItem is null and SelectedRelationship becomes null. The
            // as cast also yields null for an item of another type.
            RelationshipRowViewSource.MoveCurrentToFirst();
            SelectedRelationship = RelationshipRowViewSource.CurrentItem as RelationshipRowViewModel;
        }

        #region Public Properties

        public ICollectionView RelationshipRowViewSource
        {
            get => _relationshipRowViewSource;
            set
            {
                // Assigning the same view does nothing, which avoids a redundant notification.
                if (object.Equals(_relationshipRowViewSource, value))
                    return;

                _relationshipRowViewSource = value;
                OnPropertyChanged(nameof(RelationshipRowViewSource));
            }
        }

        public RelationshipRowViewModel SelectedRelationship
        {
            get => _selectedRelationship;
            set
            {
                // object.Equals defers to the item's Equals. If RelationshipRowViewModel overrides
                // it, assigning an equal but distinct instance keeps the old one selected and
                // raises nothing.
                if (object.Equals(_selectedRelationship, value))
                    return;

                _selectedRelationship = value;
                OnPropertyChanged(nameof(SelectedRelationship));
            }
        }

        public ICommand RelationshipCopy
        {
            get => _relationshipCopy;
            set
            {
                // Replacing a command raises PropertyChanged, so bindings pick up the new
                // instance.
                if (object.Equals(_relationshipCopy, value))
                    return;

                _relationshipCopy = value;
                OnPropertyChanged(nameof(RelationshipCopy));
            }
        }

        public ICommand RelationshipEdit
        {
            get => _relationshipEdit;
            set
            {
                if (object.Equals(_relationshipEdit, value))
                    return;

                _relationshipEdit = value;
                OnPropertyChanged(nameof(RelationshipEdit));
            }
        }

        public ICommand RelationshipSave
        {
            get => _relationshipSave;
            set
            {
                if (object.Equals(_relationshipSave, value))
                    return;

                _relationshipSave = value;
                OnPropertyChanged(nameof(RelationshipSave));
            }
        }

        public ICommand RelationshipDelete
        {
            get => _relationshipDelete;
            set
            {
                if (object.Equals(_relationshipDelete, value))
                    return;

                _relationshipDelete = value;
                OnPropertyChanged(nameof(RelationshipDelete));
            }
        }

        /// <summary>
        /// Returns the shared static array itself, so writing to one of its elements changes it for
        /// every instance.
        /// </summary>
        public KeyValuePair<int, string>[] DecimalValueList => decimalValueList;

        public bool EditEnabled
        {
            get => _editEnabled;
            set
            {
                // Because the bool and Visibility setters compare values, Init raises
                // notifications only for the flags that differ from their current values.
                if (_editEnabled == value)
                    return;

                _editEnabled = value;
                OnPropertyChanged(nameof(EditEnabled));
            }
        }

        public bool GridEnabled
        {
            get => _gridEnabled;
            set
            {
                if (_gridEnabled == value)
                    return;

                _gridEnabled = value;
                OnPropertyChanged(nameof(GridEnabled));
            }
        }

        public Visibility BtnEditVisible
        {
            get => _btnEditVisible;
            set
            {
                if (_btnEditVisible == value)
                    return;

                _btnEditVisible = value;
                OnPropertyChanged(nameof(BtnEditVisible));
            }
        }

        public Visibility BtnSaveVisible
        {
            get => _btnSaveVisible;
            set
            {
                if (_btnSaveVisible == value)
                    return;

                _btnSaveVisible = value;
                OnPropertyChanged(nameof(BtnSaveVisible));
            }
        }

        #endregion
    }
}
