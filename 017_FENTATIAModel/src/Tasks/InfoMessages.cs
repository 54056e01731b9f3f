/*
 * A queue of text shown to the user; info, warning and error messages all enter the same queue in
 * arrival order, with no severity kept.
 */
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Tasks
{
    /// <summary>
    /// Defines a set of info a provess wants to expose to UI for user interactions
    /// </summary>
    public class InfoMessages : IResettable
    {
        #region Fields

        private Queue<string> _infoMessages;

        #endregion

        #region Ctors

        public InfoMessages()
        {
            _infoMessages = new Queue<string>();
        }
        #endregion

        #region Info manage methods
        public void AddInfoMessage(string message)
        {
            Enqueue(message);
        }

        public void AddWarningMessage(string message)
        {
            Enqueue(message);
        }

        public void AddErrorMessage(string message)
        {
            Enqueue(message);
        }

        /// <summary>
        /// Null, empty or whitespace text is dropped, and text already in the queue is not added
        /// again; the duplicate check scans the whole queue.
        /// </summary>
        void Enqueue(string msg)
        {
            if (! string.IsNullOrWhiteSpace(msg))
            {
                if (!_infoMessages.Contains(msg))
                {
                    _infoMessages.Enqueue(msg);
                }
            }
        }
        #endregion

        #region IResettable Methods
        public void Reset()
        {
            _infoMessages.Clear();
        }

        #endregion

        #region Getter methods

        public int Count { get { return _infoMessages.Count; } }

        /// <summary>
        /// Removes and returns the oldest message. On an empty queue, Queue.Dequeue throws
        /// InvalidOperationException, so read Count first.
        /// </summary>
        internal string GetMessages()
        {
            return _infoMessages.Dequeue();
        }
        #endregion
    }
}
