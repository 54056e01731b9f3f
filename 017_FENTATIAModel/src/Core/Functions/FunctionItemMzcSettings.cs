/*
 * Holds six integer range options for one function item. Each option is built in the constructor
 * against the owning function, exposed through a property that raises a change notice, and reset
 * together by Reset. Reset clears the inherited state first and then each option. Error checking
 * and updating from another item add nothing of their own here.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    public class FunctionItemMzcSettings : FunctionItemValued
	{
		private OptionRangeValued<int> _totalZoneBays;
        private OptionRangeValued<int> _maxCarsInTransit;
        private OptionRangeValued<int> _maxOverTotalAvailable;
        private OptionRangeValued<int> _overWriteAvailableBays;
        private OptionRangeValued<int> _overWriteCarInTransit;
        private OptionRangeValued<int> _overWriteOverTotalAvailable;

        /// <summary>
        /// All six options get the same function and option family, so every field is non-null once
        /// construction ends; fun, ordinal and name also go to the base item.
        /// </summary>
        public FunctionItemMzcSettings(Interfaces.IFunction fun, int ordinalCounter, string name)
            : base(fun, ordinalCounter, name)
		{
			_totalZoneBays = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
            _maxCarsInTransit = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
            _maxOverTotalAvailable = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
            _overWriteAvailableBays = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
            _overWriteCarInTransit = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
            _overWriteOverTotalAvailable = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeDouble);
		}

		#region Errors
		/// <summary>
		/// The body is empty and does not call the base, so none of the six options are checked
		/// here.
		/// </summary>
		public override void UpdateErrors()
		{
		}
		#endregion


		#region Update

		/// <summary>
		/// Nothing is copied from fi, so all six options keep their current values after an update
		/// from another item.
		/// </summary>
		protected override void OnUpdateFrom(FunctionItem fi)
        {

		}


		#endregion

        #region Properties

        public OptionRangeValued<int> TotalZoneBays
        {
            get
            {
                return _totalZoneBays;
            }

            // The notice is raised only when the new value differs from the stored one under the
            // != operator, so assigning the same option again stays silent. The five properties
            // below follow the same pattern.
            set
            {
                if (_totalZoneBays != value)
                {
                    // Later Reset calls act on this new instance, not on the one built in the
                    // constructor.
                    _totalZoneBays = value;
                    OnPropertyChanged("TotalZoneBays");
                }
            }
        }
        public OptionRangeValued<int> MaxCarsInTransit
        {
            get
            {
                return _maxCarsInTransit;
            }

            set
            {
                if (_maxCarsInTransit != value)
                {
                    _maxCarsInTransit = value;
                    OnPropertyChanged("MaxCarsInTransit");
                }
            }
        }
        public OptionRangeValued<int> MaxOverTotalAvailable
        {
            get
            {
                return _maxOverTotalAvailable;
            }

            set
            {
                if (_maxOverTotalAvailable != value)
                {
                    _maxOverTotalAvailable = value;
                    OnPropertyChanged("MaxOverTotalAvailable");
                }
            }
        }

        public OptionRangeValued<int> OverWriteAvailableBays
        {
            get
            {
                return _overWriteAvailableBays;
            }

            set
            {
                if (_overWriteAvailableBays != value)
                {
                    _overWriteAvailableBays = value;
                    OnPropertyChanged("OverWriteAvailableBays");
                }
            }
        }
        public OptionRangeValued<int> OverWriteCarInTransit
        {
            get
            {
                return _overWriteCarInTransit;
            }

            set
            {
                if (_overWriteCarInTransit != value)
                {
                    _overWriteCarInTransit = value;
                    OnPropertyChanged("OverWriteCarInTransit");
                }
            }
        }
        public OptionRangeValued<int> OverWriteOverTotalAvailable
        {
            get
            {
                return _overWriteOverTotalAvailable;
            }

            set
            {
                if (_overWriteOverTotalAvailable != value)
                {
                    _overWriteOverTotalAvailable = value;
                    OnPropertyChanged("OverWriteOverTotalAvailable");
                }
            }
        }

        #endregion

        #region Reset

        /// <summary>
        /// An option assigned through a setter is reset too. If a setter stored null, the matching
        /// Reset call here throws a NullReferenceException.
        /// </summary>
        public override void Reset()
		{
			base.Reset();
			_totalZoneBays.Reset();
			_maxCarsInTransit.Reset();
			_maxOverTotalAvailable.Reset();

            _overWriteAvailableBays.Reset();
            _overWriteCarInTransit.Reset();
            _overWriteOverTotalAvailable.Reset();
        }

		#endregion

	}
}
