/*
 * Builds the serialized configuration for an astronomical clock function. The constructor
 * registers the ForceOn, ForceOff and Disable inputs and the on_feedback outputs through the base
 * class. Manage_Me and the calendar hook are empty, so this class adds no function entry of its
 * own.
 */
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations.FunctionConfiguration.PredefinedFunctions
{
	internal class FCAstronomicalClock : FCPredefinedBaseFunction<FnAstronomicalClock>
	{
		#region Properties

		// -- Buffer : all used sequences
		private FCSequenceUsed SequenceUsedBuffer { get; set; }
		#endregion Properties

		#region Constructors
		public FCAstronomicalClock(FnAstronomicalClock fnAstronomicalClock, FCConfiguration config, AutomaticGeneratedFunctionBuffer autoBuffer, FCSequenceUsed _sequenceUsedBuffer) : base(fnAstronomicalClock, config, autoBuffer)
		{
			// Stored but not read by any method in this class.
			SequenceUsedBuffer = _sequenceUsedBuffer;

			Manage_InputSignals(CurrentFunction.ForceOn);
			Manage_InputSignals(CurrentFunction.ForceOff);
			Manage_InputSignals(CurrentFunction.Disable);

			Manage_OutputsSignals(CurrentFunction.FeedbackSignals, null, null, FunctionConfigurationTagsContent.on_feedback);
		}

		#endregion Constructors

		#region Methods

		protected override void OnManageCalendarActivity(OptionCalendarActivityV2 optionActivity, FCCalendarActivity serializedActivity)
		{

		}

		protected override void Manage_Me()
		{

		}

		#endregion Methods
	}
}
