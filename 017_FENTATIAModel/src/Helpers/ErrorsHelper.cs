/*
 * Keeps one shared ErrorsHelper, built by the static constructor and handed out by GetInstance,
 * whose AddError appends Error objects to a private observable collection.
 */
using System.Collections.ObjectModel;
using FENTATIA.Model.Errors;
#region using

#endregion

namespace FENTATIA.Model.Helpers
{
    public class ErrorsHelper
    {
        #region Private Fields

        private static readonly ErrorsHelper _errorsHelper;

        #endregion

        #region Constructors

        static ErrorsHelper()
        {
            if (_errorsHelper == null)
            {
                _errorsHelper = new ErrorsHelper();
            }
        }

        public static ErrorsHelper GetInstance()
        {
            return _errorsHelper;
        }

        public ErrorsHelper()
        {
            Errors = new ObservableCollection<Error>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Private, so other code can add errors but cannot read them back; each ErrorsHelper made
        /// with the public constructor gets its own collection, apart from the shared instance's.
        /// </summary>
        private ObservableCollection<Error> Errors { get; set; }

        #endregion

        #region Methods

        public void AddError(Error error)
        {
            Errors.Add(error);
        }

        public void RemoveError(int id)
        {
           
        }

        #endregion
    }
}
