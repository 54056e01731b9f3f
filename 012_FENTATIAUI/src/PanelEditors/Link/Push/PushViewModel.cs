/*
 * Edits a push link by mirroring its Inverted flag and four command slots (rising, click, long,
 * very long) as bindable properties, each command wrapped in an ActionPanelViewModel built by
 * LinkEditorHelper.LoadCommand. The base panel's hooks move data in both directions. Reload,
 * default and copy update the existing panels in place, and save writes each panel's command back
 * into the LinkPush. When the link is not a LinkPush, the panels are never created, so every hook
 * reaches them through null-conditional calls.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.PanelEditors.ActionPanels;

namespace FENTATIA.UI.PanelEditors.Link.Push
{
	public class PushViewModel : LinkPanelBaseViewModel
	{
		public PushViewModel(BaseLink link, FnBase fun) : base(link, fun, null)
		{
			// For any other link type, Inverted stays false and all four action panels stay null.
			if (_LinkBase is not LinkPush push) return;
			Inverted     = push.Inverted;
			ActionRising = LinkEditorHelper.LoadCommand(_fun, push.Rising);
			ActionClick  = LinkEditorHelper.LoadCommand(_fun, push.Click);
			ActionLong   = LinkEditorHelper.LoadCommand(_fun, push.Long);
			ActionVeryLong = LinkEditorHelper.LoadCommand(_fun, push.VeryLong);
		}


		protected override void OnReload()
		{
			if (_LinkBase is not LinkPush push) return;
			Inverted = push.Inverted;
			ActionRising?.Reload();
			ActionClick?.Reload();
			ActionLong?.Reload();
			ActionVeryLong?.Reload();
		}


		protected override void OnDefault()
		{
			// Defaults come from the function, not from the link. A null function or a non-push
			// default leaves the current values untouched.
			if (_fun?.GeDefaultLinkCommandPush() is not LinkPush push) return;
			Inverted = push.Inverted;
			// The panels are kept and only fed the default commands, so the view stays bound to
			// the same panel objects.
			ActionRising?.PasteCommand(push.Rising);
			ActionClick?.PasteCommand(push.Click);
			ActionLong?.PasteCommand(push.Long);
			ActionVeryLong?.PasteCommand(push.VeryLong);
		}


		protected override void OnRefresh()
		{
			ActionRising?.Refresh();
			ActionClick?.Refresh();
			ActionLong?.Refresh();
			ActionVeryLong?.Refresh();
		}


		protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
		{
			// Copying from a panel of another type is silently ignored.
			if (vb is not PushViewModel lvm) return;
			Inverted = lvm.Inverted;
			ActionRising?.CopyFrom(lvm.ActionRising);
			ActionClick?.CopyFrom(lvm.ActionClick);
			ActionLong?.CopyFrom(lvm.ActionLong);
			ActionVeryLong?.CopyFrom(lvm.ActionVeryLong);
		}


		protected override void OnSave()
		{
			if (_LinkBase is not LinkPush push) return;
			push.Inverted = Inverted;
			// A missing panel writes null into its slot on the link.
			push.Rising = ActionRising?.SaveAndGetCommand();
			push.Click = ActionClick?.SaveAndGetCommand();
			push.Long = ActionLong?.SaveAndGetCommand();
			push.VeryLong = ActionVeryLong?.SaveAndGetCommand();
		}



		private bool _inverted;
		public bool Inverted
		{
			get => _inverted;
			set
			{
				// Assigning the current value raises no change notification.
				if (_inverted == value) return;
				_inverted = value;
				OnPropertyChanged();
			}
		}


		private ActionPanelViewModel _actionRising;
		public ActionPanelViewModel ActionRising
		{
			get => _actionRising;
			set
			{
				// Assigning the same panel again raises no notification.
				if (Equals(_actionRising, value)) return;
				_actionRising = value;
				OnPropertyChanged();
			}
		}



		private ActionPanelViewModel _actionClick;
		public ActionPanelViewModel ActionClick
		{
			get => _actionClick;
			set
			{
				if (Equals(_actionClick, value)) return;
				_actionClick = value;
				OnPropertyChanged();
			}
		}



		private ActionPanelViewModel _actionLong;
		public ActionPanelViewModel ActionLong
		{
			get => _actionLong;
			set
			{
				if (Equals(_actionLong, value)) return;
				_actionLong = value;
				OnPropertyChanged();
			}
		}


		private ActionPanelViewModel _actionVeryLong;
		public ActionPanelViewModel ActionVeryLong
		{
			get => _actionVeryLong;
			set
			{
				if (Equals(_actionVeryLong, value)) return;
				_actionVeryLong = value;
				OnPropertyChanged();
			}
		}
	}
}
