namespace FENTATIA.Model.Common
{
	/// <summary>
	/// UnableToUploadConfiguration is 0, so an unset Infos value reads as that notice.
	/// </summary>
	public enum Infos
	{
		UnableToUploadConfiguration,
		NoConfigurationAvailable,
		ClearMasterData,
		OverwriteGroupValue,
		// The DALI type 8 manager's question before its discovery and parameter update.
		ThisActionCouldTakeSeveralMinutes,
	}
}
