/*
 * Holds a single boolean default-output-status option for this function item, created directly
 * instead of through the option factory and exposed with change notification. Refreshing errors
 * and updating from another item do nothing here.
 */
using System;

using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    [Serializable]
    public class FunctionItemTwinAnDigDisableSignalsOptions : FunctionItemValued
    {

        #region Variables

        OptionSingleValued<bool> _defaultOutputStatus;

        #endregion

        #region Constructors


        public FunctionItemTwinAnDigDisableSignalsOptions(FENTATIA.Model.Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // Built with the OptionSingleValued constructor and the SingleValuedBool family. No
            // cast is involved, so the field is never null after construction.
            _defaultOutputStatus = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }
        #endregion


        #region FunctionItem overrides

        public override void UpdateErrors()
        {
        }

        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }


        #endregion

        #region Properties

        public OptionSingleValued<bool> DefaultOutputStatus
        {
            get
            {
                return _defaultOutputStatus;
            }

            set
            {
                // Notifies listeners only when a different option object is assigned.
                if (_defaultOutputStatus != value)
                {
                    _defaultOutputStatus = value;
                    OnPropertyChanged("DefaultOutputStatus");
                }
            }
        }



        #endregion

    }
}
