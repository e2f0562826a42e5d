/*
 * Instantiates the first type in this assembly that is assignable to T, using its parameterless
 * constructor.
 */
using System;
using System.Linq;

namespace GalleVan.AuditTrail.DataManager.Implementation
{
    public static class DataManagerFactory
    {
        public static T Create<T>()
        {
            return (T)Activator.CreateInstance(typeof(DataManagerFactory).Assembly.GetTypes().First(typeof(T).IsAssignableFrom));
        }
    }
}
