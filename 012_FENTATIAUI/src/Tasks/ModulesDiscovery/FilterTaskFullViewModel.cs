/*
 * Holds a filter text and a CkIsInError flag for binding; each setter stores its value and raises
 * PropertyChanged only when the value differs, synchronously on the calling thread, and the raise
 * is skipped when there are no subscribers.
 */
using System.ComponentModel;

namespace FENTATIA.UI.Tasks.ModulesDiscovery
{
	public class FilterTaskFullViewModel : INotifyPropertyChanged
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
