namespace Keysight.XFramework.Common.Infrastructure
{
    /// <summary>
    /// The path of an object, which Log uses as the id of a caller that exposes a Locator property.
    /// </summary>
    public class Locator
    {
        /// <summary>
        /// The path text
        /// </summary>
        private readonly string m_path;

        /// <summary>
        /// Initializes a new instance of the Locator class.
        /// </summary>
        /// <param name="path">The path text it stands for.</param>
        public Locator(string path)
        {
            m_path = path;
        }

        public override string ToString()
        {
            return m_path;
        }
    }
}
