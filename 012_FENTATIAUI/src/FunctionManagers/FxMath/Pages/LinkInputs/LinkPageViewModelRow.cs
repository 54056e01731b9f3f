/*
 * A link-page grid row holding one double value for a linked element, its backing LinkTestDouble,
 * and spin bounds. Both constructors set the same defaults: a range of -1000 to 1000 with a step
 * of 1. These bounds are not checked against TestDouble here. Each property setter skips
 * assignment and notification when the new value equals the old one.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.UI.FunctionManagers;
using FENTATIA.UI.FunctionManagers.LinkPage;

namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.LinkInputs
{
    public class LinkPageViewModelRow : LinkPageViewModelRowBase
    {
        public LinkPageViewModelRow(FENTATIA.Model.Core.IElement iEle, LinkPageViewModelBase vm)
            : base(iEle, vm)
        {
            TestMax = 1000;
            TestMin = -1000;
            TestIncrement = 1;
        }

        public LinkPageViewModelRow(FENTATIA.Model.Core.Signals.ISignal iSig, int priority, FENTATIA.Model.Common.OptionFamilies optf, LinkPageViewModelBase vm)
            : base(iSig, priority, optf, vm)
        {
            TestMax = 1000;
            TestMin = -1000;
            TestIncrement = 1;
        }

        private LinkTestDouble link;
        /// <summary>
        /// Null until OnLoadRow finds a LinkTestDouble or OnSaveRow creates one.
        /// </summary>
        public LinkTestDouble Link
        {
            get { return link; }
            set
            {
                if (Equals(link, value))
                    return;

                link = value;
                OnPropertyChanged("Link");
            }
        }

        private double testDouble;
        public double TestDouble
        {
            get { return testDouble; }
            set
            {
                // This is an exact comparison, and NaN never equals itself, so setting NaN again
                // always raises a notification.
                if (testDouble == value)
                    return;

                testDouble = value;
                OnPropertyChanged("TestDouble");
            }
        }

        private double testMax;
        public double TestMax
        {
            get { return testMax; }
            set
            {
                if (testMax == value)
                    return;

                testMax = value;
                OnPropertyChanged("TestMax");
            }
        }

        private double testMin;
        public double TestMin
        {
            get { return testMin; }
            set
            {
                if (testMin == value)
                    return;

                testMin = value;
                OnPropertyChanged("TestMin");
            }
        }

        private double testIncrement;
        public double TestIncrement
        {
            get { return testIncrement; }
            set
            {
                if (testIncrement == value)
                    return;

                testIncrement = value;
                OnPropertyChanged("TestIncrement");
            }
        }
    }
}
