/*
 * Setter-only DtDevice and DtCommService; code holding this interface cannot read them back.
 */
using System;

namespace Melvitia.CommService.Common
{
    public interface IWriteRtcBasic
    {
        DateTime DtDevice { set; }
        DateTime DtCommService { set; }
    }
}
