/*
 * Edits a feedback link through the base link panel's reload, copy and save steps. Reload reads
 * Inverted from the link, copy takes it from another feedback panel, and save writes it to the
 * link. Each step does nothing when the object it gets is of another type.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.Feedback
{
	/// <summary>
	/// Edits a feedback link; only the inverted flag is shown and kept in the view model until
	/// saved.
	/// </summary>
	public class FeedbackViewModel : LinkPanelBaseViewModel
	{
		public FeedbackViewModel(BaseLink link, FnBase fun) : base(link, fun)
		{
			Reload();
		}

		#region From base class

		protected override void OnReload()
		{
			// When the base link is not a LinkFeedback, the method returns and Inverted keeps its
			// current value.
			LinkFeedback link = _LinkBase as LinkFeedback;
			if (link == null) return;

			Inverted = link.Inverted;
		}

		protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
		{
			// Copying only works from another feedback panel, and any other panel type is ignored.
			FeedbackViewModel model = vb as FeedbackViewModel;
			if (model == null) return;

			Inverted = model.Inverted;
		}

		protected override void OnSave()
		{
			LinkFeedback link = _LinkBase as LinkFeedback;
			if (link == null) return;

			// This is the only place the link is changed, so edits made before OnSave stay in the
			// view model.
			link.Inverted = Inverted;
		}

		#endregion

		#region Property

		private bool _Inverted;
		public bool Inverted
		{
			get { return _Inverted; }
			set
			{
				// Setting the same value raises no change notification.
				if (_Inverted == value) return;

				_Inverted = value;
				OnPropertyChanged(nameof(Inverted));
			}
		}

		#endregion //Property
	}
}
