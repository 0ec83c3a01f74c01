using System;

namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Specifies how a Boolean property should appear in the UI.
    /// </summary>
    public sealed class BoolAttribute : Attribute
    {
        #region Fields
        /// <summary>
        /// A shared mutable instance; changing its properties affects every user.
        /// </summary>
        public static BoolAttribute DefaultAttribute = new BoolAttribute();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for Bool attribute.
        /// </summary>
        public BoolAttribute()
        {
            Default = false;
            FalseLabel = "Off";
            TrueLabel = "On";
            // The defaults must stay in step with the labels of the parameterless BoolConverter
            // constructor.
            Converter = typeof(BoolConverter);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the default boolean value of the target.
        /// </summary>
        public bool Default { get; set; }

        /// <summary>
        /// Gets or sets the type of value converter to use for values in the UI.  
        /// Use BoolConverter for CommonGUI output.
        /// </summary>
        public Type Converter { get; set; }

        /// <summary>
        /// Gets or sets the display name for the False value.
        /// </summary>
        public string FalseLabel { get; set; }

        public string TrueLabel { get; set; }
        #endregion

        #region Overrides
        /// <summary>
        /// Value equality over all four properties, so attributes with the same labels compare
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var one = obj as BoolAttribute;
            if (one == null)
            {
                return false;
            }
            return Equals(Default, one.Default) &&
                   Equals(FalseLabel, one.FalseLabel) &&
                   Equals(TrueLabel, one.TrueLabel) &&
                   Equals(Converter, one.Converter);
        }

        public override int GetHashCode()
        {
            // A label set to null hashes as empty, as Equals accepts nulls.
            return Default.GetHashCode() ^ (FalseLabel ?? string.Empty).GetHashCode() ^ (TrueLabel ?? string.Empty).GetHashCode() ^
                   (Converter != null ? Converter.GetHashCode() : 0);
        }
        #endregion
    }
}
