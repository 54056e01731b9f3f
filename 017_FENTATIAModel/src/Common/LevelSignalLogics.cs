/*
 * Two signal level logics: NC is zero, the default, and NO is one.
 */
namespace FENTATIA.Model.Common
{
	public enum LevelSignalLogics
	{
		NC,
		NO
	}
}
