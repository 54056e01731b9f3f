/*
 * Holds the finder's filter text and CkIsInError flag; setters raise PropertyChanged only on a
 * real change, synchronously on the calling thread. FinderMatchingDiscoveredWindow's GetFilter
 * reads FilterText to build the grid filter, and its fmmvm_PropertyChanged handler expects this
 * type as the sender.
 */
using System.ComponentModel;
using FENTATIA.UI.Tasks.ModulesDiscovery;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
	public class FinderMatchingModulesViewModel : INotifyPropertyChanged
	{
		#region Members
		private string _filterText;
		private bool _ckIsInError = false;
		#endregion

		#region Properties
		public string FilterText
		{
			get { return _filterText; }
			set
			{
				if (value != _filterText)
				{
					_filterText = value;
					OnPropertyChanged("FilterText");
				}
			}
		}

		public bool CkIsInError
		{
			get { return _ckIsInError; }
			set
			{
				if (value != _ckIsInError)
				{
					_ckIsInError = value;
					OnPropertyChanged("CkIsInError");
				}
			}
		}
		#endregion

		protected void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}

}
