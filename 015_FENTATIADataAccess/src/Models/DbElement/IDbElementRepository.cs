/*
 * Fills a supplied ElementModel from storage and persists one back.
 */
using FENTATIA.ObjectModel.Element;

namespace FENTATIA.DataAccess.Models.DbElement
{
	public interface IDbElementRepository
	{
		void LoadElementObjects(ElementModel objetToLoad);

		void SaveElementObjects(ElementModel objetToSave);
	}
}
