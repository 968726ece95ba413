using System;

namespace Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols
{
    public static class OndraProtoAStateHelper
    {
        /// <summary>
        /// The 2-byte AState word, high byte first.
        /// </summary>
        public static ushort ByteArrayToAState(byte[] data, int offset)
        {
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }
    }
}

namespace Melvitia.CommunicationLibraryCommon.Protocols.OndraProtocols.ULoggerProtocol
{
    /// <summary>
    /// Sections of the U-Logger configuration memory.
    /// </summary>
    [Flags]
    public enum MemSectionsEnum
    {
        mstBasic = 0x01,
        mstChannels = 0x02,
        mstAlarms = 0x04,
        mstCommunication = 0x08,
        mstTotal = mstBasic | mstChannels | mstAlarms | mstCommunication
    }

    public enum SetupActEnum
    {
        NoSetup,
        SetupOnDevice,
        SetupFromPc
    }

    public class ULoggerSetupActParser
    {
        /// <summary>
        /// Bit 0: configuration edited on the device; bit 1: edited from a PC.
        /// </summary>
        public SetupActEnum WhatSetupActSays(byte setupAct)
        {
            return (setupAct & 0x02) != 0 ? SetupActEnum.SetupFromPc : (setupAct & 0x01) != 0 ? SetupActEnum.SetupOnDevice : SetupActEnum.NoSetup;
        }
    }
}
