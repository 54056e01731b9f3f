/*
 * Base for row view models keyed by DictionaryKey. The setter raises PropertyChanged only when the
 * key differs under ordinal string.Equals, so reassigning an equal key is silent.
 */
using System;
namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    public abstract class RowFunctionBaseViewModel : RowViewModelBase
    {
        private string dictionaryKey;
        public string DictionaryKey
        {
            get
            {
                return this.dictionaryKey;
            }

            set
            {
                if (string.Equals(this.dictionaryKey, value))
                {
                    return;
                }

                this.dictionaryKey = value;
                this.OnPropertyChanged(nameof(this.DictionaryKey));
            }
        }
    }
}
