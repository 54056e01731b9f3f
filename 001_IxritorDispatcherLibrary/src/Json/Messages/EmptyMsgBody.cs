using System;

namespace Ixritor.Dispatcher.Library.Json.Messages
{
    public class EmptyMsgBody : IBody
    {
        /// <summary>
        /// One shared body is created on first access; the protected constructor lets only
        /// subclasses create further instances.
        /// </summary>
        private static readonly Lazy<IBody> _instance = new Lazy<IBody>(() =>
        {
            return new EmptyMsgBody();
        });

        /// <summary>
        /// Gets the instance of the empty message body. This implementation is a singleton synchronized implementation
        /// </summary>
        public static IBody Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// protected contructor. This class is singleton
        /// </summary>
        protected EmptyMsgBody() { }
    }
}
