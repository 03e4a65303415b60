// Stand-in for the DryIoc container: registrations, singletons, named collections, Func/Lazy wrappers and initializers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace DryIoc
{
    /// <summary>What the container is asked for and what it builds; handed to initializer conditions.</summary>
    public sealed class Request
    {
        internal Request(Type serviceType, Type implementationType, object serviceKey)
        {
            ServiceType = serviceType;
            ImplementationType = implementationType;
            ServiceKey = serviceKey;
        }

        public Type ServiceType { get; }
        public Type ImplementationType { get; }
        public object ServiceKey { get; }
    }

    public interface IResolverContext
    {
        object Resolve(Type serviceType);
        object Resolve(Type serviceType, object serviceKey);
        T Resolve<T>();
    }

    public interface IContainer : IResolverContext
    {
        /// <summary>A later unnamed registration of a service replaces the earlier one; so does a later one with the same name.</summary>
        void Register(Type serviceType, Type implementationType, bool singleton = false, string name = null);

        /// <summary>One implementation behind several services; as singleton, all of them share one instance.</summary>
        void RegisterMany(Type implementationType, Type[] serviceTypes, bool singleton);

        void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, bool singleton = false, string name = null);

        void RegisterInstance(Type serviceType, object instance, string name = null);

        /// <summary>Runs <paramref name="initialize"/> on every object of type TTarget that the container creates.</summary>
        void RegisterInitializer<TTarget>(Action<TTarget, IResolverContext> initialize, Func<Request, bool> condition = null);
    }

    public class Container : IContainer
    {
        private sealed class Slot
        {
            public readonly object Sync = new object();
            public object Instance;
            public volatile bool Ready;
        }

        private sealed class Registration
        {
            public Type ServiceType;
            public Type ImplementationType;
            public Func<IResolverContext, object> Factory;
            public string Name;
            public Slot Slot; // null for transient
        }

        private sealed class Initializer
        {
            public Type Target;
            public Action<object, IResolverContext> Action;
            public Func<Request, bool> Condition;
        }

        /// <summary>Constructor arguments handed to a Func wrapper, matched to parameters by type.</summary>
        private sealed class Overrides
        {
            private readonly Type[] _types;
            private readonly object[] _values;
            private readonly bool[] _used;

            public Overrides(Type[] types, object[] values)
            {
                _types = types;
                _values = values;
                _used = new bool[values.Length];
            }

            public bool Covers(Type parameterType) => Enumerable.Range(0, _types.Length).Any(i => !_used[i] && parameterType.IsAssignableFrom(_types[i]));

            public bool TryTake(Type parameterType, out object value)
            {
                for (var i = 0; i < _types.Length; i++)
                {
                    if (!_used[i] && parameterType.IsAssignableFrom(_types[i]))
                    {
                        _used[i] = true;
                        value = _values[i];
                        return true;
                    }
                }
                value = null;
                return false;
            }
        }

        private readonly object _sync = new object();
        private readonly Dictionary<Type, List<Registration>> _registrations = new Dictionary<Type, List<Registration>>();
        private readonly List<Initializer> _initializers = new List<Initializer>();

        [ThreadStatic] private static List<Type> _building;

        public void Register(Type serviceType, Type implementationType, bool singleton = false, string name = null)
        {
            Add(new Registration { ServiceType = serviceType, ImplementationType = implementationType, Name = name, Slot = singleton ? new Slot() : null });
        }

        public void RegisterMany(Type implementationType, Type[] serviceTypes, bool singleton)
        {
            if (serviceTypes == null || serviceTypes.Length == 0)
            {
                serviceTypes = implementationType.GetInterfaces();
            }
            var slot = singleton ? new Slot() : null;
            foreach (var serviceType in serviceTypes)
            {
                Add(new Registration { ServiceType = serviceType, ImplementationType = implementationType, Slot = slot });
            }
        }

        public void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, bool singleton = false, string name = null)
        {
            Add(new Registration { ServiceType = serviceType, ImplementationType = serviceType, Factory = factory, Name = name, Slot = singleton ? new Slot() : null });
        }

        public void RegisterInstance(Type serviceType, object instance, string name = null)
        {
            var slot = new Slot { Instance = instance, Ready = true };
            Add(new Registration { ServiceType = serviceType, ImplementationType = instance?.GetType() ?? serviceType, Name = name, Slot = slot });
        }

        public void RegisterInitializer<TTarget>(Action<TTarget, IResolverContext> initialize, Func<Request, bool> condition = null)
        {
            lock (_sync)
            {
                _initializers.Add(new Initializer { Target = typeof(TTarget), Action = (o, r) => initialize((TTarget)o, r), Condition = condition });
            }
        }

        public T Resolve<T>() => (T)Resolve(typeof(T));

        public object Resolve(Type serviceType) => Resolve(serviceType, null);

        /// <summary>Resolves the registration made under <paramref name="serviceKey"/>; null means the unnamed one.</summary>
        public object Resolve(Type serviceType, object serviceKey)
        {
            if (serviceKey == null)
            {
                return Resolve(serviceType);
            }
            var registration = FindAll(serviceType).FirstOrDefault(r => Equals(r.Name, serviceKey))
                ?? throw new InvalidOperationException($"No registration of {serviceType} named '{serviceKey}'.");
            return Create(registration, null);
        }

        private void Add(Registration registration)
        {
            lock (_sync)
            {
                if (!_registrations.TryGetValue(registration.ServiceType, out var list))
                {
                    _registrations[registration.ServiceType] = list = new List<Registration>();
                }
                // A later registration with the same name, or a second unnamed one, silently
                // replaces the earlier one in this stub. DryIoc by default appends unnamed
                // registrations, so resolving one of them then fails with more than one default,
                // and it throws on a repeated key.
                list.RemoveAll(r => r.Name == registration.Name);
                list.Add(registration);
            }
        }

        private Registration FindDefault(Type serviceType)
        {
            lock (_sync)
            {
                return _registrations.TryGetValue(serviceType, out var list) ? list.FirstOrDefault(r => r.Name == null) : null;
            }
        }

        private Registration[] FindAll(Type serviceType)
        {
            lock (_sync)
            {
                return _registrations.TryGetValue(serviceType, out var list) ? list.ToArray() : new Registration[0];
            }
        }

        private object Resolve(Type serviceType, Overrides overrides)
        {
            var registration = FindDefault(serviceType);
            if (registration != null)
            {
                return Create(registration, overrides);
            }

            if (serviceType == typeof(IResolverContext) || serviceType == typeof(IContainer) || serviceType == typeof(Container))
            {
                return this;
            }

            var elementType = CollectionElementType(serviceType);
            if (elementType != null)
            {
                var items = FindAll(elementType).Select(r => Create(r, null)).ToArray();
                var array = Array.CreateInstance(elementType, items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }

            if (IsFunc(serviceType))
            {
                return MakeFunc(serviceType);
            }

            if (serviceType.IsGenericType && serviceType.GetGenericTypeDefinition() == typeof(Lazy<>))
            {
                var valueType = serviceType.GetGenericArguments()[0];
                var factory = MakeFunc(typeof(Func<>).MakeGenericType(valueType));
                return Activator.CreateInstance(serviceType, factory);
            }

            // This stub builds any concrete class with a public constructor even when nothing is
            // registered for it. DryIoc by default throws for an unregistered type unless
            // concrete-type auto-resolution is turned on in its rules.
            if (IsBuildable(serviceType))
            {
                var obj = Construct(serviceType, overrides, null);
                RunInitializers(obj, new Request(serviceType, serviceType, null));
                return obj;
            }

            throw new InvalidOperationException($"Unable to resolve {serviceType.FullName}: it is not registered and cannot be built.");
        }

        private object Create(Registration registration, Overrides overrides)
        {
            var request = new Request(registration.ServiceType, registration.ImplementationType, registration.Name);
            var slot = registration.Slot;
            if (slot == null)
            {
                var created = Build(registration, overrides, null);
                RunInitializers(created, request);
                return created;
            }

            if (slot.Ready)
            {
                return slot.Instance;
            }

            lock (slot.Sync)
            {
                // Also reached again on the same thread while the instance is being initialized.
                if (slot.Instance != null)
                {
                    return slot.Instance;
                }

                var created = Build(registration, overrides, slot);
                if (slot.Instance != null)
                {
                    return slot.Instance;
                }

                slot.Instance = created;
                RunInitializers(created, request);
                slot.Ready = true;
                return created;
            }
        }

        private object Build(Registration registration, Overrides overrides, Slot slot)
        {
            return registration.Factory != null
                ? registration.Factory(this)
                : Construct(registration.ImplementationType, overrides, slot);
        }

        private object Construct(Type type, Overrides overrides, Slot slot)
        {
            var building = _building ??= new List<Type>();
            if (building.Contains(type))
            {
                throw new InvalidOperationException("Circular dependency: " + string.Join(" -> ", building.Concat(new[] { type }).Select(t => t.Name)));
            }

            building.Add(type);
            try
            {
                var constructor = PickConstructor(type, overrides);
                var args = constructor.GetParameters().Select(p => ResolveParameter(p, overrides)).ToArray();
                if (slot?.Instance != null)
                {
                    return slot.Instance;
                }

                try
                {
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    throw;
                }
            }
            finally
            {
                building.RemoveAt(building.Count - 1);
            }
        }

        private ConstructorInfo PickConstructor(Type type, Overrides overrides)
        {
            // This stub picks among several public constructors itself: the one with the most
            // parameters that can all be filled, else the one with the fewest. DryIoc by default
            // expects a single public constructor and throws when there are several, unless a
            // constructor-selection rule is set.
            var constructors = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).ToArray();
            if (constructors.Length == 0)
            {
                throw new InvalidOperationException($"{type.FullName} has no public constructor.");
            }

            // Unregistered classes don't count here: NavigationPage(Page root) must not win over NavigationPage().
            return constructors.FirstOrDefault(c => c.GetParameters().All(p => overrides?.Covers(p.ParameterType) == true || p.HasDefaultValue || CanResolve(p.ParameterType, false)))
                   ?? constructors.Last();
        }

        private object ResolveParameter(ParameterInfo parameter, Overrides overrides)
        {
            if (overrides != null && overrides.TryTake(parameter.ParameterType, out var value))
            {
                return value;
            }

            if (parameter.HasDefaultValue && !CanResolve(parameter.ParameterType, true))
            {
                return parameter.DefaultValue;
            }

            return Resolve(parameter.ParameterType, null);
        }

        private bool CanResolve(Type type, bool unregisteredClasses)
        {
            return FindDefault(type) != null
                   || type == typeof(IResolverContext) || type == typeof(IContainer)
                   || CollectionElementType(type) != null
                   || IsFunc(type)
                   || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Lazy<>))
                   || (unregisteredClasses && IsBuildable(type));
        }

        private static bool IsBuildable(Type type)
        {
            return type.IsClass && !type.IsAbstract && type != typeof(string) && !typeof(Delegate).IsAssignableFrom(type)
                   && !type.ContainsGenericParameters && type.GetConstructors().Length > 0;
        }

        private static Type CollectionElementType(Type type)
        {
            if (type.IsArray)
            {
                return type.GetElementType();
            }

            if (type.IsGenericType)
            {
                var definition = type.GetGenericTypeDefinition();
                if (definition == typeof(IEnumerable<>) || definition == typeof(IList<>) || definition == typeof(ICollection<>)
                    || definition == typeof(IReadOnlyList<>) || definition == typeof(IReadOnlyCollection<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }

            return null;
        }

        private static bool IsFunc(Type type)
        {
            if (!type.IsGenericType)
            {
                return false;
            }

            var definition = type.GetGenericTypeDefinition();
            return definition == typeof(Func<>) || definition == typeof(Func<,>) || definition == typeof(Func<,,>)
                   || definition == typeof(Func<,,,>) || definition == typeof(Func<,,,,>);
        }

        /// <summary>
        /// Builds Func&lt;A.., T&gt;: each call resolves T, handing the arguments to T's constructor by type.
        /// A singleton that already exists is returned as it is.
        /// </summary>
        private Delegate MakeFunc(Type funcType)
        {
            var typeArguments = funcType.GetGenericArguments();
            var resultType = typeArguments.Last();
            var argumentTypes = typeArguments.Take(typeArguments.Length - 1).ToArray();
            var parameters = argumentTypes.Select((t, i) => Expression.Parameter(t, "a" + i)).ToArray();
            var call = Expression.Call(
                Expression.Constant(this),
                typeof(Container).GetMethod(nameof(InvokeFunc), BindingFlags.NonPublic | BindingFlags.Instance),
                Expression.Constant(resultType, typeof(Type)),
                Expression.Constant(argumentTypes, typeof(Type[])),
                Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object)))));
            return Expression.Lambda(funcType, Expression.Convert(call, resultType), parameters).Compile();
        }

        private object InvokeFunc(Type resultType, Type[] argumentTypes, object[] arguments)
        {
            // A call through a Func starts a resolution of its own.
            var saved = _building;
            _building = new List<Type>();
            try
            {
                return Resolve(resultType, arguments.Length == 0 ? null : new Overrides(argumentTypes, arguments));
            }
            finally
            {
                _building = saved;
            }
        }

        private void RunInitializers(object created, Request request)
        {
            if (created == null)
            {
                return;
            }

            Initializer[] initializers;
            lock (_sync)
            {
                initializers = _initializers.ToArray();
            }

            foreach (var initializer in initializers)
            {
                if (initializer.Target.IsInstanceOfType(created) && (initializer.Condition == null || initializer.Condition(request)))
                {
                    initializer.Action(created, this);
                }
            }
        }
    }
}
