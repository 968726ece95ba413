/*
 * Maps a device type to a new, empty request data object of the matching concrete class, so
 * callers can start an operation request without knowing that class. A second method does the same
 * for device types whose requests carry secure communication credentials, and it attaches the
 * given credentials to the new object. Both methods throw ArgumentException for any type they do
 * not list, and the message names the method and the type.
 */
using System;
using Melvitia.CommService.Common.OperationThreads.Commeter;
using Melvitia.CommService.Common.OperationThreads.FlashMonitor;
using Melvitia.CommService.Common.OperationThreads.LoraSensor;
using Melvitia.CommService.Common.OperationThreads.MspBootloader;
using Melvitia.CommService.Common.OperationThreads.Multilogger;
using Melvitia.CommService.Common.OperationThreads.RSLogger;
using Melvitia.CommService.Common.OperationThreads.SgxSensor;
using Melvitia.CommService.Common.OperationThreads.ULogger;
using Melvitia.CommService.Common.OperationThreads.WebSensor2;
using Melvitia.CommService.Common.OperationThreads.XPort;
using Melvitia.Types;

namespace Melvitia.CommService.Common.Helpers
{
    /// <summary>
    /// Reprezentuje factory pro vytvoreni DataContract tridy
    /// </summary>
    public static class OpRequestDataFactory
    {
        /// <summary>
        /// Each call returns a new instance, so callers can fill it without affecting other
        /// requests.
        /// </summary>
        public static OpRequestData GetOpRequestData(DevType devType)
        {
            OpRequestData result;

            switch (devType)
            {
                case DevType.Multilogger:
                    result = new MultiloggerRequestData();
                    break;

                case DevType.RSLogger:
                    result = new RSLoggerRequestData();
                    break;

                case DevType.Commeter:
                    result = new CommeterRequestData();
                    break;

                case DevType.XPort:
                    result = new XPortRequestData();
                    break;

                // ULogger maps to its login request data rather than a plain base class, and the
                // credentials method below builds the same class.
                case DevType.ULogger:
                    result = new ULoggerLoginRequestData();
                    break;

                case DevType.BootloaderTI:
                    result = new MspBootloaderRequestData();
                    break;

                case DevType.SgxSensor:
                    result = new SgxSensorRequestData();
                    break;

                case DevType.LoraSensor:
                    result = new LoraSensorRequestData();
                    break;

                case DevType.FlashMonitor:
                    result = new FlashMonitorRequestData();
                    break;

                case DevType.WebSensor2:
                    result = new WebSensor2RequestData();
                    break;

                // A new DevType needs its own case here; without one, callers get this exception
                // at runtime instead of a compile error.
                default:
                    throw new ArgumentException("The operation (" + nameof(OpRequestDataFactory) + "." + nameof(OpRequestDataFactory.GetOpRequestData) + ") is not supported (maybe yet) for this type (" + devType + ").");
            }
            return result;
        }

        public static OpRequestDataWithSecureCommCredentials GetOpRequestDataWithSecureCommCredentials(DevType devType, SecureCommCredentials secureCommCredentials)
        {
            OpRequestDataWithSecureCommCredentials result;

            switch (devType)
            {
                // ULogger is the only type accepted here, so ULoggerLoginRequestData has to derive
                // from OpRequestDataWithSecureCommCredentials for this assignment to compile.
                case DevType.ULogger:
                    result = new ULoggerLoginRequestData();
                    break;

                default:
                    throw new ArgumentException("The operation (" + nameof(OpRequestDataFactory) + "." + nameof(OpRequestDataFactory.GetOpRequestDataWithSecureCommCredentials) + ") is not supported (maybe yet) for this type (" + devType + ").");
            }
            // The credentials are assigned after the switch, so every case added later gets them
            // without repeating this line.
            result.SecureCommCredentials = secureCommCredentials;
            return result;
        }
    }
}
