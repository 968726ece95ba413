/*
 * Defines the data-contract classes that carry WebSensor2 operation requests and responses through
 * the service. Two base classes list their subclasses as known types, so the serializer can send a
 * derived object where the base is declared. Every request inherits SecureCommCredentials. The
 * keep-edit-configuration request nests a read-configuration request, and its response nests the
 * read result.
 */
using Melvitia.StringUtils;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace Melvitia.CommService.Common.OperationThreads.WebSensor2
{
	#region WebSensor2<X>
	/// <summary>
	/// A subclass has to be listed here, or elsewhere in the known-type chain, for the data
	/// contract serializer to accept it where this class or an ancestor is the declared type.
	/// </summary>
	[DataContract]
	[KnownType(typeof(WebSensor2ReadConfRequestData))]
	[KnownType(typeof(WebSensor2WriteToRtcRequestData))]
	[KnownType(typeof(WebSensor2KeepEditConfFromPcModeRequestData))]
	[KnownType(typeof(WebSensor2ReadCurrentMeasuredDataRequestData))]
	[KnownType(typeof(WebSensor2LoginRequestData))]
	[KnownType(typeof(WebSensor2WriteConfRequestData))]
	[KnownType(typeof(WebSensor2ReadChannelInfoRequestData))]
	[KnownType(typeof(WebSensor2DetectProbesRequestData))]
	public class WebSensor2RequestData : OpRequestDataWithSecureCommCredentials
	{	}

	[DataContract]
	[KnownType(typeof(WebSensor2PingResponseData))]
	[KnownType(typeof(WebSensor2ReadCurrentDevStatesResponseData))]
	[KnownType(typeof(WebSensor2ReadFromRtcResponseData))]
	[KnownType(typeof(WebSensor2ReadConfResponseData))]
	[KnownType(typeof(WebSensor2ReadCurrentMeasuredDataResponseData))]
	[KnownType(typeof(WebSensor2LoginResponseData))]
	[KnownType(typeof(WebSensor2KeepEditConfFromPcModeResponseData))]
	[KnownType(typeof(WebSensor2ReadChannelInfoResponseData))]
	public class WebSensor2ResponseData : OpResponseData
	{ }
	#endregion

	[DataContract]
	public class WebSensor2KeepEditConfFromPcModeRequestData : WebSensor2RequestData
	{
		[DataMember]
		public byte NConf { get; set; }

		[DataMember]
		public bool ReadConfNoMatterNConfEquals { get; set; }
		
		[DataMember]
		public WebSensor2ReadConfRequestData readConfRequestData { get; set; }

		/// <summary>
		/// Runs the inherited check first, then requires the nested read request and runs its
		/// Verify too, so a missing or invalid nested request fails the outer one.
		/// </summary>
		public override void Verify()
		{
			base.Verify();
			if (readConfRequestData == null)
				throw new ArgumentNullException("readConfRequestData");

			readConfRequestData.Verify();
		}
	}

	/// <summary>
	/// Besides NConf, the response carries the nested read-configuration result and is marked
	/// IOpChainAncestorResponseData.
	/// </summary>
	[DataContract]
	public class WebSensor2KeepEditConfFromPcModeResponseData : WebSensor2ResponseData
	  , IOpChainAncestorResponseData
	{
		[DataMember]
		public byte NConf { get; set; }

		[DataMember]
		public WebSensor2ReadConfResponseData readConfResponseData { get; set; }
	}

	[DataContract]
	public class WebSensor2DetectProbesRequestData : WebSensor2RequestData
	{
		public enum ADModeEnum
		{
			ClearAllPreviousDetections = 0,
			RunDetectionOnAllChannels = 1
		}

		[DataMember]
		public ADModeEnum ADMode { get; set; }
	}

	[DataContract]
	public class WebSensor2LoginRequestData : WebSensor2RequestData
	{
	}

	[DataContract]
	public class WebSensor2LoginResponseData : WebSensor2ResponseData
	{
		[DataMember]
		public byte LogUser { get; set; }

		[DataMember]
		public byte UserR { get; set; }

		/// <summary>
		/// Writes each field on its own line through StringHelper.DbgFmtEx, for debug output.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(StringHelper.DbgFmtEx(LogUser, "LogUser"));
			sb.AppendLine(StringHelper.DbgFmtEx(UserR, "UserR"));
			return sb.ToString();
		}
	}
}
