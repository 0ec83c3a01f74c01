/*
 * Reflection helpers that test assignability and locate the closed generic type a type implements
 * or inherits for a given open generic definition.
 */
using System;

namespace Keysight.XFramework.Common
{
    public static class TypeExtensions
    {
        #region Methods
        public static bool IsDerivedFrom(this Type derivedType, Type baseType)
        {
            // Reverses IsAssignableFrom: true for the same type, a base class, or an implemented
            // interface.
            return baseType.IsAssignableFrom(derivedType);
        }

        public static bool IsDerivedFrom<T>(this Type derivedType)
        {
            return typeof(T).IsAssignableFrom(derivedType);
        }

        public static string PartialAssemblyQualifiedName(this Type type)
        {
            // Namespace-qualified name plus the simple assembly name, with no version, culture or
            // public key, e.g. "Ns.Foo, MyAssembly".
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        public static bool IsDerivedFromGenericType(this Type type, Type definition)
        {
            return type.GetTypeWithGenericDefinition(definition) != null;
        }

        public static bool IsDerivedFromGenericType<T>(this Type genericType)
        {
            // Tests whether T itself derives from the generic definition passed as the argument.
            return typeof(T).IsDerivedFromGenericType(genericType);
        }

        public static Type GetTypeWithGenericDefinition(this Type type, Type genericType)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            if (genericType == null)
            {
                throw new ArgumentNullException("geneticType");
            }

            // Requires an open definition such as typeof(IList<>); a closed type such as
            // IList<int> is rejected.
            if (!genericType.IsGenericTypeDefinition)
            {
                throw new ArgumentException("The type must be generic.", "genericType");
            }

            // find interfaces definitions
            if (genericType.IsInterface)
            {
                // GetInterfaces includes interfaces inherited from base types; the first match in
                // its order wins.
                foreach (var @interface in type.GetInterfaces())
                {
                    if (@interface.IsGenericType && (@interface.GetGenericTypeDefinition() == genericType))
                    {
                        return @interface;
                    }
                }
            }

            //walk the inheritence hierarchy of the type
            for (Type t = type; t != null; t = t.BaseType)
            {
                // The walk starts at the type itself, so a type that is itself a constructed
                // generic is found here. For example, IList<int> against IList<> returns
                // IList<int>, and List<int> against List<> returns List<int>.
                if (t.IsGenericType && (t.GetGenericTypeDefinition() == genericType))
                {
                    return t;
                }
            }

            return null;
            
        }
        
        
        #endregion
    }
}
