using System;
using System.Collections.Generic;
using System.Linq;

using Melvitia.Types;

namespace Melvitia.CommService.Common.OperationThreads
{
	/// <summary>
	/// Used as output from ServiceInternalData polling.
	/// </summary>
	/// <seealso cref="T:Melvitia.CommService.Common.OperationThreads.XPort.XPortResponseData"/>
	public class DeviceCurrentMeasuredDataDecoded
	{
		#region Data

		public List<ChannelCurrentMeasuredDataDecoded> Channels
		{ get; private set; }

		public ChannelCurrentMeasuredDataDecoded GetChannelByNumber(int number)
		{
			// Returns null when no channel has this number; if numbers repeat, the first one in
			// the list wins.
			return this.Channels.FirstOrDefault(ch => ch.Number == number);
		}

		#endregion

		#region Ctor

		public DeviceCurrentMeasuredDataDecoded()
		{
			// Starts empty rather than null, so callers can add channels and look them up straight
			// away.
			this.Channels = new List<ChannelCurrentMeasuredDataDecoded>();
		}

		#endregion

	}

	public abstract class ChannelCurrentMeasuredDataDecoded
	{
		/// <summary>
		/// Each derived channel type decides how the alarm flag is held.
		/// </summary>
		public abstract bool IsAlarm { get; set;	}
		
		/// <summary>
		/// With notation: 1 to 12
		/// </summary>
		public int Number { get; private set; }

		public DateTime ValueTime { get; set; }

		public DateTime ValuePCTime { get; set; }

		public FloatAndState Actual { get; set; }

		public FloatAndState Min { get; set; }

		public FloatAndState Max { get; set; }

		/// <summary>
		/// MelvitiaSlaveTcpClient does not read isOldValue flags since it uses wrong channel idx scheme.
		/// </summary>
		public bool IsOldValue { get; set; }

		#region Ctors

		public ChannelCurrentMeasuredDataDecoded()
		{ }
		/// <summary>
		/// Channel with no data. Uses for PT2Controller's non-printing channels.
		/// </summary>
		/// <param name="aNumber">1 to 12</param>
		public ChannelCurrentMeasuredDataDecoded(int aNumber)
		{
			this.Number = aNumber;
			// DateTime.MinValue marks a channel with no reading; Actual, Min and Max stay null
			// here.
			this.ValueTime = DateTime.MinValue;
			this.IsOldValue = false;
		}

		/// <summary>
		/// Channel with data has min and max.
		/// </summary>
		public ChannelCurrentMeasuredDataDecoded(int aNumber, DateTime aValueDateTime, FloatAndState aActualValue, 
			FloatAndState aMin, FloatAndState aMax)
		{
			this.Number = aNumber;
			this.ValueTime = aValueDateTime;
			this.Actual = aActualValue;
			this.Min = aMin;
			this.Max = aMax;
			this.IsOldValue = false;
		}
		#endregion


	}
}
