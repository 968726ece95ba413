using System;
using System.Collections.Generic;
using System.ServiceModel;

using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.StringUtils;
using Melvitia.XPortInterfaceDataTypes;

namespace Melvitia.CommService.Common
{
	/// <summary>
	/// DeviceIdent is fixed at construction; the value passed in is stored as given.
	/// </summary>
	public class PlugUnplugEventArgs : EventArgs
	{
		#region Data
		
		public DeviceIdent DeviceIdent { get; private set; }
		
		#endregion

		#region Ctor
		
		public PlugUnplugEventArgs(DeviceIdent deviceIdent)
		{
			this.DeviceIdent = deviceIdent;
		}

		#endregion
	}

	/// <summary>
	/// IsAccessible and the message arrive together in one event.
	/// </summary>
	public class DetectorServiceAccessibilityStateChangedEventArgs : EventArgs
	{
		#region Data

		/// <summary>
		/// True if detector service is reachable. False if not.
		/// </summary>
		public bool IsAccessible { get; private set; }

		/// <summary>
		/// Message text if detector service is not reachable.
		/// </summary>
		public string InAccessibleExceptionMessage { get; private set; }

		#endregion

		#region Ctor

		public DetectorServiceAccessibilityStateChangedEventArgs(bool isAccessible, string inAccessibleExceptionMessage)
		{
			this.IsAccessible = isAccessible;
			this.InAccessibleExceptionMessage = inAccessibleExceptionMessage;
		}

		#endregion Ctor
	}

	public class EthernetSearchResultEventArgs : EventArgs
	{
		/// <summary>
		/// The list reference is stored as passed, not copied, so later changes by the sender are
		/// visible to handlers.
		/// </summary>
		public List<XPortInterfaceItem> DeviceItemList { get; private set; }

		/// <summary>
		/// false means that remain results are possible, search loop is not finished
		/// </summary>
		public bool IsLastResult { get; private set; }

		public EthernetSearchResultEventArgs(List<XPortInterfaceItem> deviceItemList, bool isLastResult)
		{
			this.DeviceItemList = deviceItemList;
			this.IsLastResult = isLastResult;
		}
	}
}
