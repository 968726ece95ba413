using System.Collections.Generic;

namespace Melvitia.CommunicationLibraryCommon.Protocols
{
    public class XPortFlashProtocol
    {
        /// <summary>
        /// Configuration areas of the XPort flash.
        /// </summary>
        public enum AreaEnum
        {
            Setup = 0,
            Extended
        }

        public static class Consts
        {
            /// <summary>
            /// Byte length of each flash area.
            /// </summary>
            public static readonly IDictionary<AreaEnum, int> AREA_LENS = new Dictionary<AreaEnum, int>
            {
                { AreaEnum.Setup, 128 },
                { AreaEnum.Extended, 256 }
            };
        }
    }
}
