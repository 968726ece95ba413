using System;

namespace Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols
{
    public static class BeltevoProtoAStateHelper
    {
        /// <summary>
        /// The 2-byte AState word, low byte first.
        /// </summary>
        public static ushort ByteArrayToAState(byte[] data, int offset)
        {
            return (ushort)(data[offset] | (data[offset + 1] << 8));
        }
    }

    public enum SetupActEnum
    {
        NoSetup,
        SetupOnDevice,
        SetupFromPc
    }
}

namespace Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.MultiloggerProtocol
{
    public class MultiloggerSetupActParser
    {
        /// <summary>
        /// Bit 7: configuration edited from a PC; any other bit: edited on the device.
        /// </summary>
        public SetupActEnum WhatSetupActSays(byte setupAct)
        {
            return (setupAct & 0x80) != 0 ? SetupActEnum.SetupFromPc : setupAct != 0 ? SetupActEnum.SetupOnDevice : SetupActEnum.NoSetup;
        }
    }
}

namespace Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.WebSensor2Protocol
{
    public class WebSensor2SetupActParser
    {
        /// <summary>
        /// Bit 0: configuration edited on the device; bit 1: edited from a PC (web or PC program).
        /// </summary>
        public SetupActEnum WhatSetupActSays(byte setupAct)
        {
            return (setupAct & 0x02) != 0 ? SetupActEnum.SetupFromPc : (setupAct & 0x01) != 0 ? SetupActEnum.SetupOnDevice : SetupActEnum.NoSetup;
        }
    }

    /// <summary>
    /// Sections of the WebSensor2 configuration (bits 1..8).
    /// </summary>
    [Flags]
    public enum WebS2ConfSection
    {
        Basic = 1 << 1,
        MeasuredReg = 1 << 2,
        OpGroups = 1 << 3,
        MBusDrv = 1 << 4,
        Channels = 1 << 5,
        Alarms = 1 << 6,
        Network = 1 << 7,
        Users = 1 << 8
    }
}
