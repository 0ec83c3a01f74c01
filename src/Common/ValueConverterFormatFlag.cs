namespace Keysight.XFramework.Common
{
    /// <summary>
    /// Format conversions on a string as needed
    /// </summary>
    public enum ValueConverterFormatFlag
    {
        /// <summary>
        /// No formatting is done.
        /// </summary>
        Normal,

        /// <summary>
        /// Converts display to use trim presentations.  The qualities of trim
        /// presentations are not enforced by the implementation and are up to
        /// the converter author to decide.  A 'simpler' notation, usually without
        /// doing extra manipulation like full SI decoding and back.  The concept
        /// of a trim presentation is that it is in fixed point or scientific
        /// notation but brought down to a compact/culturally friendly presentation
        /// for users.
        /// </summary>
        Short,

        /// <summary>
        /// Converts display to use 'Note' presentations.  The qualities of note
        /// presentations are not enforced by the implementation and are up to the
        /// converter author to decide.  In general a note presentation is a variant
        /// of the short one, but it has some factor applied that formats back into
        /// the short presentation.  For instance Trim:23e-3 Note: 56E-3.  The intent
        /// is that users can use the Note presentation to enter in parameters faster
        /// (less typoing) but still have a value fed back to them that is in a trim
        /// form.
        /// </summary>
        Note
    }
}
