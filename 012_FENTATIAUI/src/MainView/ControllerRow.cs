/*
 * Holds a controller's index and display name for one list row.
 */
namespace FENTATIA.UI.MainView
{
	public class ControllerRow
	{
		public ControllerRow(int index, string name)
		{
			Index = index;
			Name = name;
		}

		public int Index { get; set; }
		public string Name { get; set; }
	}
}
