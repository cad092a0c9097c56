/*
 * Carries an OperationErrorEnum code alongside the message and optional inner exception of an
 * operation error; OperationExcDetail copies that code into the fault detail.
 */
using System;
using Melvitia.Exceptions.Common;

namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// Error of an operation of the communication service.
    /// </summary>
    public class OperationException : CommServiceException
    {
        public OperationException( OperationErrorEnum error, string message ) : base( message )
        {
            Error = error;
        }

        public OperationException( OperationErrorEnum error, string message, Exception innerException ) : base( message, innerException )
        {
            Error = error;
        }

        public OperationErrorEnum Error { get; private set; }
    }
}
