/*
 * Edits the single Inverted flag of an output link through the same reload, default, copy and save
 * hooks used by the digital alarm editor. The value moves into the view model on reload, default
 * or copy, and reaches the link only in OnSave; the refresh hook is empty.
 */
using FENTATIA.Model.Core.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.UI.PanelEditors.Link.DigitalOutput
{

	public class DigitalOutputViewModel : LinkPanelBaseViewModel
	{
		public DigitalOutputViewModel(BaseLink link, FnBase fun) : base(link,fun)
		{
			Reload();
		}

        #region From base class

        protected override void OnReload()
		{
			LinkOutput link = _LinkBase as LinkOutput;
			if (link == null) return;

			Inverted = link.Inverted;
		}

		protected override void OnDefault()
		{
			// A null _fun, or a default that is not a LinkOutput, leaves Inverted unchanged.
			LinkOutput link = _fun?.GeDefaultLinkOutputDigital() as LinkOutput;
			if(link == null) return;

			Inverted = link.Inverted;
		}

		protected override void OnRefresh()
		{
			
		}

		protected override void OnCopyFrom(LinkPanelBaseViewModel vb)
		{
			DigitalOutputViewModel model = vb as DigitalOutputViewModel;
			if (model == null) return;

			Inverted = model.Inverted;
		}

		protected override void OnSave()
		{
			// Writes back only when the wrapped link is a LinkOutput.
			LinkOutput link = _LinkBase as LinkOutput;
			if (link == null) return;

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
				if(_Inverted == value) return;

				_Inverted = value;
                OnPropertyChanged(nameof(Inverted));
            }
		}
		#endregion //Property
	}
}
