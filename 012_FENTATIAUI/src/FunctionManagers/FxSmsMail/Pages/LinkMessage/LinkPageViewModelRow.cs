/*
 * Holds one grid row's editable copy of a LinkMessage alongside the stored link itself, so the
 * page can restore values from it or write them back into it. Each setter raises PropertyChanged
 * only on a real change, and strings are compared ordinally. The row never copies between its
 * fields and Link by itself; LinkPageViewModel does every transfer.
 */
using System;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Pages.LinkMessage
{
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        private FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMessage _link;
        private string _frontText;
        private string _postText;
        private bool _val;
        private bool _lc;
        private int _ordinal;

        /// <summary>
        /// Element-based constructor; LinkPageViewModel's row factory uses the signal-based one
        /// below.
        /// </summary>
        public LinkPageViewModelRow(FENTATIA.Model.Core.IElement iEle, LinkPageViewModelBase vm)
            : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(FENTATIA.Model.Core.Signals.ISignal iSig, int priority, FENTATIA.Model.Common.OptionFamilies optf, LinkPageViewModelBase vm)
            : base(iSig, priority, optf, vm)
        {
        }

        /// <summary>
        /// Model object the row was loaded from or saved into; it stays null until one of those
        /// happens, and undo reads its values from it.
        /// </summary>
        public FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.LinkMessage Link
        {
            get { return _link; }
            set
            {
                if (Equals(_link, value)) return;
                _link = value;
                OnPropertyChanged(nameof(Link));
            }
        }

        public string FrontText
        {
            get { return _frontText; }
            set
            {
                // Ordinal comparison, so an edit that only changes letter case still counts as a
                // change.
                if (string.Equals(_frontText, value, StringComparison.Ordinal)) return;
                _frontText = value;
                OnPropertyChanged(nameof(FrontText));
            }
        }

        public string PostText
        {
            get { return _postText; }
            set
            {
                if (string.Equals(_postText, value, StringComparison.Ordinal)) return;
                _postText = value;
                OnPropertyChanged(nameof(PostText));
            }
        }

        public bool Val
        {
            get { return _val; }
            set
            {
                if (_val == value) return;
                _val = value;
                OnPropertyChanged(nameof(Val));
            }
        }

        public bool Lc
        {
            get { return _lc; }
            set
            {
                if (_lc == value) return;
                _lc = value;
                OnPropertyChanged(nameof(Lc));
            }
        }

        /// <summary>
        /// This row's own ordinal value, separate from the base row's Index that load and save map
        /// to the link's Ordinal.
        /// </summary>
        public int Ordinal
        {
            get { return _ordinal; }
            set
            {
                if (_ordinal == value) return;
                _ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }
    }
}
