namespace Keysight.XFramework.Common
{
    /// <summary>
    /// This mode is how the IViewValue should interpret the updates going from the user, and how it should
    /// affect such automatic display of (hex) notes
    /// </summary>
	public enum NepMode
	{
        /// <summary>
        /// In normal mode the expectation is that you'll type in a string or the UI will put it in based
        /// on its properties, and then all notes will be automatically computed based on that and needn't
        /// worry about updating them yourself.  Note that this mode is not very useful for notes, more useful if
        /// it is changing a value.
        /// </summary>
		Normal,

        /// <summary>
        /// In hex mode, you would enter values for say "11yy" and as you change "1" to "2" the system would calculate
        /// the "yy" from the original Value property you set and keep it around, and update the valueAsString to be
        /// "21yy".  This then illustrates to the instrument that updates to the "yy" stuff should not override what you
        /// just typed in, so it would keep it around and remember that and apply that value (as long as you dont change the
        /// setting and expose another core value and blow the original "yy" stuff away).  Likewise for user interface
        /// changes, if you're CL'ing the 17th bit up and it resulted in FFFFF, you could then CL up the 1st bit and the
        /// "FFFF" value would be re-exposed/remembered and it would go to "1FFFF" unless you did something that overrides
        /// that value like for instance changing the past that top bit (i.e. devenum).  This gives you a complete
        /// UI set of hex twiddling abilities for front panel and ability to keep pass through/control the whole value.
        /// </summary>
        Hex
	}
}
