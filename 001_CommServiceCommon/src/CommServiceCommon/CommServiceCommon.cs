/*
 * Gives clients typed access to two WCF services and a reusable base for hand-built channel
 * proxies. CommServiceClient forwards each ICommServiceWcf call unchanged to its channel. An
 * operation is started with StartOp or StartOpForMultiClientOps, which yield a ticket that is then
 * polled with IsOpDone, read with GetOpResult or stopped with CancelOp. DetectorClient is a duplex
 * proxy whose callback object receives what the service sends back; of its calls, only
 * GetDeviceBySN absorbs channel failures. ServiceProxyBase opens its channel on first use from a
 * binding and endpoint address that a derived class supplies in ParameterLessCtorInit, replaces it
 * when it has faulted, and closes or aborts it on disposal, with one lock guarding channel and
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Runtime.CompilerServices;

using Melvitia.Types;
using Melvitia.Utils.ConvertUtils;
using Melvitia.StringUtils;
using Melvitia.MSXUtils;
using Melvitia.CommunicationLibrary;
using Melvitia.CommunicationLibrary.DeviceIdentification;
using Melvitia.CommunicationLibraryCommon.Protocols;
using Melvitia.XPortInterfaceDataTypes;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.MspBootloader;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Melvitia.CommService.Common.OperationThreads.XPort;
using Melvitia.CommService.Common.OperationThreads.SgxSensor;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.CommService.Common.OperationThreads.UnknownDevice;
using Melvitia.CommService.Common.OperationThreads.LoraSensor;
using Melvitia.CommService.Common.OperationThreads.FlashMonitor;
using Melvitia.CommService.Common.OperationThreads.WebSensor2;

namespace Melvitia.CommService.Common
{
	public class CommServiceClient : System.ServiceModel.ClientBase<ICommServiceWcf>, ICommServiceWcf
	{

		#region Constructors

		/// <summary>
		/// ClientBase takes the binding and endpoint from the application's configuration when no
		/// arguments are given.
		/// </summary>
		public CommServiceClient()
		{ }

		#endregion


		#region ICommService members

		public string[] GetSerialPort()
		{
			return this.Channel.GetSerialPort();
		}

		public List<DeviceIdent> GetUSBDevices()
		{
			return this.Channel.GetUSBDevices();
		}

		/// <summary>
		/// The returned ticket is the key that IsOpDone, GetOpResult and CancelOp take.
		/// </summary>
		public uint StartOp(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec)
		{
			return this.Channel.StartOp(dev, opType, requestData, clientTimeoutSec);
		}

		/// <summary>
		/// Unlike StartOp, the ticket and a response come back through out parameters beside a bool
		/// result, whose meaning is set by the service.
		/// </summary>
		public bool StartOpForMultiClientOps(DeviceIdent dev, OpType opType, OpRequestData requestData, uint clientTimeoutSec, out uint ticket, out OpResponseData opResponseData)
		{
			return this.Channel.StartOpForMultiClientOps(dev, opType, requestData, clientTimeoutSec, out ticket, out opResponseData);
		}

		public bool IsOpDone(uint ticket, out double progressPercent)
		{
			return this.Channel.IsOpDone(ticket, out progressPercent);
		}

		public OpResponseData GetOpResult(uint ticket)
		{
			return this.Channel.GetOpResult(ticket);
		}

		public void CancelOp(uint ticket)
		{
			this.Channel.CancelOp(ticket);
		}

		public DateTime Now()
		{
			return this.Channel.Now();
		}

		public string GetOpTableDebugString()
		{
			return this.Channel.GetOpTableDebugString();
		}

		#endregion


	}

	public class DetectorClient : DuplexClientBase<IDetectorService>, IDetectorService
	{
		/// <summary>
		/// The data contract serializer is not involved here; DuplexClientBase wraps
		/// callbackInstance in the instance context that receives the service's callback calls.
		/// </summary>
		public DetectorClient(object callbackInstance)
			: base(callbackInstance)
		{ }

		public void Subscribe()
		{
			this.Channel.Subscribe();
		}

		public void Unsubscribe()
		{
			this.Channel.Unsubscribe();
		}

		public void StartFindEthernetDevice(bool atOnce)
		{
			this.Channel.StartFindEthernetDevice(atOnce);
		}

		public bool GetDeviceBySN(int serialNumber, out Command0x4EItem deviceItem)
		{
			bool ret;
			// Any exception from the channel, faults and timeouts included, becomes a false result
			// with a null deviceItem, so a caller cannot tell an unknown serial number from a
			// failed call.
			try
			{
				ret = this.Channel.GetDeviceBySN(serialNumber, out deviceItem);
			}
			catch
			{
				deviceItem = null;
				ret = false;
			}
			return ret;
		}
	}

	#region Special ServiceProxyBase

	/// <summary>
	/// The channel is cast to ICommunicationObject to read its state and to close it, so T is
	/// expected to be a service contract interface whose channels support that cast.
	/// </summary>
	public abstract class ServiceProxyBase<T>
		: IDisposable
		where T : class
	{
		#region Constructor and destructor

		/// <summary>
		/// The virtual hook runs before any derived constructor body, so a derived class must
		/// assign binding and a non-empty serviceEndpointUri inside ParameterLessCtorInit; values
		/// set later in its own constructor come too late for these checks.
		/// </summary>
		protected ServiceProxyBase()
		{
			this.ParameterLessCtorInit();

			if (binding == null)
				throw new ArgumentNullException("binding");
			if (serviceEndpointUri == null)
				throw new ArgumentNullException("serviceEndpointUri");
			if (serviceEndpointUri == string.Empty)
				throw new ArgumentException("serviceEndpointUri not entered");
		}

		/// <summary>
		/// Must set serviceEndpointUri and binding due to some parameters (or nothing).
		/// </summary>
		protected virtual void ParameterLessCtorInit()
		{ }

		/// <summary>
		/// The finalizer passes false, so it only sets the disposed flag and leaves the channel and
		/// factory untouched.
		/// </summary>
		~ServiceProxyBase()
		{
			this.Dispose(false);
		}

		#endregion


		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// A second call returns at once. The channel is closed before its factory is disposed, and
		/// both references are cleared under the same lock that Initialise takes.
		/// </summary>
		private void Dispose(bool disposeManaged)
		{
			if (this.disposed)
				return;

			if (disposeManaged)
			{
				lock (this.sync)
				{
					this.CloseChannel();
					if (this.channelFactory != null)
						((IDisposable)this.channelFactory).Dispose();

					this.channel = default(T);
					this.channelFactory = null;
				}
			}

			this.disposed = true;
		}

		#endregion


		#region Service

		protected string serviceEndpointUri;
		protected System.ServiceModel.Channels.Binding binding;
		private System.ServiceModel.Channels.IChannelFactory<T> channelFactory;
		private T channel;
		private bool disposed;
		private readonly object sync = new object();

		/// <summary>
		/// Every read goes through Initialise, so the first access opens the channel and a faulted
		/// one is replaced before it is returned.
		/// </summary>
		protected T Channel
		{
			get
			{
				this.Initialise();
				return this.channel;
			}
		}

		/// <summary>
		/// A faulted channel can only be aborted. A Close that fails with a communication error or
		/// a timeout falls back to Abort; any other exception propagates to the caller.
		/// </summary>
		protected void CloseChannel()
		{
			if (this.channel != null)
			{
				if (((System.ServiceModel.ICommunicationObject)this.channel).State == System.ServiceModel.CommunicationState.Faulted)
					((System.ServiceModel.ICommunicationObject)this.channel).Abort();
				else
				{
					try
					{
						((System.ServiceModel.ICommunicationObject)this.channel).Close();
					}
					catch (Exception ex) when (ex is System.ServiceModel.CommunicationException || ex is TimeoutException)
					{
						((System.ServiceModel.ICommunicationObject)this.channel).Abort();
					}
				}
			}
		}

		/// <summary>
		/// Only a missing or Faulted channel triggers a rebuild; otherwise the existing channel is
		/// kept whatever its other state. A rebuild disposes the old factory, then builds a new
		/// ChannelFactory from binding and a channel to serviceEndpointUri.
		/// </summary>
		private void Initialise()
		{
			lock (this.sync)
			{
				if (this.channel != null && ((System.ServiceModel.ICommunicationObject)this.channel).State != System.ServiceModel.CommunicationState.Faulted)
					return;

				this.CloseChannel();
				if (this.channelFactory != null)
					((IDisposable)this.channelFactory).Dispose();

				this.channelFactory = new System.ServiceModel.ChannelFactory<T>(this.binding);
				this.channel = this.channelFactory.CreateChannel(new System.ServiceModel.EndpointAddress(this.serviceEndpointUri));
			}
		}

		/// <summary>
		/// Must set it after primary ctor.
		/// </summary>
		public TimeSpan SendTimeout
		{
			get
			{
				return this.binding.SendTimeout;
			}
			// The value is written into the binding object that Initialise hands to each new
			// ChannelFactory.
			set
			{
				this.binding.SendTimeout = value;
			}
		}

		#endregion
	}

	#endregion
}
