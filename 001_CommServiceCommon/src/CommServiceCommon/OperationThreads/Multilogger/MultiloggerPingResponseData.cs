/*
 * Decodes a fixed 56-byte Multilogger ping reply into serializable properties. The constructor
 * does all the work: it checks the buffer, keeps the raw bytes in data and slices fixed offsets
 * into each field. The properties have private setters. WhatSetupActSays passes the stored
 * SetupAct byte to a new MultiloggerSetupActParser on every read.
 */
namespace Melvitia.CommService.Common.OperationThreads.Multilogger
{
    using System;
    using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols;
    using Melvitia.CommunicationLibraryCommon.Protocols.BeltevoProtocols.MultiloggerProtocol;
    using System.Runtime.Serialization;
    using System.Text;
    using Melvitia.Utils.ConvertUtils;

    [DataContract]
    public class MultiloggerPingResponseData : MultiloggerResponseData, IPingResponseData
    {
        public MultiloggerPingResponseData(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException();
            }
            // Layout: 0 Scom, 1 Kind, serial number decoded from offset 2 (bytes 2-5 come before
            // the description), 6-37 description, 38-45 NB, 46-47 FW, 48-51 Fwx, 52 NConf, 53
            // SetupAct, 54 CustID, 55 SwApi.
            if (data.Length != 56)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The caller's array reference is stored as is, so later changes to that array show
            // through data.
            this.data = data;
            this.Scom = data[0];
            // Kind is a ushort but takes only the single byte at offset 1, so it stays within
            // 0..255.
            this.Kind = data[1];
            this.SerialNumber = Numerics.BcdSnToInt(data, 2);
            // Encoding.Default follows the machine's code page. Trailing NUL and 'ÿ' padding
            // characters are cut first, then trailing whitespace, so "ABC  " followed by NULs
            // becomes "ABC".
            this.DeviceDescription = Encoding.Default.GetString(data, 6, 32).TrimEnd('\0', 'ÿ').TrimEnd();

            this.NB = new byte[8];
            Array.Copy(data, 38, NB, 0, 8);

            this.FW = new byte[2];
            Array.Copy(data, 46, FW, 0, 2);

            this.Fwx = new byte[4];
            Array.Copy(data, 48, Fwx, 0, 4);

            this.NConf = data[52];

            this.SetupAct = data[53];
            this.CustID = data[54];
            this.SwApi = data[55];
        }

        /// <summary>
        /// Contains raw data of the response.
        /// </summary>
        [DataMember]
        public byte[] data
        {
            get;
            private set;
        }

        [DataMember]
        public byte Scom
        {
            get;
            private set;
        }

        [DataMember]
        public ushort Kind
        {
            get;
            private set;
        }

        [DataMember]
        public int SerialNumber
        {
            get;
            private set;
        }

        [DataMember]
        public string DeviceDescription
        {
            get;
            private set;
        }


        [DataMember]
        public byte[] NB
        {
            get;
            private set;
        }

        [DataMember]
        public byte[] FW
        {
            get;
            private set;
        }

        [DataMember]
        public byte[] Fwx
        {
            get;
            private set;
        }

        [DataMember]
        public byte NConf
        {
            get;
            private set;
        }

        [DataMember]
        public byte SetupAct
        {
            get;
            private set;
        }

        [DataMember]
        public byte CustID
        {
            get;
            private set;
        }

        [DataMember]
        public byte SwApi
        {
            get;
            private set;
        }

        public SetupActEnum WhatSetupActSays
        {
            get
            {
                return new MultiloggerSetupActParser().WhatSetupActSays(this.SetupAct);
            }
        }
    }
}
