/*
 * Keeps five option objects for an output group, each built in the constructor against the owning
 * function with a range or boolean option family. Reset returns the base item and then each option
 * to its initial state. UpdateErrors and OnUpdateFrom add nothing, so the item reports no errors
 * of its own and copies nothing from another item.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Core.Functions
{
    /// <summary>
    /// The options of a group of twin outputs: the range the recalculation signal is read in, how
    /// many outputs run normally and on an error, and whether a new priority applies at once.
    /// </summary>
    [Serializable]
    public class FunctionItemTwinAnDigOutputGroupOption : FunctionItemValued
    {
        protected override void OnUpdateFrom(FunctionItem fi)
        {
        }

        public FunctionItemTwinAnDigOutputGroupOption(Interfaces.IFunction fun, int ordinalCounter, string name) : base(fun, ordinalCounter, name)
        {
            // No bounds, unit or display name are set on these options here.
            RecallOutputRangeMin = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            RecallOutputRangeMax = new OptionRangeValued<double>(fun, OptionFamilies.SingleRangeDouble);
            NumOutputToActivate = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            NumOutputIfError = new OptionRangeValued<int>(fun, OptionFamilies.SingleRangeInt);
            InstantPriorityUpdate = new OptionSingleValued<bool>(fun, OptionFamilies.SingleValuedBool);
        }

        public OptionRangeValued<double> RecallOutputRangeMin { get; private set; }
        public OptionRangeValued<double> RecallOutputRangeMax { get; private set; }
        public OptionRangeValued<int> NumOutputToActivate { get; private set; }
        public OptionRangeValued<int> NumOutputIfError { get; private set; }
        public OptionSingleValued<bool> InstantPriorityUpdate { get; private set; }

        public override void Reset()
        {
            base.Reset();
            // Each option created in the constructor needs a matching Reset call here, or it keeps
            // its value after the item is reset.
            RecallOutputRangeMin.Reset();
            RecallOutputRangeMax.Reset();
            NumOutputToActivate.Reset();
            NumOutputIfError.Reset();
            InstantPriorityUpdate.Reset();
        }

        public override void UpdateErrors()
        {
        }
    }
}
