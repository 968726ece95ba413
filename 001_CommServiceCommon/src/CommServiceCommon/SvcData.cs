/*
 * Defines the serializable base hierarchy for every operation's request and response, plus a
 * helper that formats firmware versions. OperationData splits into OpRequestData and
 * OpResponseData. Each lists the device-family base classes as known types, so the data contract
 * serializer can carry any derived request or response through parameters typed with the abstract
 * base. Requests that need a login derive from OpRequestDataWithSecureCommCredentials. GetFwVerStr
 * picks the byte layout of the version from the device type.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using Melvitia.StringUtils;
using Melvitia.MSXUtils;
using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;

using Melvitia.CommService.Common.OperationThreads.XPort;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.UnknownDevice;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Melvitia.CommService.Common.OperationThreads.MspBootloader;
using Melvitia.CommService.Common.OperationThreads.SgxSensor;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.CommService.Common.OperationThreads.LoraSensor;
using Melvitia.CommService.Common.OperationThreads.FlashMonitor;
using Melvitia.CommService.Common.OperationThreads.WebSensor2;

namespace Melvitia.CommService.Common
{
	#region OperationData, OpRequestData, OpResponseData, OpChainAncestorResponseData

	[DataContract]
	[KnownType(typeof(OpRequestData))]
	[KnownType(typeof(OpResponseData))]
	public abstract class OperationData
	{
		protected OperationData()
		{ }
	}

	[DataContract]
	[KnownType(typeof(RSLoggerRequestData))]
	[KnownType(typeof(MultiloggerRequestData))]
	[KnownType(typeof(XPortRequestData))]
	[KnownType(typeof(CommeterRequestData))]
	[KnownType(typeof(OpRequestDataWithSecureCommCredentials))]
	[KnownType(typeof(MspBootloaderRequestData))]
	[KnownType(typeof(SgxSensorRequestData))]
	[KnownType(typeof(LoraSensorRequestData))]
	[KnownType(typeof(FlashMonitorRequestData))]
	[KnownType(typeof(AutodetectPingRequestData))]
	public abstract class OpRequestData : OperationData
	{
		/// <summary>
		/// The data contract serializer does not run constructors, so on the receiving side this
		/// flag comes only from the message; the false default applies to objects built in code.
		/// </summary>
		public OpRequestData()
		{
			this.StartCommSNCheckSkipRequested = false;
		}

		[DataMember]
		public bool StartCommSNCheckSkipRequested { get; set; }

		/// <summary>
		/// Hook for subclasses to reject bad request data by throwing; the base accepts everything.
		/// </summary>
		public virtual void Verify()
		{ }

		public override string ToString()
		{
			return new StringBuilder()
				.AppendLine("class OpRequestData:")
				.Append("StartCommSNCheckSkipRequested = ").AppendLine(this.StartCommSNCheckSkipRequested.ToString())
				.AppendLine()
				.ToString();
		}
	}

	[DataContract]
	[KnownType(typeof(ULoggerRequestData))]
	[KnownType(typeof(WebSensor2RequestData))]
	public abstract class OpRequestDataWithSecureCommCredentials : OpRequestData
	{
		[DataMember]
		public SecureCommCredentials SecureCommCredentials { get; set; }
	}

	[DataContract]
	public class SecureCommCredentials
	{
		/// <summary>
		/// This default holds only for objects built in code; a deserialized instance takes
		/// PasswordType from the message, since its constructor is skipped.
		/// </summary>
		public SecureCommCredentials()
		{
			this.PasswordType = PasswordTypeEnum.StringAsUserTyped;
		}


		[DataMember]
		public string Username { get; set; }

		public enum PasswordTypeEnum
		{
			StringAsUserTyped = 0,
			Sha1ComputedHash = 1
		}

		[DataMember]
		public PasswordTypeEnum PasswordType { get; set; }
		[DataMember]
		public string Password { get; set; }
		[DataMember]
		public byte[] Sha1Pass { get; set; }
	}

	[DataContract]
	[KnownType(typeof(MultiloggerResponseData))]
	[KnownType(typeof(RSLoggerResponseData))]
	[KnownType(typeof(XPortResponseData))]
	[KnownType(typeof(AutodetectPingResponseData))]
	[KnownType(typeof(CommeterResponseData))]
	[KnownType(typeof(ULoggerResponseData))]
	[KnownType(typeof(MspBootloaderResponseData))]
	[KnownType(typeof(SgxSensorResponseData))]
	[KnownType(typeof(LoraSensorResponseData))]
	[KnownType(typeof(FlashMonitorResponseData))]
	[KnownType(typeof(WebSensor2ResponseData))]
	public abstract class OpResponseData : OperationData
	{
		protected OpResponseData()
		{ }
	}
	#endregion

	public static class ReadConfResponseDataExtensions
	{
		#region GetFwVerStr

		/// <summary>
		/// Converts the version parts into a string. Define the devType.
		///  devType.Conc, devType.PwrParams2, devType.MPJob, devType.Ethernet, devType.WebSensor    4 byte array.
		///  devType.Log16,	  2 byte array.
		///  devType.SMV6,							  1 byte array.
		/// </summary>
		/// <param name="devType">Type of the device.</param>
		public static string GetFwVerStr(this IReadConfResponseData rd, DevType devType)
		{
			// Array length is checked per device type below; a wrong length throws
			// ArgumentOutOfRangeException instead of giving a shortened string.
			if (rd == null)
				throw new ArgumentNullException("rd");
			if (rd.FwVerArr == null)
				throw new ArgumentNullException("rd.FwVerArr");

			switch (devType)
			{
				case DevType.Conc:
				case DevType.PwrParams2:
				case DevType.MPJob:
				case DevType.Ethernet:
				case DevType.WebSensor:
					if (rd.FwVerArr.Length != 4)
						throw new ArgumentOutOfRangeException("rd.FwVerArr");

					// Four bytes give five parts: the high and low nibbles of the first byte, then
					// the other three bytes as plain decimals. Example: bytes 0x12, 3, 4, 5 give
					// "1.2.3.4.5".
					return string.Format("{0}.{1}.{2}.{3}.{4}",
						(rd.FwVerArr[0] >> 4),
						(rd.FwVerArr[0] & 0xF),
						rd.FwVerArr[1],
						rd.FwVerArr[2],
						rd.FwVerArr[3]);

				case DevType.Log16:
					if (rd.FwVerArr.Length != 2)
						throw new ArgumentOutOfRangeException("rd.FwVerArr");

					// Each of the two bytes goes through BcdToInt on its own, and the two results
					// are joined with a dot.
					return string.Format("{0}.{1}", rd.FwVerArr[0].BcdToInt(), rd.FwVerArr[1].BcdToInt());

				case DevType.SMV6:
					if (rd.FwVerArr.Length != 1)
						throw new ArgumentOutOfRangeException("rd.FwVerArr");

					// One byte is converted once and split into tens and units, so a BcdToInt
					// result of 23 gives "2.3".
					return string.Format("{0}.{1}", rd.FwVerArr[0].BcdToInt() / 10, rd.FwVerArr[0].BcdToInt() % 10);

				// Device types outside these three layouts throw NotSupportedException rather than
				// guessing a layout.
				default:
					throw new NotSupportedException("Not supported devType argument.");

			}
		}

		#endregion
	}
}
