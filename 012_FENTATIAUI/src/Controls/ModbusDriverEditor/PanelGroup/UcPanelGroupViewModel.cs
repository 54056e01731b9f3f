/*
 * Edits one driver group node from the driver tree through bindable properties. InitPanelData
 * copies the selected node's DriverGroup into these properties and shows or hides the panel
 * sections by group type. GetPanelData writes the edited values back into the same DriverGroup and
 * flags the tree node as changed when any field differs. Category and write-frame init mode
 * choices are lists built from enums in the constructor, and each item's Id holds the enum's
 * integer value. The dependency list holds sibling groups from the parent driver configuration,
 * and the Ids of its checked items become the group's dependencies.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree;

namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelGroup
{
	public class UcPanelGroupViewModel : UcPanelViewModelBase
	{
		/// <summary>
		/// Set only by InitPanelData and shared by every later call. While it is null, GetPanelData
		/// writes nothing and returns null.
		/// </summary>
		private TreeNodeViewModel _groupNodeData = null;
		/// <summary>
		/// Visibility defaults to Visible, so these three sections show until InitPanelData sets
		/// them, while the two write-frame sections below start collapsed.
		/// </summary>
		private Visibility _categoryVisibility;
		private Visibility _contributorVisibility;
		private Visibility _dependencesVisibility;
		private Visibility _writeRefreshTimerVisibility = Visibility.Collapsed;
		private Visibility _writeFrameInitModeVisibility = Visibility.Collapsed;
		private bool _contributorIsEnable = true;
		private string _name;
		private string _groupType;
		private bool _enable;
		private bool _contributor;
		private int _writeRefreshTimer;
		private AsyncObservableCollection<PanelInputItem> _categories;
		private PanelInputItem _categorySelectedItem;
		private AsyncObservableCollection<PanelInputItem> _dependenciesSource;
		private AsyncObservableCollection<PanelInputItem> _writeFrameInitModeSource;
		private PanelInputItem _writeFrameInitModeSelectedItem;

		/// <summary>
		/// Each enum value becomes one item whose Id is its integer value. Init mode labels use the
		/// enum description, while category labels use the name. The first item is selected so the
		/// Get…SelectedItem casts have a value before any node is loaded, which needs each enum to
		/// have at least one value.
		/// </summary>
		public UcPanelGroupViewModel()
		{
			CategorySource = new AsyncObservableCollection<PanelInputItem>();
			foreach (var e in Enum<FENTATIA.ObjectModel.ModbusDriverEditor.Common.CategoryType>.EnumToList()) { CategorySource.Add(new PanelInputItem { Id = (int)e, Key = e.ToString(), Label = e.ToString(), IsChecked = false }); }

			CategorySelectedItem = CategorySource[0];

			WriteFrameInitModeSource = new AsyncObservableCollection<PanelInputItem>();
            foreach (var e in Enum<WriteFrameInitMode>.EnumToList()) { WriteFrameInitModeSource.Add(new PanelInputItem { Id = (int)e, Key = e.ToString(), Label = e.GetDescription(), IsChecked = false }); }

            WriteFrameInitModeSelectedItem = WriteFrameInitModeSource[0];

            // Stays empty until SetDependenciesSource fills it for a loaded node.
            DependenciesSource = new AsyncObservableCollection<PanelInputItem>();
		}

		/// <summary>
		/// Each setter in this class returns early on an equal value and raises PropertyChanged
		/// only on a real change.
		/// </summary>
		public Visibility CategoryVisibility
		{
			get => _categoryVisibility;
			set
            {
				if (_categoryVisibility == value) return;

				_categoryVisibility = value;
				OnPropertyChanged("CategoryVisibility");
			}
		}

		public Visibility ContributorVisibility
		{
			get => _contributorVisibility;
			set
			{
				if (_contributorVisibility == value) return;

				_contributorVisibility = value;
				OnPropertyChanged("ContributorVisibility");
			}
		}

		public Visibility DependencesVisibility
		{
			get => _dependencesVisibility;
			set
			{
				if (_dependencesVisibility == value) return;

				_dependencesVisibility = value;
				OnPropertyChanged("DependencesVisibility");
			}
		}

		public Visibility WriteRefreshTimerVisibility
		{
			get => _writeRefreshTimerVisibility;
			set
			{
				if (_writeRefreshTimerVisibility == value) return;

				_writeRefreshTimerVisibility = value;
				OnPropertyChanged("WriteRefreshTimerVisibility");
			}
		}

		public Visibility WriteFrameInitModeVisibility
		{
			get => _writeFrameInitModeVisibility;
			set
			{
				if (_writeFrameInitModeVisibility == value) return;

				_writeFrameInitModeVisibility = value;
				OnPropertyChanged("WriteFrameInitModeVisibility");
			}
		}

		public bool ContributorIsEnable
		{
			get => _contributorIsEnable;
			set
			{
				if (_contributorIsEnable == value) return;

				_contributorIsEnable = value;
				OnPropertyChanged("ContributorIsEnable");
			}
		}

		public string Name
        {
			get => _name;
			set
            {
				// string.Equals here is ordinal and treats two nulls as equal.
				if (string.Equals(_name, value)) return;

				_name = value;
                OnPropertyChanged("Name");
			}
        }

		/// <summary>
		/// Holds the enum's description text rather than its name; GetPanelData maps it back by
		/// matching descriptions.
		/// </summary>
		public string GroupType
        {
			get => _groupType;
			set
			{
				if (string.Equals(_groupType, value)) return;

				_groupType = value;
				OnPropertyChanged("GroupType");
			}
		}

		public bool Enable
		{
			get => _enable;
			set
			{
				if (_enable == value) return;

				_enable = value;
				OnPropertyChanged("Enable");
			}
		}

		public bool Contributor
		{
			get => _contributor;
			set
			{
				if (_contributor == value) return;

				_contributor = value;
				OnPropertyChanged("Contributor");
			}
		}

		public int WriteRefreshTimer
		{
			get => _writeRefreshTimer;
			set
			{
				if (_writeRefreshTimer == value) return;

				_writeRefreshTimer = value;
				OnPropertyChanged("WriteRefreshTimer");
			}
		}

		public AsyncObservableCollection<PanelInputItem> CategorySource
		{
			get => _categories;
			set
			{
				if (Equals(_categories, value)) return;

				_categories = value;
				OnPropertyChanged("CategorySource");
			}
		}

		public PanelInputItem CategorySelectedItem
		{
			get => _categorySelectedItem;
			set
			{
				if (Equals(_categorySelectedItem, value)) return;

				_categorySelectedItem = value;
				OnPropertyChanged("CategorySelectedItem");
			}
		}

		public AsyncObservableCollection<PanelInputItem> DependenciesSource
		{
			get => _dependenciesSource;
			set
			{
				if (Equals(_dependenciesSource, value)) return;

				_dependenciesSource = value;
				OnPropertyChanged("DependenciesSource");
			}
		}

		public AsyncObservableCollection<PanelInputItem> WriteFrameInitModeSource
		{
			get => _writeFrameInitModeSource;
			set
			{
				if (Equals(_writeFrameInitModeSource, value)) return;

				_writeFrameInitModeSource = value;
				OnPropertyChanged("WriteFrameInitModeSource");
			}
		}

		public PanelInputItem WriteFrameInitModeSelectedItem
		{
			get => _writeFrameInitModeSelectedItem;
			set
			{
				if (Equals(_writeFrameInitModeSelectedItem, value)) return;

				_writeFrameInitModeSelectedItem = value;
				OnPropertyChanged("WriteFrameInitModeSelectedItem");
			}
		}

		/// <summary>
		/// The changed flag is reset first, and each field that differs sets it again, so it ends
		/// as yes only if this call changed something. For example, toggling only Enable gives
		/// exactly one SetChangedYes.
		/// </summary>
		public TreeNodeViewModel GetPanelData()
        {
			if (_groupNodeData != null && _groupNodeData.NodeData != null)
			{
				 _groupNodeData.SetChangedNo();
				var node = (DriverGroup)_groupNodeData.NodeData;
				if (node.Name != Name)
				{
					node.Name = Name;
					// The tree node's NodeName is updated too, so the tree label follows the
					// edited name.
					_groupNodeData.NodeName = Name;
					_groupNodeData.SetChangedYes();
				}

				// If no enum description matches, SingleOrDefault gives the enum's default value.
				// If two values share a description, it throws.
				var grpType = Enum<FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType>.EnumToList().SingleOrDefault(val => val.GetDescription() == GroupType);
				if (node.GroupType != grpType)
				{
					node.GroupType = grpType;
					_groupNodeData.SetChangedYes();
				}

				var category = GetCategorySelectedItem();
				if (node.Category != category)
				{
					node.Category = category;
					_groupNodeData.SetChangedYes();
				}

				if (node.Enable != Enable)
				{
					node.Enable = Enable;
					_groupNodeData.SetChangedYes();
				}

				if (node.Contributive != Contributor)
				{
					node.Contributive = Contributor;
					_groupNodeData.SetChangedYes();
				}

				// ToList runs the lazy iterator once, so the list that is compared is the same one
				// that gets stored.
				var deps = GetDependenciesSource().ToList();
				if (!node.Dependencies.IsEqualTo(deps))
				{
					node.Dependencies = deps;
					_groupNodeData.SetChangedYes();
				}

				var  initMode = GetWriteFrameInitModeSelectedItem();
				if (node.WriteFrameInitMode != initMode)
				{
					node.WriteFrameInitMode = initMode;
					_groupNodeData.SetChangedYes();
				}

				if (node.WriteFrameRefreshTimer != WriteRefreshTimer)
				{
					node.WriteFrameRefreshTimer = WriteRefreshTimer;
					_groupNodeData.SetChangedYes();
				}
			}

			// The same node object that was passed to InitPanelData, now carrying any edits.
			return _groupNodeData;
		}

		/// <summary>
		/// A null node or NodeData returns early and leaves the earlier node and fields in place.
		/// The node is stored first, and the category is selected before the contributor and
		/// dependency steps, because both of those read the selected category.
		/// </summary>
		public void InitPanelData(TreeNodeViewModel selectedNodeItem)
        {
			if (selectedNodeItem == null || selectedNodeItem.NodeData == null) return;
			_groupNodeData = selectedNodeItem;

			// NodeData must be a DriverGroup, or this cast throws InvalidCastException.
			var node = (DriverGroup)_groupNodeData.NodeData;

			Name = _groupNodeData.NodeName;
			GroupType = node.GroupType.GetDescription();
			
			SetCategorySelectedItem(node.Category);
			SetContributorCheckBoxEnabling();
			Enable = node.Enable;
			Contributor = node.Contributive;
			SetDependenciesSource(node.Dependencies);
			SetWriteFrameInitModeSelectedItem(node.WriteFrameInitMode);
			WriteRefreshTimer = node.WriteFrameRefreshTimer;

            // Transaction groups hide all five optional sections.
            if (node.GroupType == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.TransactionType)
			{
				CategoryVisibility = Visibility.Collapsed;
				ContributorVisibility = Visibility.Collapsed;
				DependencesVisibility = Visibility.Collapsed;
				WriteRefreshTimerVisibility = Visibility.Collapsed;
                WriteFrameInitModeVisibility = Visibility.Collapsed;
            }
			else if (node.GroupType == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.ReadFrameType
                       || node.GroupType == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.WriteFrameType
                       || node.GroupType == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.WrSingleType
                       || node.GroupType == FENTATIA.ObjectModel.ModbusDriverEditor.Common.GroupType.WrMultipleType)
			{
				// Read, write and single or multiple write groups show only the write timer and
				// init mode.
				CategoryVisibility = Visibility.Collapsed;
				ContributorVisibility = Visibility.Collapsed;
				DependencesVisibility = Visibility.Collapsed;
                WriteRefreshTimerVisibility = Visibility.Visible;
                WriteFrameInitModeVisibility = Visibility.Visible;
            }
			else
			{
				// Any other group type shows category, contributor and dependencies.
				CategoryVisibility = Visibility.Visible;
				ContributorVisibility = Visibility.Visible;
				DependencesVisibility = Visibility.Visible;
                WriteRefreshTimerVisibility = Visibility.Collapsed;
                WriteFrameInitModeVisibility = Visibility.Collapsed;
            }
		}

		/// <summary>
		/// The contributor checkbox is disabled only when the category is Common.
		/// </summary>
		private bool SetContributorCheckBoxEnabling()
        {
			if (GetCategorySelectedItem() == CategoryType.Common)
				ContributorIsEnable = false;
			else
				ContributorIsEnable = true;

			return ContributorIsEnable;
		}

		
		#region Category

		/// <summary>
		/// A linear search for the item whose Id equals the enum's integer value. If none matches,
		/// the current selection stays.
		/// </summary>
		private void SetCategorySelectedItem(CategoryType idTypeLabel)
        {
			for (int i = 0; i < CategorySource.Count(); i++)
            {
				if (CategorySource.ElementAt(i).Id == (int) idTypeLabel)
                {
					CategorySelectedItem = CategorySource.ElementAt(i);
					break;
                }
            }
		}

		private CategoryType GetCategorySelectedItem()
        {
			// The reverse of SetCategorySelectedItem: the item's Id is cast back to the enum.
			return (CategoryType)CategorySelectedItem.Id;
		}

		#endregion

		#region InitMode

		private void SetWriteFrameInitModeSelectedItem(WriteFrameInitMode initMode)
		{
			for (int i = 0; i < WriteFrameInitModeSource.Count(); i++)
			{
				if (WriteFrameInitModeSource.ElementAt(i).Id == (int)initMode)
				{
					WriteFrameInitModeSelectedItem = WriteFrameInitModeSource.ElementAt(i);
					break;
				}
			}
		}

		private WriteFrameInitMode GetWriteFrameInitModeSelectedItem()
		{
			// Casts the selected item's Id back to WriteFrameInitMode, the reverse of the setter
			// above.
			return (WriteFrameInitMode)WriteFrameInitModeSelectedItem.Id;
		}

		#endregion

		#region Dependencies

		/// <summary>
		/// Rebuilds the list from scratch. A Communication group gets no candidates. Any other
		/// group lists its siblings under the same parent configuration, minus itself, ordered by
		/// category, and keeps only those whose category is strictly greater. For example, with
		/// categories valued 0, 1 and 2 and this group at 1, only siblings at 2 appear.
		/// </summary>
		private void SetDependenciesSource(List<int> dependencies)
        {
			DependenciesSource.Clear();

			if (_groupNodeData != null && _groupNodeData.NodeData != null)
			{
				var category = GetCategorySelectedItem();

				if (category != CategoryType.Communication)
				{
					// The parent is found by ParentId in the tree list. If there is no parent, the
					// list stays empty. If two tree nodes share that id, SingleOrDefault throws.
					var parentNode = _mainViewModel.PnlDriverTreeViewModel.TreeListSource.SingleOrDefault(node => node.NodeId == _groupNodeData.ParentId);

					if (parentNode != null)
					{
						var driverConfig = (DriverConfiguration)parentNode.NodeData;
						foreach (var grp in driverConfig.GroupList.Where(g => g.IdDriverGroup != ((DriverGroup)_groupNodeData.NodeData).IdDriverGroup).OrderBy(g => g.Category))
						{
							if (grp.Category > category)
							{
								DependenciesSource.Add(new PanelInputItem
									{ Label = grp.Name, Id = grp.IdDriverGroup, Key = grp.Name, IsChecked = dependencies != null ? dependencies.Exists(depId => depId == grp.IdDriverGroup) : false });
								
                            }
						}
					}
				}
			}
		}
		
		/// <summary>
		/// A lazy iterator that yields the Ids of checked items in list order, or nothing when the
		/// collection is null.
		/// </summary>
		private System.Collections.Generic.IEnumerable<int> GetDependenciesSource()
        {
			if (DependenciesSource != null)
            {
                foreach (var pii in DependenciesSource.Where(d => d.IsChecked))
                {
                    yield return pii.Id;
                }
            }
        }

		public void OnCategoryChanged()
        {
            // The argument is materialised with ToList before SetDependenciesSource clears the
            // collection, so current checks carry over to groups that are still eligible under the
            // new category.
            SetDependenciesSource(GetDependenciesSource().ToList());
        }
		#endregion
	}
}
