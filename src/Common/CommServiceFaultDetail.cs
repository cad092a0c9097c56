using System;
using System.Runtime.Serialization;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;

namespace Melvitia.Exceptions.Common
{
    /// <summary>
    /// Fault detail the service sends for an exception; the known subtypes cross the wire as
    /// themselves, so a client can read their error codes.
    /// </summary>
    [DataContract]
    [KnownType( typeof( DevCommExcDetail ) )]
    [KnownType( typeof( OperationExcDetail ) )]
    public class CommServiceFaultDetail
    {
        public CommServiceFaultDetail( Exception e )
        {
            Type = e.GetType().ToString();
            Message = e.Message;
            StackTrace = e.StackTrace;
            InnerException = e.InnerException == null ? null : ExcHelper.ExceptionToDetail( e.InnerException );
        }

        /// <summary>
        /// Full name of the exception's type.
        /// </summary>
        [DataMember]
        public string Type { get; private set; }

        [DataMember]
        public string Message { get; private set; }

        [DataMember]
        public string StackTrace { get; private set; }

        /// <summary>
        /// Detail of the inner exception; null when there is none.
        /// </summary>
        [DataMember]
        public CommServiceFaultDetail InnerException { get; private set; }
    }
}
