/*
 * Converts enum values to and from display text. GetConverter hands out one cached converter per
 * enum type. On its first conversion, that converter reflects over the enum's members and fills
 * lookup tables from LabelAttribute, LabelShortAttribute and NoteAttribute, falling back to the
 * member name turned into a label. ConvertToString reads the table chosen by a
 * ValueConverterFormatFlag parameter, or returns the raw member name for the invariant culture.
 * ConvertFromString maps a label back to its value ignoring case, or parses a member name for the
 * invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Reflection;
using Keysight.XFramework.Controls;

namespace Keysight.XFramework.Common
{
    public class EnumConverter : ValueConverter
    {
        #region Fields
        /// <summary>
        /// Shared per-type cache filled by GetConverter; instances are only created there, since
        /// the constructor is private.
        /// </summary>
        static Dictionary<Type, EnumConverter> s_defaultConverters = new Dictionary<Type, EnumConverter>();
        private Type EnumType;
        #endregion
        
        #region Tables
        private Dictionary<Object, String> m_convertTable;
        private Dictionary<Object, String> m_convertShortTable;
        private Dictionary<Object, String> m_convertNoteTable;
        /// <summary>
        /// Keyed by the lowercased label, so lookups ignore case.
        /// </summary>
        private Dictionary<String, Object> m_convertBackTable;
        #endregion

        #region Internal
        /// <summary>
        /// Set only after all tables are filled; if Initialize throws, the next call rebuilds the
        /// tables from scratch.
        /// </summary>
        private bool _isInitialized;
        #endregion

        #region Constructors
        private EnumConverter(Type enumType)
        {
            EnumType = enumType;
        }
        #endregion
    
        #region Methods, Public
        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            if (!_isInitialized)
            {
                Initialize();    
            }

            if (parameter is ValueConverterFormatFlag)
            {
                switch ((ValueConverterFormatFlag) parameter)
                {
                    case ValueConverterFormatFlag.Normal:
                        // These indexers throw KeyNotFoundException for a value that is not a
                        // declared member, such as a combination of flags.
                        return m_convertTable[value];
                    case ValueConverterFormatFlag.Short:
                        return m_convertShortTable[value];
                    case ValueConverterFormatFlag.Note:
                        return m_convertNoteTable[value];
                    default:
                        throw new ArgumentOutOfRangeException();                    
                }
            }

            // default
            if (culture == ValueConverterCulture.Invariant)
            {
                // Invariant output is the member name, which the invariant branch of
                // ConvertFromString reads back with Enum.Parse.
                return value.ToString();
            }
            return m_convertTable[value];
        }

        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            if (!_isInitialized)
            {
                Initialize();
            }

            // value must not be null, because it is lowercased before either branch runs.
            string formattedValue = value.ToLower();

            if (culture == ValueConverterCulture.Invariant)
            {
                // Enum.Parse here is case-sensitive and expects member names (or a numeric
                // string), not labels.
                return Enum.Parse(targetType, value);
            }
            // A label "Auto Tune" is found from "auto tune" or "AUTO TUNE"; unknown text throws
            // KeyNotFoundException.
            return m_convertBackTable[formattedValue];
        }
        #endregion
        
        #region Methods, Private/Helpers
        private void CreateTables()
        {
            m_convertTable = new Dictionary<Object, String>();
            m_convertShortTable = new Dictionary<Object, String>();
            m_convertNoteTable = new Dictionary<Object, String>();
            m_convertBackTable = new Dictionary<String, Object>();
        }
        
        private void Initialize()
        {
            CreateTables();

            // Enum members are the public static fields; the instance field that holds the
            // underlying value does not match these flags.
            var fields = EnumType.GetFields(BindingFlags.Public | BindingFlags.Static);

            // walk enum fields
            foreach (var fieldInfo in fields)
            {
                // get labels
                var attribLabel = (LabelAttribute) Attribute.GetCustomAttribute(fieldInfo, typeof (LabelAttribute));             // use LabelAttribute
                // Without LabelAttribute the member name is turned into a label by
                // CamelCaseToLabel.
                var label = attribLabel != null ? attribLabel.DisplayName : fieldInfo.Name.CamelCaseToLabel();                    // if no attribute use CamelCase to Label conversion
                label = ParseNewLine(label);

                var attribShort = (LabelShortAttribute) Attribute.GetCustomAttribute(fieldInfo, typeof (LabelShortAttribute));    // use LabelShortAttribute
                var labelShort = attribShort != null ? attribShort.DisplayName : label;                                     // if no attribute use the label
                labelShort = ParseNewLine(labelShort);

                var attribNote = (NoteAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(NoteAttribute));                 // use NoteAttribute
                // Members without NoteAttribute get an empty note, so Note lookups never miss for
                // declared members.
                var labelNote = attribNote != null ? attribNote.DisplayName : String.Empty;  

                var value = fieldInfo.GetValue(null);

                // Enum members that share a value keep the first member's labels, while each
                // member's label still converts back. Two members whose labels differ only by case
                // throw ArgumentException on the duplicate key in the back table.
                m_convertTable.TryAdd(value, label);
                m_convertShortTable.TryAdd(value, labelShort);
                m_convertNoteTable.TryAdd(value, labelNote);

                // Lowercased so that it matches ConvertFromString, which lowercases its input.
                var labelInvariant = label.ToLower();
                m_convertBackTable.Add(labelInvariant, value);
            }
            
            _isInitialized = true;
        }

        /// <summary>
        /// Turns attribute text that contains a literal backslash followed by r or n into a real
        /// carriage return or line feed, so a label can span lines. Carriage returns are replaced
        /// first.
        /// </summary>
        private static string ParseNewLine(string valText)
        {
            const string carriageLf = "\\n";
            const string carriageCr = "\\r";

            valText = valText.Replace(carriageCr, "\r").Replace(carriageLf, "\n");
            return valText;
        }

        /// <summary>
        /// The converter is created and cached on the first request for a type, and later calls
        /// with that type return the same instance, so its tables are built once. The type is not
        /// checked to be an enum here.
        /// </summary>
        public static EnumConverter GetConverter(Type type)
        {
            EnumConverter converter;
            if (!s_defaultConverters.TryGetValue(type, out converter))
            {
                converter = new EnumConverter(type);
                s_defaultConverters.Add(type, converter);
            }
            return converter;
        }
        #endregion
    }
}
