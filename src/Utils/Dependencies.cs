using System;
using System.Collections.Generic;

namespace Utils
{
    /// <summary>
    /// The services that the start registers, found by their type.
    /// </summary>
    public static class Dependencies
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static void Register<T>(T service)
        {
            services[typeof(T)] = service;
        }

        public static T Get<T>()
        {
            return (T)services[typeof(T)];
        }
    }
}
