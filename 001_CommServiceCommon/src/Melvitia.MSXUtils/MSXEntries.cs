/*
 * Holds the blocks of one download before they go into an MSX file: each MSXEntry pairs a kind
 * with its raw bytes, and MSXEntries gathers them with the device type and file name. The setters
 * are internal, so only code in this assembly fills them, as MSXEntriesFactory does.
 */
using System;
using System.Collections.Generic;
using Melvitia.Types;

namespace Melvitia.MSXUtils
{
    public enum MSXEntryKind
    {
        PcInfo,
        Conf,
        DeviceInfo,
        Data,
        RecInfo,
        RamUc,
        OperatingLog
    }

    public class MSXEntry
    {
        public MSXEntry(MSXEntryKind kind, byte[] data)
        {
            Kind = kind;
            Data = data;
        }

        public MSXEntryKind Kind { get; private set; }

        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// The entry set of one download, as it goes into an MSX file.
    /// </summary>
    public class MSXEntries
    {
        public DevType DevType { get; internal set; }

        public string FileName { get; internal set; }

        public int? SerialNumber { get; internal set; }

        public DateTime? DownloadTime { get; internal set; }

        public List<MSXEntry> Entries { get; } = new List<MSXEntry>();
    }
}
