/*
 * Collects named Key values for the database screens and the reset commands. Each Key is built
 * from a string literal through Key's implicit conversion from string, so callers write
 * Database.DatabaseInfo.Title and similar names instead of literals. The fields are static
 * readonly rather than const because const only accepts built-in types such as string. Each field
 * is set once, when its class is first initialized.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class Database
{
    /// <summary>
    /// Holds the same string as Download.None and Download.ToolTipFeedback.None, so the string
    /// alone cannot show which class a key came from.
    /// </summary>
    public static readonly Key None = "None";

    /// <summary>
    /// Labels for the database information view. Title here holds the same string as the Title keys
    /// in the Download.Activity phase classes.
    /// </summary>
    public static class DatabaseInfo
	{
		public static readonly Key Title = "Title";
		public static readonly Key EventsLogs = "EventsLogs";
		public static readonly Key MinMax = "MinMax";
		public static readonly Key Dmd = "Dmd";
		public static readonly Key RealTime = "RealTime";
		public static readonly Key EnableNumberOfSamples = "EnableNumberOfSamples";
		public static readonly Key DataHistory = "DataHistory";
		public static readonly Key IsPublished = "IsPublished";
		public static readonly Key RelationshipName = "RelationshipName";
		public static readonly Key TabTitleSignals = "TabTitleSignals";
		public static readonly Key TabTitleRelationshipEditor = "TabTitleRelationshipEditor";
		public static readonly Key Historicaldata = "Historicaldata";
		public static readonly Key HistoricaldataPunctual = "HistoricaldataPunctual";
		public static readonly Key HistoricaldataDaily = "HistoricaldataDaily";
		public static readonly Key HistoricaldataMonthly = "HistoricaldataMonthly";
		public static readonly Key Years = "Years";
		public static readonly Key Months = "Months";
		public static readonly Key Days = "Days";
		public static readonly Key EventsNote = "EventsNote";
		public static readonly Key DbToolTip = "DbToolTip";
	}

	/// <summary>
	/// Reset keys are grouped by prefix: ResetType with its Total and Partial variants, and
	/// ResetOptions alongside ResetHistory, ResetEvents and ResetAlarms. Each string equals its
	/// field name.
	/// </summary>
	public static class DatabaseCommands
	{
		public static readonly Key ResetCommand = "ResetCommand";
		public static readonly Key StartPeriod = "StartPeriod";
		public static readonly Key Enable = "Enable";
		public static readonly Key Date = "Date";
		public static readonly Key StopPeriod = "StopPeriod";
		public static readonly Key ResetOptions = "ResetOptions";
		public static readonly Key ResetHistory = "ResetHistory";
		public static readonly Key ResetEvents = "ResetEvents";
		public static readonly Key ResetAlarms = "ResetAlarms";
		public static readonly Key SendResetCommand = "SendResetCommand";
		public static readonly Key DatabaseInformation = "DatabaseInformation";
		public static readonly Key DatabaseOccupation = "DatabaseOccupation";
		public static readonly Key DatabaseDateCreation = "DatabaseDateCreation";
		public static readonly Key FirstSample = "FirstSample";
		public static readonly Key LastSample = "LastSample";
		public static readonly Key ResetType = "ResetType";
		public static readonly Key ResetTypeTotal = "ResetTypeTotal";
		public static readonly Key ResetTypePartial = "ResetTypePartial";
		public static readonly Key ResetConfirmDeletion = "ResetConfirmDeletion";
		public static readonly Key ResetAlreadyRun = "ResetAlreadyRun";
		public static readonly Key DbResetting = "DbResetting";
	}
}
