using System;
using System.Collections.Concurrent;

namespace Lottery.Cache
{
    /// <summary>
    /// The process's in-memory cache: each entry expires after the seconds it was added with.
    /// </summary>
    public class CBCache
    {
        private static readonly CBCache Service = new CBCache();

        private readonly ConcurrentDictionary<string, Tuple<object, DateTime>> entries =
            new ConcurrentDictionary<string, Tuple<object, DateTime>>();

        public static CBCache GetCacheService()
        {
            return Service;
        }

        public void AddObject(string key, object value, int seconds)
        {
            entries[key] = Tuple.Create(value, DateTime.UtcNow.AddSeconds(seconds));
        }

        /// <summary>
        /// Returns null when the key was never added or its time has run out.
        /// </summary>
        public object GetObject(string key)
        {
            Tuple<object, DateTime> entry;
            if (!entries.TryGetValue(key, out entry))
                return null;
            if (entry.Item2 > DateTime.UtcNow)
                return entry.Item1;
            entries.TryRemove(key, out entry);
            return null;
        }
    }
}
