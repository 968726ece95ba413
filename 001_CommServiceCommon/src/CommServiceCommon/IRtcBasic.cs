/*
 * Read-only device and service timestamps, with low-voltage and validity flags.
 */
using System;

namespace Melvitia.CommService.Common
{
    public interface IRtcBasic
    {
        DateTime DtDevice { get; }
        DateTime DtCommService { get; }
        bool LowVoltageDetect { get; }
        bool ValidDtDevice { get; }
    }
}
