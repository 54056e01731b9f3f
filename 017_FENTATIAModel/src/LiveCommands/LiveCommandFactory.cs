/*
 * Offers one static creation method per live-command kind, each building the matching LiveCommand
 * subclass and returning it typed as the LiveCommand base. The methods keep no state and only
 * forward their arguments. The behaviour that tells the kinds apart, such as how each one turns
 * itself into a Dupline command, lives in the subclasses. isDefault defaults to false everywhere.
 * A few methods take one extra argument that is passed straight through: a delay for lights, a
 * CommandsLocalization for DALI lights, and an optional nullable localization for rollers and
 * windows.
 */
namespace FENTATIA.Model.LiveCommands
{
	using System;
	using FENTATIA.Model;
	using FENTATIA.Model.Common;
	using FENTATIA.Model.Interfaces;

	/// <summary>
	/// The caller picks the method, and nothing here checks that the command value suits the chosen
	/// kind.
	/// </summary>
	public static class LiveCommandFactory
	{
		/// <summary>
		/// Gets the live command.
		/// </summary>
		/// <param name="ownerFunction">The owner function.</param>
		/// <param name="cmd">The CMD.</param>
		/// <param name="editorType">Type of the editor.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
		/// <returns></returns>
		public static LiveCommand GetLiveCommand(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			// Builds the base class itself rather than a subclass.
			LiveCommand toRet = new LiveCommand(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandLight(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, double delay, bool isDefault = false)
		{
			// The delay is passed as the value argument, so this reaches the LiveCommandLight
			// constructor that calls SetEnergySaveTime. That sets Value to the delay and
			// EnergySaveActionType to CustomTrigger. For example, a delay of 90.4 is later sent as
			// energy_save "90". The other light constructor, which sets Value to -1 with
			// TriggerDefaultTime, is not reachable from this factory.
			LiveCommand toRet = new LiveCommandLight(ownerFunction, cmd, editorType, delay, isDefault);
			return toRet;
		}

		/// <summary>
		/// Gets the live command dimmer.
		/// </summary>
		/// <param name="ownerFunction">The owner function.</param>
		/// <param name="cmd">The CMD.</param>
		/// <param name="editorType">Type of the editor.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
		/// <returns></returns>
		public static LiveCommand GetLiveCommandDimmer(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			// The dimmer starts with Value 0 and maps presets, off and percentage onto the generic
			// command name, as its OnGetDuplineCommand shows.
			LiveCommand toRet = new LiveCommandDimmer(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandLightDali(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, CommandsLocalization commandsLocalization, bool isDefault = false)
		{
			// The parameter order differs between the two signatures: commandsLocalization comes
			// before isDefault in this method but after it in the constructor call.
			LiveCommand toRet = new LiveCommandLightDali(ownerFunction, cmd, editorType, isDefault, commandsLocalization);
			return toRet;
		}

		public static LiveCommand GetLiveCommandDuplineDimmer(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			// Distinct from GetLiveCommandDimmer; this one builds a LiveCommandDuplineDimmer.
			LiveCommand toRet = new LiveCommandDuplineDimmer(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandConstantLight(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandConstantLight(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		/// <summary>
		/// Gets the live command roller.
		/// </summary>
		/// <param name="ownerFunction">The owner function.</param>
		/// <param name="cmd">The CMD.</param>
		/// <param name="editorType">Type of the editor.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
		/// <returns></returns>
		public static LiveCommand GetLiveCommandRoller(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType,
                                                            bool isDefault = false, CommandsLocalization? cmdLocalized = null)
		{
			// cmdLocalized may be null, which is its default, and is forwarded unchanged; the
			// roller starts with Value 0, and only M1 and M2 send it.
			LiveCommand toRet = new LiveCommandRoller(ownerFunction, cmd, editorType, isDefault, cmdLocalized);
			return toRet;
		}


        /// <summary>
        /// Gets the live command window.
        /// </summary>
        /// <param name="ownerFunction">The owner function.</param>
        /// <param name="cmd">The CMD.</param>
        /// <param name="editorType">Type of the editor.</param>
        /// <param name="isDefault">if set to <c>true</c> [is default].</param>
        /// <returns></returns>
        public static LiveCommand GetLiveCommandWindow(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType,
                                                            bool isDefault = false, CommandsLocalization? cmdLocalized = null)
        {
            // Same signature as the roller method; only the constructed type differs.
            LiveCommand toRet = new LiveCommandWindow(ownerFunction, cmd, editorType, isDefault, cmdLocalized);
            return toRet;
        }

        public static LiveCommand GetLiveCommandWater(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            // The water method and the smoke and siren methods below follow the same four-argument
            // pattern with no extra data.
            LiveCommand toRet = new LiveCommandWater(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandSmoke(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandSmoke(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

		public static LiveCommand GetLiveCommandSiren(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandSiren(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

        public static LiveCommand GetLiveCommandTimer(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            // The timer, alarm, sequence, playback, temperature-zone and car-heating methods
            // likewise only choose the subclass.
            LiveCommand toRet = new LiveCommandTimer(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandZoneAlarm(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandZoneAlarm(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandGroupAlarm(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandGroupAlarm(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandSequence(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandSequence(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandPlayback(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandPlayback(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandTemperatureZone(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandTemperatureZone(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

        public static LiveCommand GetLiveCommandCarHeating(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
        {
            LiveCommand toRet = new LiveCommandCarHeating(ownerFunction, cmd, editorType, isDefault);
            return toRet;
        }

		public static LiveCommand GetLiveCommandCounter(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			// From here on, the counter, twin, overwrite and write methods also just forward, and
			// the constructed type is the only difference between them.
			LiveCommand toRet = new LiveCommandCounter(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandTwin(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandTwin(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverwriteEntryExitCounter(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverwriteEntryExitCounter(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverwriteEntryCounter(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverwriteEntryCounter(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverwriteExitCounter(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverwriteExitCounter(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverWriteAvailableBays(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverWriteAvailableBays(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverWriteCarInTransit(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverWriteCarInTransit(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandOverWriteOverTotalAvailable(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			LiveCommand toRet = new LiveCommandOverWriteOverTotalAvailable(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}

		public static LiveCommand GetLiveCommandWriteAvailableBays(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault = false)
		{
			// Each call returns a new instance, so two calls with the same arguments give distinct
			// objects.
			LiveCommand toRet = new LiveCommandWriteAvailableBays(ownerFunction, cmd, editorType, isDefault);
			return toRet;
		}
	}
}
