/*
 * Two data contracts that declare no members, so they carry no data.
 */
using System.Runtime.Serialization;

namespace Melvitia.XPortInterfaceDataTypes
{
    [DataContract]
    public class XPortInterfaceItem
    {
    }

    [DataContract]
    public class Command0x4EItem
    {
    }
}
