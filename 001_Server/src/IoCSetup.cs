using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Picks the class that stands for a control, panel or helper type, so a subclass can take the
/// place of the tree's own class without changing its callers. The class for T is the one
/// registered for it, else T itself when it can be created, else the one concrete class in the
/// loaded assemblies that derives from or implements T.
/// </summary>
public static class IoCSetup
{
    private static readonly object _lock = new object();
    private static readonly Dictionary<Type, Type> _registered = new Dictionary<Type, Type>();
    private static readonly Dictionary<Type, Type> _found = new Dictionary<Type, Type>();

    /// <summary>
    /// Makes TImplementation the class created for TContract from now on.
    /// </summary>
    public static void Register<TContract, TImplementation>() where TImplementation : TContract
    {
        lock (_lock)
        {
            _registered[typeof(TContract)] = typeof(TImplementation);
        }
    }

    /// <summary>
    /// Returns the class to create for T (see the class summary). Throws InvalidOperationException
    /// when T is abstract or an interface and no single class fits.
    /// </summary>
    public static Type ResolveType<T>()
    {
        return ResolveType(typeof(T));
    }

    /// <summary>
    /// Creates the class for T with the constructor that takes args: <c>Resolve&lt;X&gt;(a, b)</c>
    /// does what <c>new X(a, b)</c> would. Optional constructor parameters that args leave out
    /// take their defaults, a null arg fits any reference parameter, and numbers widen as in C#.
    /// </summary>
    public static T Resolve<T>(params object[] args)
    {
        Type type = ResolveType(typeof(T));
        object[] given = args ?? new object[] { null };

        ConstructorInfo best = null;
        object[] bestArgs = null;
        int bestCost = int.MaxValue;
        foreach (ConstructorInfo constructor in type.GetConstructors(BindingFlags.Public | BindingFlags.Instance))
        {
            int cost;
            object[] call = Match(constructor.GetParameters(), given, out cost);
            if (call != null && cost < bestCost)
            {
                best = constructor;
                bestArgs = call;
                bestCost = cost;
            }
        }
        if (best == null)
        {
            throw new MissingMethodException(string.Format("{0} has no public constructor for ({1})",
                type.FullName, string.Join(", ", given.Select(a => a == null ? "null" : a.GetType().Name))));
        }

        try
        {
            return (T)best.Invoke(bestArgs);
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    private static Type ResolveType(Type contract)
    {
        lock (_lock)
        {
            Type type;
            if (_registered.TryGetValue(contract, out type) || _found.TryGetValue(contract, out type))
            {
                return type;
            }
            if (!contract.IsAbstract && !contract.IsInterface)
            {
                return contract;
            }

            List<Type> candidates = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic)
                {
                    continue;
                }
                foreach (Type each in LoadableTypes(assembly))
                {
                    if (each.IsClass && !each.IsAbstract && !each.ContainsGenericParameters &&
                        contract.IsAssignableFrom(each))
                    {
                        candidates.Add(each);
                    }
                }
            }
            if (candidates.Count != 1)
            {
                throw new InvalidOperationException(string.Format(
                    "{0} needs IoCSetup.Register: {1} classes implement it{2}", contract.FullName, candidates.Count,
                    candidates.Count == 0 ? string.Empty : " (" + string.Join(", ", candidates.Select(c => c.FullName)) + ")"));
            }
            _found[contract] = candidates[0];
            return candidates[0];
        }
    }

    private static IEnumerable<Type> LoadableTypes(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException e)
        {
            return e.Types.Where(t => t != null);
        }
    }

    /// <summary>
    /// Returns the arguments for a call with these parameters, or null when args do not fit. The
    /// cost counts conversions and defaulted parameters, so the closest constructor wins.
    /// </summary>
    private static object[] Match(ParameterInfo[] parameters, object[] args, out int cost)
    {
        cost = 0;
        if (args.Length > parameters.Length)
        {
            return null;
        }
        object[] call = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            Type parameterType = parameters[i].ParameterType;
            if (i >= args.Length)
            {
                if (!parameters[i].HasDefaultValue)
                {
                    return null;
                }
                call[i] = parameters[i].DefaultValue;
                cost += 10;
                continue;
            }

            object arg = args[i];
            if (arg == null)
            {
                if (parameterType.IsValueType && Nullable.GetUnderlyingType(parameterType) == null)
                {
                    return null;
                }
                call[i] = null;
                continue;
            }
            if (parameterType.IsInstanceOfType(arg))
            {
                call[i] = arg;
                if (parameterType != arg.GetType())
                {
                    cost += 1;
                }
                continue;
            }
            object widened;
            if (!TryWiden(arg, parameterType, out widened))
            {
                return null;
            }
            call[i] = widened;
            cost += 2;
        }
        return call;
    }

    private static bool TryWiden(object arg, Type target, out object widened)
    {
        widened = null;
        Type underlying = Nullable.GetUnderlyingType(target) ?? target;
        TypeCode from = Type.GetTypeCode(arg.GetType());
        TypeCode to = Type.GetTypeCode(underlying);
        if (arg is Enum || underlying.IsEnum || !IsWidening(from, to))
        {
            return false;
        }
        widened = Convert.ChangeType(arg, underlying, System.Globalization.CultureInfo.InvariantCulture);
        return true;
    }

    private static bool IsWidening(TypeCode from, TypeCode to)
    {
        switch (from)
        {
            case TypeCode.SByte:
                return to == TypeCode.Int16 || to == TypeCode.Int32 || to == TypeCode.Int64 || IsReal(to);
            case TypeCode.Byte:
                return to == TypeCode.Int16 || to == TypeCode.UInt16 || to == TypeCode.Int32 || to == TypeCode.UInt32 ||
                    to == TypeCode.Int64 || to == TypeCode.UInt64 || IsReal(to);
            case TypeCode.Int16:
                return to == TypeCode.Int32 || to == TypeCode.Int64 || IsReal(to);
            case TypeCode.UInt16:
            case TypeCode.Char:
                return to == TypeCode.Int32 || to == TypeCode.UInt32 || to == TypeCode.Int64 || to == TypeCode.UInt64 || IsReal(to);
            case TypeCode.Int32:
                return to == TypeCode.Int64 || IsReal(to);
            case TypeCode.UInt32:
                return to == TypeCode.Int64 || to == TypeCode.UInt64 || IsReal(to);
            case TypeCode.Int64:
            case TypeCode.UInt64:
                return IsReal(to);
            case TypeCode.Single:
                return to == TypeCode.Double;
            default:
                return false;
        }
    }

    private static bool IsReal(TypeCode code)
    {
        return code == TypeCode.Single || code == TypeCode.Double || code == TypeCode.Decimal;
    }
}
