/*
 * Empties an IMemoryCache of any implementation by trying less and less direct ways, and throws if
 * none of them applies. A concrete MemoryCache is compacted. Otherwise reflection looks for a
 * public instance Clear method on the cache, and then for an EntriesCollection property, public or
 * not, whose value has a public Clear method. Each way returns as soon as it has run.
 */
using System;
using Microsoft.Extensions.Caching.Memory;
using System.Reflection;

namespace MideLix.Application.Extensions
{
    public static class MemoryCacheExtensions
    {
        public static void Clear(this IMemoryCache cache)
        {
            if (cache == null)
            {
                throw new ArgumentNullException(
                    "Memory cache must not be null");
            }

            if (cache is MemoryCache concreteMemoryCache)
            {
                // Compact takes the fraction of entries to remove, so 1 means 100 percent, which
                // is every entry.
                concreteMemoryCache.Compact(1);

                return;
            }

            var clearMethod = cache.GetType().GetMethod(nameof(MemoryCache.Clear),
                BindingFlags.Instance | BindingFlags.Public);
            if (clearMethod != null)
            {
                clearMethod.Invoke(cache, null);

                return;
            }

            var collectionProperty = cache.GetType().GetProperty("EntriesCollection", // Don't use nameof here 
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);

            if (collectionProperty != null)
            {
                var collection = collectionProperty.GetValue(cache);
                if (collection != null)
                {
                    clearMethod = collection.GetType().GetMethod(nameof(MemoryCache.Clear),
                        BindingFlags.Instance | BindingFlags.Public);
                    if (clearMethod != null)
                    {
                        clearMethod.Invoke(collection, null);

                        return;
                    }
                }
            }

            // Reached only when no way found anything to call, so a cache type with none of these
            // members fails here.
            throw new InvalidOperationException(
                $"Unable to clear memory cache instance of type {cache.GetType().FullName}");
        }
    }
}
