/*
 * Converts a bool to and from one of two display labels, with an optional note text for each
 * value. Labels and notes are either fixed strings or delegates. With delegates, ConvertToString
 * calls them on every conversion, and ConvertFromString first copies their current results into
 * the cached label fields before matching. ConvertToString returns the note or the label depending
 * on the format flag passed as parameter. ConvertFromString only ever matches labels, never notes.
 */
using System;
using System.Diagnostics.Contracts;

namespace Keysight.XFramework.Common
{
    public class BoolConverter : ValueConverter
    {
        #region Fields
        /// <summary>
        /// Cached label text. It is the only source when FalseFunc and TrueFunc are not both set,
        /// and it is always the text ConvertFromString matches against.
        /// </summary>
        protected string FalseLabel;
        protected string TrueLabel;

        /// <summary>
        /// Label providers, used only when both are non-null.
        /// </summary>
        protected Func<string> FalseFunc;
        protected Func<string> TrueFunc;

        /// <summary>
        /// Note texts stay null unless a note-taking constructor sets them, so a Note request then
        /// returns null.
        /// </summary>
        protected string FalseLabelNote;
        protected string TrueLabelNote;

        protected Func<string> FalseLabelNoteFunc;
        protected Func<string> TrueLabelNoteFunc;
        #endregion

        #region Constructors
        public BoolConverter()
        {
            FalseLabel = "Off";
            TrueLabel = "On";
        }
        
        public BoolConverter(string falseLabel, string trueLabel) : this()
        {
            // A null argument keeps the default label "Off"/"On".
            FalseLabel = falseLabel ?? FalseLabel;
            TrueLabel = trueLabel ?? TrueLabel;
        }

        public BoolConverter(string falseLabel, string trueLabel, string falseLabelNote, string trueLabelNote) : this(falseLabel, trueLabel)
        {
            FalseLabelNote = falseLabelNote ?? FalseLabelNote;
            TrueLabelNote = trueLabelNote ?? TrueLabelNote;
        }

        /// <summary>
        /// Both delegates must be non-null, since each is called here to seed the cached label.
        /// </summary>
        public BoolConverter(Func<string> falseFunc, Func<string> trueFunc)
        {
            FalseFunc = falseFunc;
            FalseLabel = falseFunc();

            TrueFunc = trueFunc;
            TrueLabel = trueFunc();
        }

        /// <summary>
        /// The note delegates are likewise called at once and must be non-null.
        /// </summary>
        public BoolConverter(Func<string> falseFunc, Func<string> trueFunc, Func<string> falseLabelNoteFunc, Func<string> trueLabelNoteFunc) : this(falseFunc, trueFunc)
        {
            FalseLabelNoteFunc = falseLabelNoteFunc;
            FalseLabelNote = falseLabelNoteFunc();

            TrueLabelNoteFunc = trueLabelNoteFunc;
            TrueLabelNote = trueLabelNoteFunc();
        }
        #endregion

        #region Methods, Public
        public string ConvertToString(object value, ValueConverterCulture culture, object parameter)
        {
            // Only the Note flag changes the result; Normal, Short or any other parameter yields
            // the label.
            if (parameter is ValueConverterFormatFlag)
            {
                var valueConverterFormatFlag = (ValueConverterFormatFlag) parameter;
                if (valueConverterFormatFlag == ValueConverterFormatFlag.Note)
                {
                    return ConvertToLabelNoteString(value);
                }
            }

            return ConvertToLabelString(value);
        }

        private string ConvertToLabelString(object value)
        {
            // value must be a boxed bool; null or another type throws on this unboxing cast.
            var valueBoolean = (bool) value;

            if (FalseFunc != null && TrueFunc != null)
            {
                return !valueBoolean ? FalseFunc() : TrueFunc();
            }
            return !valueBoolean ? FalseLabel : TrueLabel;
        }

        private string ConvertToLabelNoteString(object value)
        {
            var valueBoolean = (bool)value;

            if (FalseLabelNoteFunc != null && TrueLabelNoteFunc != null)
            {
                return !valueBoolean ? FalseLabelNoteFunc() : TrueLabelNoteFunc();
            }
            return !valueBoolean ? FalseLabelNote : TrueLabelNote;
        }

        public object ConvertFromString(string value, Type targetType, ValueConverterCulture culture, object parameter)
        {
            var valueStr = value;

            // refresh labels to accommodate dynamic resolution
            if (FalseFunc != null && TrueFunc != null)
            {
                FalseLabel = FalseFunc();
                TrueLabel = TrueFunc();
            }

            // False is tested first, so if the two labels match each other ignoring case (e.g.
            // "On" and "ON"), the text parses as false. With the default labels, "off" gives
            // false.
            if (String.Compare(valueStr, FalseLabel, ignoreCase: true) == 0)
            {
                return false;
            }

            if (String.Compare(valueStr, TrueLabel, ignoreCase: true) == 0)
            {
                return true;
            }

            // Reached when neither label matches, e.g. "yes" with the default labels.
            throw new FormatException(String.Format("Invalid value '{0}'; must be one of: {1}, {2}.", valueStr, FalseLabel, TrueLabel));
        }
        #endregion
    }
}
