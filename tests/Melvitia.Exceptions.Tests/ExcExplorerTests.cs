/*
 * Tests ExcExplorer on exceptions both in local form and in the fault form that
 * ExcHelper.ExceptionToFault returns. The tests cover the kind and sense it classifies, the error
 * codes it reads, and the texts of UserMessage, UserMessageWithAllMessages and FullDebug. Expected
 * texts are built from ExcSenseToString and the platform new line, so they follow those texts
 * instead of fixing their wording.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Xunit;

namespace Melvitia.Exceptions.Tests
{
    public class ExcExplorerTests
    {
        /// <summary>
        /// Expected texts join lines with the platform's new line, "\r\n" on Windows and "\n"
        /// elsewhere, so the assertions hold on either.
        /// </summary>
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// A device communication error with one related exception and one inner exception.
        /// </summary>
        private static DevCommException DevCommWithRelatedAndInner()
        {
            // Gives one exception all three parts the reports must walk: its own message, a
            // related exception and an inner exception.
            var e = new DevCommException( DevCommErrorEnum.DevCommFailed, "meter silent", new TimeoutException( "no answer" ) );
            e.AddRelatedException( new DevCommException( DevCommErrorEnum.CannotOpenCommIntf, "port busy" ) );
            return e;
        }

        /// <summary>
        /// Each DevComm and operation case comes twice, local and as a fault, and both forms must
        /// give the same kind and sense.
        /// </summary>
        public static IEnumerable<object[]> EveryForm()
        {
            var devComm = new DevCommException( DevCommErrorEnum.PCSetupActiveDetected, "pc setup" );
            var operation = new OperationException( OperationErrorEnum.SameOpInProgress, "busy" );
            var plain = new InvalidOperationException( "plain" );

            yield return new object[] { devComm, ExcTypeEnum.CommServiceDevCommExc, ExcSenseEnum.CommServiceDevCommExc_PCSetupActiveDetected };
            yield return new object[] { operation, ExcTypeEnum.CommServiceOperationExc, ExcSenseEnum.CommServiceOpExc_SameOpInProgress };
            yield return new object[] { new CommServiceException( "service" ), ExcTypeEnum.CommServiceExc, ExcSenseEnum.CommService_Exc };
            yield return new object[] { plain, ExcTypeEnum.Exc, ExcSenseEnum.Exc };
            yield return new object[] { ExcHelper.ExceptionToFault( devComm ), ExcTypeEnum.CommServiceDevCommExc, ExcSenseEnum.CommServiceDevCommExc_PCSetupActiveDetected };
            yield return new object[] { ExcHelper.ExceptionToFault( operation ), ExcTypeEnum.CommServiceOperationExc, ExcSenseEnum.CommServiceOpExc_SameOpInProgress };
            // A plain exception changes kind once turned into a fault: its fault reads as
            // CommServiceExc, not Exc.
            yield return new object[] { ExcHelper.ExceptionToFault( plain ), ExcTypeEnum.CommServiceExc, ExcSenseEnum.CommService_Exc };
            // Service-model faults are told apart by their detail type: ExceptionDetail means
            // unhandled, CommunicationException means a communication fault, and no detail means a
            // plain ServiceModelExc.
            yield return new object[] { new FaultException<ExceptionDetail>( new ExceptionDetail( plain ), "unhandled" ), ExcTypeEnum.ServiceModelUnhandledExc, ExcSenseEnum.ServiceModel_UnhandledExc };
            yield return new object[] { new FaultException<CommunicationException>( new CommunicationException( "channel" ), "comm" ), ExcTypeEnum.ServiceModelCommExc, ExcSenseEnum.ServiceModel_CommExc };
            yield return new object[] { new FaultException( "fault" ), ExcTypeEnum.ServiceModelExc, ExcSenseEnum.ServiceModel_Exc };
        }

        [Theory]
        [MemberData( nameof( EveryForm ) )]
        public void Classifies_EveryForm( Exception e, ExcTypeEnum type, ExcSenseEnum sense )
        {
            var explorer = new ExcExplorer( e );

            Assert.Equal( type, explorer.ExcType );
            Assert.Equal( sense, explorer.ExcSense );
        }

        [Fact]
        public void ErrorCodes_ReadFromFaultAndLocalForm_NotAvailableForOtherKinds()
        {
            var devComm = new DevCommException( DevCommErrorEnum.FailedToResetDevice, "reset" );
            var operation = new OperationException( OperationErrorEnum.JoinChainOpFailed, "join" );

            Assert.Equal( DevCommErrorEnum.FailedToResetDevice, new ExcExplorer( devComm ).DevCommExcError );
            Assert.Equal( DevCommErrorEnum.FailedToResetDevice, new ExcExplorer( ExcHelper.ExceptionToFault( devComm ) ).DevCommExcError );
            Assert.Equal( OperationErrorEnum.JoinChainOpFailed, new ExcExplorer( operation ).OperationExcError );
            Assert.Equal( OperationErrorEnum.JoinChainOpFailed, new ExcExplorer( ExcHelper.ExceptionToFault( operation ) ).OperationExcError );

            // An explorer of one kind reports the other kind's code as NotAvailable, the first
            // member of each error enum.
            Assert.Equal( OperationErrorEnum.NotAvailable, new ExcExplorer( devComm ).OperationExcError );
            Assert.Equal( DevCommErrorEnum.NotAvailable, new ExcExplorer( operation ).DevCommExcError );
        }

        [Theory]
        [InlineData( false )]
        [InlineData( true )]
        public void UserMessage_DeviceResponded_FormatsDecodedCodeThenMessage( bool asFault )
        {
            // 31 is 0x1F in hex, so the decoded code reads "code 31 (0x1F) of device type Meter";
            // it fills the placeholder of the DeviceRespondedError sense text, and the exception
            // message follows on the next line.
            var e = new DevCommException( 31, "Meter", "write refused" );

            var text = new ExcExplorer( asFault ? ExcHelper.ExceptionToFault( e ) : e ).UserMessage;

            var sense = string.Format( ExcSenseToString.Instance[ExcSenseEnum.CommServiceDevCommExc_DeviceRespondedError], "code 31 (0x1F) of device type Meter" );
            Assert.Equal( sense + NL + "write refused", text );
        }

        [Fact]
        public void UserMessage_OperationFaultAndNull()
        {
            var fault = ExcHelper.ExceptionToFault( new OperationException( OperationErrorEnum.OpNotSupportedByDevice, "no clock" ) );

            Assert.Equal( ExcSenseToString.Instance[ExcSenseEnum.CommServiceOpExc_OpNotSupportedByDevice] + NL + "no clock", new ExcExplorer( fault ).UserMessage );
            // A null exception gives this fixed text instead of throwing.
            Assert.Equal( "Cannot get information: the exception is null.", new ExcExplorer( null ).UserMessage );
        }

        [Fact]
        public void UserMessageWithAllMessages_ListsRelatedIndentedAndInner()
        {
            var explorer = new ExcExplorer( ExcHelper.ExceptionToFault( DevCommWithRelatedAndInner() ) );

            var text = explorer.UserMessageWithAllMessages;

            Assert.StartsWith( explorer.UserMessage + NL, text );
            // Traced for the fault of DevCommWithRelatedAndInner: after UserMessage come "- meter
            // silent", the related "  - port busy" indented by two, then the inner "- no answer",
            // and an empty line ends the text.
            Assert.EndsWith( NL + "- meter silent" + NL + "  - port busy" + NL + "- no answer" + NL + NL, text );
        }

        [Fact]
        public void FullDebug_LocalDevComm_HasErrorRelatedInnerAndSense()
        {
            var text = new ExcExplorer( DevCommWithRelatedAndInner() ).FullDebug;

            Assert.Contains( "DevCommException.Error" + NL + "  DevCommFailed" + NL, text );
            // With no device response code, the field shows the NotAvailable sense text.
            Assert.Contains( "DevCommException.DeviceErrorResponseCode" + NL + "  " + ExcSenseToString.Instance[ExcSenseEnum.NotAvailable] + NL, text );
            // A related exception's section is indented four spaces, and its field values two
            // more, six in all.
            Assert.Contains( NL + "    DevCommExc Related exception position (1)" + NL, text );
            Assert.Contains( NL + "    DevCommException.Error" + NL + "      CannotOpenCommIntf" + NL, text );
            Assert.Contains( NL + "Inner exception level (1)" + NL, text );
            // FullDebug ends with the sense: its text followed by the member name in parentheses.
            Assert.EndsWith( NL + "ExcSense" + NL + "  " + ExcSenseToString.Instance[ExcSenseEnum.CommServiceDevCommExc_DevCommFailed] + " (CommServiceDevCommExc_DevCommFailed)" + NL, text );
        }

        [Fact]
        public void FullDebug_ServiceFault_HasDetailSectionOnly()
        {
            var text = new ExcExplorer( ExcHelper.ExceptionToFault( DevCommWithRelatedAndInner() ) ).FullDebug;

            Assert.Contains( "DevCommException.Error" + NL + "  DevCommFailed" + NL, text );
            Assert.Contains( NL + "    DevCommExc Related exception position (1)" + NL, text );
            // The detail has no HelpLink; only a generic dump of the fault itself would print one.
            Assert.DoesNotContain( "HelpLink", text );
        }

        /// <summary>
        /// A service-model fault prints a TOP section for the fault and a DETAIL section for its
        /// detail. The DETAIL header has no space before the word, and the test pins that exact
        /// text; the inner exception's message "boom" appears under Message.
        /// </summary>
        [Fact]
        public void FullDebug_ServiceModelFault_HasTopAndDetailSections()
        {
            var fault = new FaultException<ExceptionDetail>( new ExceptionDetail( new InvalidOperationException( "boom" ) ), "unhandled" );

            var text = new ExcExplorer( fault ).FullDebug;

            Assert.Contains( "FaultException<System.ServiceModel.ExceptionDetail> TOP", text );
            Assert.Contains( "FaultException<System.ServiceModel.ExceptionDetail>DETAIL", text );
            Assert.Contains( "Message" + NL + "  boom" + NL, text );
        }
    }
}
