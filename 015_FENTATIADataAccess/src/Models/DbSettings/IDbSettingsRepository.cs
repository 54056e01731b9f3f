/*
 * Loads and saves project settings; unlike saving, loading reports success as a bool.
 */
using FENTATIA.ObjectModel.Settings;

namespace FENTATIA.DataAccess.Models.DbSettings
{
	public interface IDbSettingsRepository
	{
		bool LoadElementObjects(ProjectSettingsModel objetToLoad);

		void SaveElementObjects(ProjectSettingsModel objetToSave);
	}
}
