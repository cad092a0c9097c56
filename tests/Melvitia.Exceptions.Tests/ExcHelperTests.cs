/*
 * Tests ExcHelper's conversion of exceptions into fault details. Each detail goes through a round
 * trip in a DataContractSerializer declared for the base type, so the KnownType attributes on
 * CommServiceFaultDetail decide whether a subtype survives. The tests check a DevCommException's
 * code, device response fields, related exceptions and inner chain. They also check that other
 * exceptions get the base detail while their inner exceptions keep their own subtype.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    public class ExcHelperTests
    {
        /// <summary>
        /// Serializes and reads back a detail as the wire would, declared as the base type.
        /// </summary>
        private static CommServiceFaultDetail OverTheWire( CommServiceFaultDetail detail )
        {
            // Declared for the base type as on the wire; a subtype not listed as a known type
            // would make WriteObject throw a SerializationException.
            var serializer = new DataContractSerializer( typeof( CommServiceFaultDetail ) );
            using( var stream = new MemoryStream() )
            {
                serializer.WriteObject( stream, detail );
                // Rewinds the stream to its start; left at the end, ReadObject would find nothing
                // to read.
                stream.Position = 0;
                return (CommServiceFaultDetail)serializer.ReadObject( stream );
            }
        }

        [Fact]
        public void ExceptionToFault_DevCommException_KeepsDetailAcrossTheWire()
        {
            var e = new DevCommException( 31, "Meter", "write refused", new IOException( "port closed" ) );
            e.AddRelatedException( new DevCommException( DevCommErrorEnum.DevCommFailed, "second meter silent" ) );

            var fault = (FaultException<CommServiceFaultDetail>)ExcHelper.ExceptionToFault( e );
            // The fault's reason is the exception's own message.
            Assert.Equal( "write refused", fault.Reason.ToString() );

            var detail = Assert.IsType<DevCommExcDetail>( OverTheWire( fault.Detail ) );
            Assert.Equal( DevCommErrorEnum.DeviceRespondedError, detail.Error );
            Assert.Equal( 31, detail.DeviceErrorResponseCode );
            Assert.Equal( "Meter", detail.DevTypeForDevErrorResponse );
            // Type holds e.GetType().ToString(), the full type name, not a short name.
            Assert.Equal( typeof( DevCommException ).ToString(), detail.Type );

            var related = Assert.Single( detail.RelatedExceptions );
            Assert.Equal( DevCommErrorEnum.DevCommFailed, related.Error );
            // The related exception was built with the error-and-message constructor, so it
            // carries no device response code.
            Assert.Null( related.DeviceErrorResponseCode );
            Assert.Equal( "second meter silent", related.Message );

            Assert.Equal( typeof( IOException ).ToString(), detail.InnerException.Type );
            Assert.Equal( "port closed", detail.InnerException.Message );
            // The IOException has no inner exception, so the detail chain ends here with null.
            Assert.Null( detail.InnerException.InnerException );
        }

        [Fact]
        public void ExceptionToDetail_KeepsOperationSubtypeAndGivesBaseForOthers()
        {
            var operation = OverTheWire( ExcHelper.ExceptionToDetail( new OperationException( OperationErrorEnum.OpNotFndByTicket, "no such ticket" ) ) );
            Assert.Equal( OperationErrorEnum.OpNotFndByTicket, Assert.IsType<OperationExcDetail>( operation ).Error );

            // The outer plain exception gets the base detail, but the base constructor converts
            // its inner exception through ExceptionToDetail again, so the inner OperationException
            // keeps its OperationExcDetail and its code.
            var plain = ExcHelper.ExceptionToDetail( new InvalidOperationException( "plain", new OperationException( OperationErrorEnum.SameOpInProgress, "busy" ) ) );
            Assert.IsType<CommServiceFaultDetail>( plain );
            Assert.Equal( "plain", plain.Message );
            Assert.Equal( OperationErrorEnum.SameOpInProgress, Assert.IsType<OperationExcDetail>( plain.InnerException ).Error );
        }
    }
}
