/*
 * Exposes one DriverGroup as a tree row whose parent is a device row or another group row, with
 * change-notifying properties for the group's settings. The constructor links the row to its
 * parent's node id and then calls DriverEditorRowGroupHelper.InitRowGroup to fill the properties.
 * The edits reach the model in two ways: SaveRow writes the properties onto GroupItem itself,
 * while GetNewUpdatedGroupItem applies the same values to the object returned by MakeShallowCopy.
 * CheckForDriverChanges names the properties that count as group edits.
 */
namespace FENTATIA.UI.ModuleManager.DriverEditor
{
	using System;
	using System.Collections.Generic;
	using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
	using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
	using FENTATIA.UI.ModuleManager.DriverEditor.Panels;
	using FENTATIA.Model.ModbusDrivers;

	public class DriverEditorRowGroup : DriverEditorRowBase
	{
		/// <summary>
		/// The parent row, used only by ParentDriverNode.
		/// </summary>
		private DriverEditorRowBase _RowPar;

		// columns
		private DriverInfo drvInfo;

		private DriverGroup grp;
		private int _GroupType;
		private int _Category = 0;
		private bool _Contributor = false;
		private bool _Enable;
		private bool _IsGroupTemplate = false;
		private bool _IsTemplateOffset = false;
		private int _TemplateOffset = 0;
		private bool _UseStrictFrames = false;
		private List<CalculationFrame> _FrameList;

		/// <summary>
		/// ParentId comes from the parent row's NodeId, so rowBasePar must not be null. _RowPar is
		/// assigned after InitRowGroup, so ParentDriverNode returns null while that helper runs.
		/// </summary>
		public DriverEditorRowGroup(DriverInfo drvInfo, DriverGroup grp, DriverEditorRowBase rowBasePar, int index, DriverEditorViewModel vm)
			: base(vm)
		{
			this.Name = grp.Name;
			this.ParentId = rowBasePar.NodeId;
			this.NodeId = index;
			this.NodeType = RowEnum.Group;
			this.GroupItem = grp;
			this.DriverInfo = drvInfo;
			this.ImageItem = ObjectTypeManager.Instance.LoadImage("ModuleManager/Driver/ItemGroup.svg");
			DriverEditorRowGroupHelper.InitRowGroup(grp, this);
			_RowPar = rowBasePar;
		}


		#region Properties

		
		/// <summary>
		/// Returns the parent's DeviceItem for a device parent and its GroupItem for a group
		/// parent, which covers nested groups. Any other parent type, or no parent yet, gives null.
		/// </summary>
		public DriverTreeNode ParentDriverNode
		{
			get
			{
				if (_RowPar is DriverEditorRowDevice)
				{
					return (_RowPar as DriverEditorRowDevice).DeviceItem;
				}
				else
				{
					if (_RowPar is DriverEditorRowGroup)
					{
						return (_RowPar as DriverEditorRowGroup).GroupItem;
					}
				}
				return null;
			}
		}

		public DriverInfo DriverInfo
		{
			get { return this.drvInfo; }
			set
			{
				if (object.Equals(this.drvInfo, value))
					return;

				this.drvInfo = value;
				OnPropertyChanged("DriverInfo");
			}
		}
		
		/// <summary>
		/// A real change raises "ParentDriverNode" as well as "GroupItem".
		/// </summary>
		public DriverGroup GroupItem
		{
			get { return this.grp; }
			set
			{

				if (object.Equals(this.grp, value))
					return;

				this.grp = value;
				OnPropertyChanged("ParentDriverNode");
				OnPropertyChanged("GroupItem");
			}
		}

		public Int32 GroupType
		{
			get { return _GroupType; }
			set
			{

				if (_GroupType == value)
					return;
				_GroupType = value;
				OnPropertyChanged("GroupType");
			}
		}


		public Int32 Category
		{
			get { return _Category; }
			set
			{
				if (_Category == value)
					return;
				_Category = value;
				OnPropertyChanged("Category");
			}
		}

		public bool Contributor
		{
			get { return _Contributor; }
			set
			{
				if (_Contributor == value)
					return;
				_Contributor = value;
				OnPropertyChanged("Contributor");
			}
		}

		public bool Enable
		{
			get { return _Enable; }
			set
			{
				if (_Enable == value)
					return;
				_Enable = value;
				OnPropertyChanged("Enable");
			}
		}

		public bool IsGroupTemplate
		{
			get { return _IsGroupTemplate; }
			set
			{
				if (_IsGroupTemplate == value)
					return;
				_IsGroupTemplate = value;
				OnPropertyChanged("IsGroupTemplate");
			}
		}

		public bool IsTemplateOffset
		{
			get { return _IsTemplateOffset; }
			set
			{
				if (_IsTemplateOffset == value)
					return;
				_IsTemplateOffset = value;
				OnPropertyChanged("IsTemplateOffset");
			}
		}

		public Int32 TemplateOffset
		{
			get { return _TemplateOffset; }
			set
			{
				if (_TemplateOffset == value)
					return;
				_TemplateOffset = value;
				OnPropertyChanged("TemplateOffset");
			}
		}

		public bool UseStrictFrames
		{
			get { return _UseStrictFrames; }
			set
			{
				if (_UseStrictFrames == value)
					return;
				_UseStrictFrames = value;
				OnPropertyChanged("UseStrictFrames");
			}
		}

		/// <summary>
		/// The setter compares references, so adding or removing items in the same list raises no
		/// notification.
		/// </summary>
		public List<CalculationFrame> FrameList
		{
			get { return _FrameList; }
			set
			{
				if (_FrameList == value)
					return;
				_FrameList = value;
				OnPropertyChanged("FrameList");
			}
		}

	  #endregion

		protected override IPanelRowUc OnGetPanelRow()
		{
			if (PanelRow == null)
				PanelRow = new DriverEditor.Panels.RowGroup.PanelRowGroupUc(this);
			PanelRow.GetViewModel().Reload();
			return PanelRow;
		}

		/// <summary>
		/// Writes onto GroupItem in place. It assigns the same fields as GetNewUpdatedGroupItem, so
		/// a new property must be added to both.
		/// </summary>
		public override void SaveRow()
		{
			GroupItem.Name = Name;
			GroupItem.GroupType = (GroupType)GroupType;
			GroupItem.Category = (CategoryType)Category;
			GroupItem.Enable = Enable;
			GroupItem.Contributive = Contributor;
			GroupItem.IsGroupTemplate = IsGroupTemplate;
			GroupItem.IsTemplateOffset = IsTemplateOffset;
			GroupItem.TemplateOffset = TemplateOffset;
			GroupItem.UseStrictFrames = UseStrictFrames;
		}

		/// <summary>
		/// Check if row is a new row
		/// If the Pk value is 0 row is new row
		/// </summary>
		public override bool IsNewRow()
		{
			return (this.GroupItem.IdDriver == 0);
		}

		/// <summary>
		/// The assignments go to the object returned by MakeShallowCopy rather than to GroupItem,
		/// so the row's model stays as loaded until SaveRow runs.
		/// </summary>
		public DriverGroup GetNewUpdatedGroupItem()
		{
			DriverGroup grp = GroupItem.MakeShallowCopy();
			grp.Name = Name;
			grp.GroupType = (GroupType)GroupType;
			grp.Category = (CategoryType)Category;
			grp.Enable = Enable;
			grp.Contributive = Contributor;
			grp.IsGroupTemplate = IsGroupTemplate;
			grp.IsTemplateOffset = IsTemplateOffset;
			grp.TemplateOffset = TemplateOffset;
			grp.UseStrictFrames = UseStrictFrames;
			return grp;
		}
		
		/// <summary>
		/// Name and FrameList are not listed here, so the base class decides whether they count as
		/// edits.
		/// </summary>
		protected override bool CheckForDriverChanges(string propertyName)
		{
			switch (propertyName)
			{
				case "GroupType":
				case "Category":
				case "Contributor":
				case "Enable":
				case "IsGroupTemplate":
				case "UseStrictFrames":
				case "IsTemplateOffset":
				case "TemplateOffset":
					return true;
			}
			return base.CheckForDriverChanges(propertyName);
		}
	}
}
