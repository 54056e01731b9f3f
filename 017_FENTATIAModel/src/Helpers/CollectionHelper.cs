using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using FENTATIA.Extensions;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Lookups over collections that log, rather than throw, when an element that must be unique
    /// occurs more than once.
    /// </summary>
    public static class CollectionHelper
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The single element that matches, default when none matches; when more than one matches,
        /// errorMessage is logged (under logTag, where the caller gives one) and default is returned.
        /// </summary>
        public static TSource GetSingleOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate, string errorMessage, string logTag = null)
        {
            var list = source as IList<TSource> ?? source.ToList();
            if (list.Count(predicate) > 1)
            {
                string[] tags = logTag == null ? new[] { "Model", "Token", "Tool" } : new[] { "Model", "Token", logTag, "Tool" };
                _logger.AddError(errorMessage, tags);
                return default(TSource);
            }
            return list.SingleOrDefault(predicate);
        }

        /// <summary>
        /// The collection itself, or an empty one when it is null.
        /// </summary>
        public static IEnumerable<TSource> AsNotNull<TSource>(this IEnumerable<TSource> source)
        {
            return source ?? Enumerable.Empty<TSource>();
        }
    }
}
