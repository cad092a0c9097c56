using System;
using System.Collections.Generic;
using Melvitia.Exceptions.Common;

namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// Error of the communication with a device. It may carry related exceptions, such as the
    /// errors of the other devices of the same operation, beside its inner exception.
    /// </summary>
    public class DevCommException : CommServiceException
    {
        private readonly List<DevCommException> relatedExceptions = new List<DevCommException>();

        public DevCommException( DevCommErrorEnum error, string message ) : base( message )
        {
            Error = error;
        }

        public DevCommException( DevCommErrorEnum error, string message, Exception innerException ) : base( message, innerException )
        {
            Error = error;
        }

        /// <summary>
        /// A DeviceRespondedError with the code that the device responded and the type of device
        /// whose code table the code belongs to.
        /// </summary>
        public DevCommException( int deviceErrorResponseCode, string devTypeForDevErrorResponse, string message, Exception innerException = null )
            : base( message, innerException )
        {
            Error = DevCommErrorEnum.DeviceRespondedError;
            DeviceErrorResponseCode = deviceErrorResponseCode;
            DevTypeForDevErrorResponse = devTypeForDevErrorResponse;
        }

        public DevCommErrorEnum Error { get; private set; }

        /// <summary>
        /// Null when the device sent no error response.
        /// </summary>
        public int? DeviceErrorResponseCode { get; private set; }

        /// <summary>
        /// Type of device whose code table DeviceErrorResponseCode belongs to.
        /// </summary>
        public string DevTypeForDevErrorResponse { get; private set; }

        public int RelatedExceptionsCount()
        {
            return relatedExceptions.Count;
        }

        public DevCommException GetRelatedException( int index )
        {
            return relatedExceptions[index];
        }

        public void AddRelatedException( DevCommException relatedException )
        {
            relatedExceptions.Add( relatedException );
        }
    }
}
