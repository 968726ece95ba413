using System.Linq;

namespace Melvitia.DataLinkCommon
{
    /// <summary>
    /// Inherit from this class you class that will be exchanged between producer and consumer threads.
    /// </summary>
    public class Letter
    {
        /// <summary>
        /// Carries no data; subclasses add what ConsumeLetter passes on.
        /// </summary>
        public Letter() { }
    }
}
