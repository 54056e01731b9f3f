/*
 * Names two button arrow images, numbered zero and one.
 */
namespace FENTATIA.Model.Common
{
	public enum ImagesEnum
	{
		Button_Arrow_Up,
		Button_Arrow_Down
	}
}
