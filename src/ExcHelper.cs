/*
 * Wraps an exception in a WCF fault whose CommServiceFaultDetail subclass matches the exception:
 * DevCommException and OperationException get their own detail types, and anything else gets the
 * base detail. The fault reason is the exception's message, and ExcExplorer recognizes the same
 * subclasses when classifying a received fault.
 */
using System;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;

namespace Melvitia.Exceptions
{
    public static class ExcHelper
    {
        public static FaultException ExceptionToFault( Exception e )
        {
            return new FaultException<CommServiceFaultDetail>( ExceptionToDetail( e ), e.Message );
        }

        public static CommServiceFaultDetail ExceptionToDetail( Exception e )
        {
            if( e is DevCommException )
                return new DevCommExcDetail( (DevCommException)e );

            if( e is OperationException )
                return new OperationExcDetail( (OperationException)e );

            return new CommServiceFaultDetail( e );
        }
    }
}
