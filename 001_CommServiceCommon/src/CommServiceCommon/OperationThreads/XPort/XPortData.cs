/*
 * Defines the data-contract classes for XPort configuration reads and writes, each addressing one
 * flash area chosen by XPortFlashProtocol.AreaEnum. The base classes list their subclasses as
 * known types so the serializer can carry them where the base is declared.
 */
using System;
using System.Runtime.Serialization;

using Melvitia.Types;
using Melvitia.CommunicationLibraryCommon.Protocols;

namespace Melvitia.CommService.Common.OperationThreads.XPort
{
	[DataContract]
	[KnownType(typeof(XPortReadConfRequestData))]
	[KnownType(typeof(XPortWriteConfRequestData))]
	public class XPortRequestData : OpRequestData
	{

	}

	[DataContract]
	[KnownType(typeof(XPortReadConfResponseData))]
	public class XPortResponseData : OpResponseData
	{
	}

	[DataContract]
	public class XPortReadConfRequestData : XPortRequestData
	{
		[DataMember]
		public XPortFlashProtocol.AreaEnum Area { get; set; }
	}

	[DataContract]
	public class XPortReadConfResponseData : XPortResponseData
	{
		[DataMember]
		public byte[] Data { get; set; }
	}

	[DataContract]
	public class XPortWriteConfRequestData : XPortRequestData
	{
		[DataMember]
		public XPortFlashProtocol.AreaEnum Area { get; set; }

		[DataMember]
		public byte[] Data { get; set; }

		[DataMember]
		public bool ResetRequested { get; set; }

		/// <summary>
		/// Data must be exactly as long as the length that AREA_LENS gives for the chosen Area; a
		/// null array or any other length throws. base.Verify is not called here.
		/// </summary>
		public override void Verify()
		{
			if (this.Data == null)
				throw new ArgumentNullException("Data");

			if (this.Data.Length != XPortFlashProtocol.Consts.AREA_LENS[this.Area])
				throw new ArgumentOutOfRangeException("Data");
		}
	}

}
