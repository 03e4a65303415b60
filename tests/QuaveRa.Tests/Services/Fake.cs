/*
 * Makes interface stubs for tests. With creates a DispatchProxy implementing T and fills a
 * name-to-handler map. Every call on the proxy lands in Invoke, which runs the handler registered
 * under the member's name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace QuaveRa.Tests.Services
{
    /// <summary>
    /// An interface answered by name: members given a handler return what it returns, every
    /// other member returns a default (completed tasks, null, zero, false).
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Keyed by method name, so all overloads share one handler and a setter is keyed "set_X".
        /// </summary>
        private Dictionary<string, Func<object[], object>> _handlers;

        /// <summary>
        /// A later tuple with the same name replaces an earlier one. Handlers must return a value
        /// of the member's return type, for example a Task&lt;T&gt; for async methods.
        /// </summary>
        public static T With(params (string member, Func<object[], object> handler)[] handlers)
        {
            // DispatchProxy only builds proxies for interfaces, so T must be one.
            var proxy = Create<T, Fake<T>>();
            // The proxy is typed as T; the cast through object reaches its Fake<T> side to fill
            // the map.
            var fake = (Fake<T>)(object)proxy;
            fake._handlers = new Dictionary<string, Func<object[], object>>();
            foreach (var (member, handler) in handlers)
            {
                fake._handlers[member] = handler;
            }

            return proxy;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // A property Today is called as get_Today, which is looked up as "Today".
            var name = targetMethod.Name.StartsWith("get_") ? targetMethod.Name.Substring(4) : targetMethod.Name;
            if (_handlers.TryGetValue(name, out var handler))
            {
                return handler(args);
            }

            return DefaultOf(targetMethod.ReturnType);
        }

        private static object DefaultOf(Type type)
        {
            if (type == typeof(void)) return null;
            if (type == typeof(Task)) return Task.CompletedTask;
            // Task<T> gets an already completed task holding default(T), such as 0 for Task<int>
            // or null for Task<List<X>>.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var inner = type.GetGenericArguments()[0];
                var value = inner.IsValueType ? Activator.CreateInstance(inner) : null;
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(inner).Invoke(null, new[] { value });
            }

            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
