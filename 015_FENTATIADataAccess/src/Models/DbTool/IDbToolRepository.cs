/*
 * Fills a supplied ToolSettingsModel from storage and persists one back.
 */
using FENTATIA.ObjectModel.Settings;

namespace FENTATIA.DataAccess.Models.DbTool
{
	public interface IDbToolRepository
	{
		void LoadElementObjects(ToolSettingsModel objetToLoad);

		void SaveElementObjects(ToolSettingsModel objetToSave);
	}
}
