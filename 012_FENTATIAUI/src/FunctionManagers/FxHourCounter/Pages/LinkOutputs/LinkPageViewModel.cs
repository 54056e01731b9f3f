/*
 * Adds an output type and an inverted flag to each row of the base link page for hour-counter
 * outputs. Loading copies those two fields from the row's LinkHourCounterOutputs link. Saving
 * writes them back, together with the signal's UId, creating the link when it is missing, and then
 * adds the link to the local group. OutputTypeList maps the int output type to its label.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Pages.LinkOutputs
{
    public class LinkPageViewModel : LinkPageViewModelBase
    {
        public LinkPageViewModel(LocalGroupOptions localGroup, LocalGroupSignals signalGroup, FunctionManagerBaseViewModel fmvm)
            : base(localGroup, signalGroup, fmvm)
        {
            // Fixed choices for a row's output type; a new row's OutputType of 0 therefore shows
            // as Alarm.
            OutputTypeList = new Dictionary<int, string>();
            OutputTypeList.Add(0, "Alarm");
            OutputTypeList.Add(1, "Warning");
        }

        protected override LinkPageViewModelRowBase OnCreateRow(ISignal iSig, int priority, OptionFamilies optf)
        {
            return new LinkPageViewModelRow(iSig, priority, optf, this);
        }

        protected override void OnLoadRow(LinkPageViewModelRowBase rowBase, BaseLink link)
        {
            // A direct cast, so the null check only catches a null rowBase; a row of another type
            // throws InvalidCastException.
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // When the link is not a LinkHourCounterOutputs, Link becomes null and the row keeps
            // its current OutputType and Inverted.
            row.Link = link as LinkHourCounterOutputs;
            if (row.Link != null)
            {
                row.OutputType = row.Link.OutputType;
                row.Inverted = row.Link.Inverted;
            }
        }

        protected override void OnSaveRow(LinkPageViewModelRowBase rowBase)
        {
            var row = (LinkPageViewModelRow)rowBase;
            if (row == null)
                return;

            // A row without a loaded link gets a new one, so each row reaching this point ends up
            // in the local group.
            if (row.Link == null)
                row.Link = new LinkHourCounterOutputs();

            row.Link.OutputType = row.OutputType;
            row.Link.Inverted = row.Inverted;
            row.Link.Id = row.Signal.UId;

            LocalGroup.AddToLinks(row.Link);
        }

        #region propiedades personalizadas

        private IDictionary<int, string> moo_OutputTypeList;
        public IDictionary<int, string> OutputTypeList
        {
            get { return moo_OutputTypeList; }
            set
            {
                if (Equals(moo_OutputTypeList, value)) return;
                moo_OutputTypeList = value;
                OnPropertyChanged("OutputTypeList");
            }
        }

        #endregion

    }


    /// <summary>
    /// One grid row: a signal plus its editable output type and inversion, and the link they are
    /// loaded from and saved to.
    /// </summary>
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        private LinkHourCounterOutputs mop_Link;
        private int moq_OutputType;
        private bool mor_Inverted;


        /// <summary>
        /// Builds a row from a plain element; OnCreateRow only uses the signal constructor.
        /// </summary>
        public LinkPageViewModelRow(Model.Core.IElement iEle, LinkPageViewModelBase vm)
            : base(iEle, vm)
        {
        }

        public LinkPageViewModelRow(ISignal iSig, int priority, OptionFamilies optf,LinkPageViewModelBase vm)
            : base(iSig, priority, optf,vm)
        {
        }

        public LinkHourCounterOutputs Link
        {
            get { return mop_Link; }
            set
            {
                if (Equals(mop_Link, value)) return;
                mop_Link = value;
                OnPropertyChanged("Link");
            }
        }

        public int OutputType
        {
            get { return moq_OutputType; }
            set
            {
                if (moq_OutputType == value) return;
                moq_OutputType = value;
                OnPropertyChanged("OutputType");
            }
        }

        public bool Inverted
        {
            get { return mor_Inverted; }
            set
            {
                if (mor_Inverted == value) return;
                mor_Inverted = value;
                OnPropertyChanged("Inverted");
            }
        }
    }
}
