/*
 * Instantiates the first type in this assembly assignable to T, so callers get internal
 * implementations through their interfaces.
 */
using System;
using System.Linq;

namespace GalleVan.AuditTrail.Domain
{
    public static class DomainFactory
    {
        public static T Create<T>()
        {
            return (T)Activator.CreateInstance(typeof(DomainFactory).Assembly.GetTypes().First(typeof(T).IsAssignableFrom));
        }
    }
}
