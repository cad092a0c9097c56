using System.Collections.Generic;
using System.Runtime.Serialization;
using Melvitia.Exceptions.Common;

namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// Fault detail of a DevCommException, with its error code and its related exceptions.
    /// </summary>
    [DataContract]
    public class DevCommExcDetail : CommServiceFaultDetail
    {
        public DevCommExcDetail( DevCommException e ) : base( e )
        {
            Error = e.Error;
            DeviceErrorResponseCode = e.DeviceErrorResponseCode;
            DevTypeForDevErrorResponse = e.DevTypeForDevErrorResponse;

            RelatedExceptions = new List<DevCommExcDetail>();
            for( var i = 0; i < e.RelatedExceptionsCount(); i++ )
                RelatedExceptions.Add( new DevCommExcDetail( e.GetRelatedException( i ) ) );
        }

        [DataMember]
        public DevCommErrorEnum Error { get; private set; }

        [DataMember]
        public int? DeviceErrorResponseCode { get; private set; }

        [DataMember]
        public string DevTypeForDevErrorResponse { get; private set; }

        /// <summary>
        /// One detail per related exception, in their order.
        /// </summary>
        [DataMember]
        public List<DevCommExcDetail> RelatedExceptions { get; private set; }
    }
}
