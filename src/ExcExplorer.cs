/*
 * Wraps one exception and turns it into text for users and for debugging. The constructor sorts
 * the exception once into ExcType. The kinds are: WCF faults carrying a CommServiceFaultDetail
 * subclass, other FaultException kinds, local CommServiceException subclasses, and plain
 * exceptions. Every later property branches on ExcType and casts Exc to match, so ExcType and the
 * runtime type of Exc must agree. UserMessage and ExcSense turn the kind into an ExcSenseEnum,
 * falling back to the device or operation error code when the kind alone is not enough, and
 * ExcSenseToString supplies the localized text. AllMessages and FullDebug walk inner and related
 * exceptions recursively through the private helpers.
 */
using System;
using System.ServiceModel;
using System.Text;
using Melvitia.Exceptions.Common;
using Melvitia.Exceptions.DevComm;
using Melvitia.Exceptions.Operation;
using Melvitia.Exceptions.Resources;
using Melvitia.StringUtils;

namespace Melvitia.Exceptions
{
    public class ExcExplorer
    {
        /// <summary>
        /// Indent width passed to AppendTextWithIndent for the value lines under each heading.
        /// </summary>
        private const int INDENT_VALUES = 2;
        /// <summary>
        /// Indent step per level of related-exception nesting: a related block inside a call at
        /// indentLevel n gets n*4+4, so 4 at the top level and 8 one level down.
        /// </summary>
        private const int INDENT_RELATED_EXCS = 4;
    
        // ---------------------------------------------------------------------

        public ExcExplorer(Exception e)
        {
            // A null e is accepted: every type test below fails, ExcType becomes Exc, and the text
            // properties return the cannot-get-info string before touching Exc.
            Exc = e;

            // Determine type
            if( e is FaultException<CommServiceFaultDetail> )
            {
                // For these faults the generic argument is CommServiceFaultDetail, so only the
                // runtime subclass of Detail separates device, operation and generic service
                // faults.
                var excDetail = ( (FaultException<CommServiceFaultDetail>)e ).Detail;

                if( excDetail is DevCommExcDetail )
                    ExcType = ExcTypeEnum.CommServiceDevCommExc;
                else if( excDetail is OperationExcDetail ) 
                    ExcType = ExcTypeEnum.CommServiceOperationExc;
                else
                    ExcType = ExcTypeEnum.CommServiceExc;

                // FaultException<T> derives from FaultException, so the specific fault types must
                // be tested before the bare FaultException test below, or they would all become
                // ServiceModelExc.
                return;
            }
            else if( e is FaultException<ExceptionDetail> )
                ExcType = ExcTypeEnum.ServiceModelUnhandledExc;
            else if( e is FaultException<CommunicationException> )
                ExcType = ExcTypeEnum.ServiceModelCommExc;
            else if( e is FaultException )
                ExcType = ExcTypeEnum.ServiceModelExc;
            else if( e is CommServiceException )
            {
                // Local exceptions get the same three kinds as the detail subclasses above, so a
                // fault and a local exception of the same kind share an ExcType and differ only in
                // how Exc must be cast.
                if( e is DevCommException ) ExcType = ExcTypeEnum.CommServiceDevCommExc;
                else if( e is OperationException ) ExcType = ExcTypeEnum.CommServiceOperationExc;
                else ExcType = ExcTypeEnum.CommServiceExc;
            }
            else
                ExcType = ExcTypeEnum.Exc;
        }

        /// <summary>
        /// Set only by the constructor and may be null.
        /// </summary>
        public Exception Exc { get; private set; }

        public ExcTypeEnum ExcType { get; private set; }

        public string UserMessage
        {
            get
            {
                // With no exception there is no kind to look up, so the fixed null text is
                // returned first.
                if( Exc == null ) return StrLocal.FixExcCannotGetInfoBecauseNull;

                // Get exception sense
                string result;

                // If the exception type may be determined from ExcType
                if( ExcTypeToSense.Instance[ExcType] != ExcSenseEnum.NotAvailable )
                {
                    // Kinds whose sense is fixed by ExcType alone map straight to their text;
                    // otherwise the sense depends on the Error code of a device or operation
                    // exception.
                    result = ExcSenseToString.Instance[ExcTypeToSense.Instance[ExcType]];
                }
                else
                {
                    // The device and operation cases appear twice, once reading Error from the
                    // fault's detail and once from the local exception, because ExcType does not
                    // say which form Exc has.
                    if( Exc is FaultException<CommServiceFaultDetail> )
                    {
                        if( ExcType == ExcTypeEnum.CommServiceDevCommExc )
                        {
                            // This cast holds because the constructor gives CommServiceDevCommExc
                            // to such a fault only when its detail is a DevCommExcDetail.
                            var devCommExcDetail = (DevCommExcDetail)( (FaultException<CommServiceFaultDetail>)Exc ).Detail;

                            result = ExcSenseToString.Instance[DevCommErrorToSense.Instance[devCommExcDetail.Error]];

                            // For DeviceRespondedError the text is the format resource
                            // FmtExcCSDev_DeviceRespondedError, and its {0} is filled with the
                            // response code rendered by DevErrorResponseCodes.ToString for the
                            // device type; any other sense is used unformatted.
                            if( DevCommErrorToSense.Instance[devCommExcDetail.Error] == ExcSenseEnum.CommServiceDevCommExc_DeviceRespondedError )
                                result = string.Format( result, DevErrorResponseCodes.ToString( devCommExcDetail.DeviceErrorResponseCode, devCommExcDetail.DevTypeForDevErrorResponse ) );
                        }
                        else if( ExcType == ExcTypeEnum.CommServiceOperationExc )
                        {
                            var operationExcDetail = (OperationExcDetail)( (FaultException<CommServiceFaultDetail>)Exc ).Detail;

                            result = ExcSenseToString.Instance[OperationErrorToSense.Instance[operationExcDetail.Error]];
                        }
                        else
                            throw new NotImplementedException( string.Format( StrLocal.FmtExcUserMessageNotImplemented, ExcType ) );
                    }
                    else if( Exc is CommServiceException )
                    {
                        if( ExcType == ExcTypeEnum.CommServiceDevCommExc )
                        {
                            // Reached only for a local CommServiceException whose constructor
                            // check matched DevCommException, so the cast cannot fail.
                            var devCommException = (DevCommException)Exc;

                            result = ExcSenseToString.Instance[DevCommErrorToSense.Instance[devCommException.Error]];

                            if( DevCommErrorToSense.Instance[devCommException.Error] == ExcSenseEnum.CommServiceDevCommExc_DeviceRespondedError )
                                result = string.Format( result, DevErrorResponseCodes.ToString( devCommException.DeviceErrorResponseCode, devCommException.DevTypeForDevErrorResponse ) );
                        }
                        else if( ExcType == ExcTypeEnum.CommServiceOperationExc )
                        {
                            var operationException = (OperationException)Exc;
                            result = ExcSenseToString.Instance[OperationErrorToSense.Instance[operationException.Error]];
                        }
                        else
                            throw new NotImplementedException( string.Format( StrLocal.FmtExcUserMessageNotImplemented, ExcType ) );
                    }
                    else
                        throw new NotImplementedException( string.Format( StrLocal.FmtExcUserMessageTypeMismatch, ExcType ) );
                }

                // The raw message is appended under the localized sense.
                var topMessage = TopMessage();

                // An empty top message adds nothing; sense text "S" with message "M" gives "S", a
                // newline, then "M".
                return result + ( topMessage == string.Empty ? "" : Environment.NewLine + topMessage );
            } 
        }

        public string UserMessageWithAllMessages 
        {
            get
            {
                if( Exc == null ) return StrLocal.FixExcCannotGetInfoBecauseNull;

                // The user message, then the bulleted message list, each followed by a line break.
                return new StringBuilder().AppendLine( UserMessage ).AppendLine( AllMessages ).ToString();
            }
        }

        public string FullDebug
        {
            get
            {
                if( Exc == null ) return StrLocal.FixExcCannotGetInfoBecauseNull;

                // Sections are a banner from GetDebugTitle followed by labeled fields. The
                // ExceptionDetail and CommunicationException fault branches assign result rather
                // than append, so their output opens with the fault's own TOP banner instead of
                // this one.
                string result = GetDebugTitle( "Top most exception" );

                // The dump starts at inner level 1 and indent level 0.
                if( Exc is FaultException<CommServiceFaultDetail> )
                {
                    // Get CommServiceFaultDetail exception debug
                    result += GetCommServiceFaultDetailAllDebug( ( (FaultException<CommServiceFaultDetail>)Exc ).Detail, 1, 0 );
                }

                else if( Exc is FaultException<ExceptionDetail> )
                {
                    // Get FaultException<> exception debug
                    result = GetFaultExceptionTopDebug( (FaultException)Exc, "FaultException<System.ServiceModel.ExceptionDetail>" );

                    // Get ExceptionDetail exception debug
                    result += GetServiceModelFaultDetailAllDebug( ( (FaultException<ExceptionDetail>)Exc ).Detail, 1 );
                }
                else if( Exc is FaultException<CommunicationException> )
                {
                    // Get FaultException<> exception debug
                    result = GetFaultExceptionTopDebug( (FaultException)Exc, "FaultException<System.ServiceModel.CommunicationException>" );

                    // Get CommunicationException exception debug
                    result += GetExcAllDebug( ( (FaultException<CommunicationException>)Exc ).Detail, 1, 0 );
                }
                else
                    result += GetExcAllDebug( Exc, 1, 0 );

                var sb = new StringBuilder();
                // The last section shows the sense as text and enum name, e.g. "text
                // (ServiceModel_Exc)". Reading ExcSense can throw NotImplementedException for
                // kinds it does not cover, and FullDebug passes that on.
                sb.AppendLine( "ExcSense" ).AppendTextWithIndent( string.Format( "{0} ({1})", ExcSenseToString.Instance[ExcSense], ExcSense ) );

                result += sb.ToString();

                return result;
            }
        }

        public DevCommErrorEnum DevCommExcError
        {
            get
            {
                // Reads the device error from whichever form Exc has; any other kind yields
                // NotAvailable instead of throwing.
                if( ExcType == ExcTypeEnum.CommServiceDevCommExc )
                {
                    if( Exc is FaultException<CommServiceFaultDetail> )
                        return ( (DevCommExcDetail)( (FaultException<CommServiceFaultDetail>)Exc ).Detail ).Error;
                    else
                        return ( (DevCommException)Exc ).Error;
                }

                return DevCommErrorEnum.NotAvailable;
            }
        }

        public OperationErrorEnum OperationExcError
        {
            get
            {
                // Same pattern as DevCommExcError, for operation exceptions.
                if( ExcType == ExcTypeEnum.CommServiceOperationExc )
                {
                    if( Exc is FaultException<CommServiceFaultDetail> )
                        return ( (OperationExcDetail)( (FaultException<CommServiceFaultDetail>)Exc ).Detail ).Error;
                    else
                        return ( (OperationException)Exc ).Error;
                }

                return OperationErrorEnum.NotAvailable;
            }
        }

        public ExcSenseEnum ExcSense
        {
            get
            {
                // Makes the same choice as UserMessage: a fixed sense per ExcType when the type
                // table has one, else the sense of the device or operation error code.
                if( ExcTypeToSense.Instance[ExcType] != ExcSenseEnum.NotAvailable )
                    return ExcTypeToSense.Instance[ExcType];

                if( ExcType == ExcTypeEnum.CommServiceDevCommExc )
                    return DevCommErrorToSense.Instance[DevCommExcError];

                if( ExcType == ExcTypeEnum.CommServiceOperationExc )
                    return OperationErrorToSense.Instance[OperationExcError];

                // Any other kind whose type table entry is NotAvailable has no way to derive a
                // sense.
                throw new NotImplementedException( "ExcExplorer.ExcSense not implemented." );
            }
        }

        private string TopMessage()
        {
            if( Exc == null ) return StrLocal.FixExcCannotGetInfoBecauseNull;

            if( ExcType == ExcTypeEnum.CommServiceDevCommExc || 
                ExcType == ExcTypeEnum.CommServiceOperationExc || 
                ExcType == ExcTypeEnum.CommServiceExc )
            {
                // The same kinds can come from a fault or a local exception; a fault's message is
                // the one in its detail.
                if( Exc is FaultException<CommServiceFaultDetail> )
                    return ( (FaultException<CommServiceFaultDetail>)Exc ).Detail.Message;
                else
                    return Exc.Message;
            }

            // For wrapped ServiceModel faults the outer message and the detail's message are
            // joined with ": ", so "A" and "B" give "A: B". The casts hold because the constructor
            // set these kinds only for these exact fault types.
            if( ExcType == ExcTypeEnum.ServiceModelUnhandledExc )
                return Exc.Message + ": " + ( (FaultException<ExceptionDetail>)Exc ).Detail.Message;

            if( ExcType == ExcTypeEnum.ServiceModelCommExc )
                return Exc.Message + ": " + ( (FaultException<CommunicationException>)Exc ).Detail.Message;

            return Exc.Message;
        }

        /// <summary>
        /// Builds a "- " bulleted list, outermost message first. For ExceptionDetail and
        /// CommunicationException faults the fault's own message comes first as a plain line, then
        /// the detail's chain.
        /// </summary>
        private string AllMessages
        {
            get
            {
                if( Exc == null ) return StrLocal.FixExcCannotGetInfoBecauseNull;

                if( Exc is FaultException<CommServiceFaultDetail> )
                    return GetCommServiceFaultDetailAllMessages( ( (FaultException<CommServiceFaultDetail>)Exc ).Detail );

                if( Exc is FaultException<ExceptionDetail> )
                    return Exc.Message + Environment.NewLine + GetServiceModelFaultDetailAllMessages( ( (FaultException<ExceptionDetail>)Exc ).Detail );
            
                if( Exc is FaultException<CommunicationException> )
                    return Exc.Message + Environment.NewLine + GetExcAllMessages( ( (FaultException<CommunicationException>)Exc ).Detail );

                return GetExcAllMessages( Exc );
            }
        }

        #region Helpers

        /// <summary>
        /// Walks depth-first: the detail's own message, then each related exception's whole message
        /// tree indented by INDENT_VALUES, then the inner chain. The foreach casts each related
        /// element to DevCommExcDetail, so an element of another type throws InvalidCastException.
        /// </summary>
        private static string GetCommServiceFaultDetailAllMessages( CommServiceFaultDetail detail )
        {
            if( detail == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "CommServiceFaultDetail" );

            var sb = new StringBuilder();
            sb.AppendListItem( "- ", detail.Message );

            if( detail is DevCommExcDetail && ( (DevCommExcDetail)detail ).RelatedExceptions != null )
            {
                var devCommExcDetail = (DevCommExcDetail)detail;

                foreach( DevCommExcDetail relatedException in devCommExcDetail.RelatedExceptions )
                {
                    sb.AppendTextWithIndent( GetCommServiceFaultDetailAllMessages( relatedException ), INDENT_VALUES );
                }
            }

            // Inner details are appended without extra indent, so an inner chain reads as a flat
            // list under its outer message.
            if( detail.InnerException != null ) sb.Append( GetCommServiceFaultDetailAllMessages( detail.InnerException ) );

            return sb.ToString();
        }

        /// <summary>
        /// Same flat walk for WCF ExceptionDetail, which carries no related exceptions.
        /// </summary>
        private static string GetServiceModelFaultDetailAllMessages( ExceptionDetail detail )
        {
            if( detail == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "ExceptionDetail" );

            var sb = new StringBuilder();
            sb.AppendListItem( "- ", detail.Message );

            if( detail.InnerException != null ) sb.Append( GetServiceModelFaultDetailAllMessages( detail.InnerException ) );

            return sb.ToString();
        }

        private static string GetExcAllMessages( Exception e )
        {
            if( e == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "Exception" );

            var sb = new StringBuilder();
            sb.AppendListItem( "- ", e.Message );

            // If has related excs
            if( e is DevCommException && ( (DevCommException)e ).RelatedExceptionsCount() > 0 )
            {
                var devCommException = (DevCommException)e;

                for( var i = 0; i < devCommException.RelatedExceptionsCount(); i++ ) 
                    sb.AppendTextWithIndent( GetExcAllMessages( devCommException.GetRelatedException( i ) ), INDENT_VALUES );
            }

            // As with fault details, the inner chain continues at the current indent.
            if( e.InnerException != null ) sb.Append( GetExcAllMessages( e.InnerException ) );

            return sb.ToString();
        }

        /// <summary>
        /// innerExcLevel numbers the inner-exception banners, and indentLevel counts how deep the
        /// call is among related exceptions. A call (1, 0) indents its related blocks by 4. Each
        /// related block recurses with indentLevel 1, so its own related blocks get 8. Its inner
        /// banners use indentLevel*4, which is 0 at the top.
        /// </summary>
        private static string GetCommServiceFaultDetailAllDebug( CommServiceFaultDetail detail, int innerExcLevel, int indentLevel )
        {
            if( detail == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "CommServiceFaultDetail" );

            var sb = new StringBuilder();
            sb.AppendLine( "Type" ).AppendTextWithIndent( detail.Type, INDENT_VALUES );
            sb.AppendLine( "Message" ).AppendTextWithIndent( detail.Message, INDENT_VALUES );
            sb.AppendLine( "StackTrace" ).AppendTextWithIndent( detail.StackTrace, INDENT_VALUES );

            // Test type
            if( detail is DevCommExcDetail )
            {
                var devCommExcDetail = (DevCommExcDetail)detail;

                // Add more information related to DevCommException  
                sb.AppendLine( "DevCommException.Error" )
                    .AppendTextWithIndent( devCommExcDetail.Error.ToString(), INDENT_VALUES );

                sb.AppendLine( "DevCommException.DeviceErrorResponseCode" )
                    .AppendTextWithIndent( DevErrorResponseCodes.ToString( devCommExcDetail.DeviceErrorResponseCode, devCommExcDetail.DevTypeForDevErrorResponse ), INDENT_VALUES );

                // Check if has related exceptions
                if( devCommExcDetail.RelatedExceptions != null )
                {
                    // Related exceptions are labeled from 1, so the banners read "(1)", "(2)" and
                    // so on.
                    var relatedExcPos = 1;

                    foreach( DevCommExcDetail relatedException in devCommExcDetail.RelatedExceptions )
                    {
                        sb.AppendTextWithIndent( GetDebugTitle( string.Format( "DevCommExc Related exception position ({0})", relatedExcPos ) ), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS ); 
                        // The related position is passed as innerExcLevel, and indentLevel rises
                        // by one for the nested dump.
                        sb.AppendTextWithIndent( GetCommServiceFaultDetailAllDebug( relatedException, relatedExcPos, indentLevel + 1 ), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS ); 

                        relatedExcPos++;
                    }
                }
            }

            // This test is separate from the DevCommExcDetail test rather than an else-if, so each
            // matching type adds its own Error section.
            if( detail is OperationExcDetail )
            {
                var operationExcDetail = (OperationExcDetail)detail;
                
                // Add more information related to OperationException            
                sb.AppendLine( "OperationException.Error" )
                    .AppendTextWithIndent( operationExcDetail.Error.ToString(), INDENT_VALUES );
            }

            if( detail.InnerException != null )
            {
                sb.AppendTextWithIndent( GetDebugTitle( string.Format( "Inner exception level ({0})", innerExcLevel ) ), indentLevel * INDENT_RELATED_EXCS ); 

                // The level is raised before recursing, so from a top call of 1 the first inner
                // banner reads "(1)" and the next one down reads "(2)".
                innerExcLevel++;
                sb.AppendTextWithIndent( GetCommServiceFaultDetailAllDebug( detail.InnerException, innerExcLevel, indentLevel ), indentLevel * INDENT_RELATED_EXCS ); 
            }

            return sb.ToString();
        }

        /// <summary>
        /// Unlike the CommService dump there are no related exceptions and no indentation; each
        /// inner level follows its banner directly.
        /// </summary>
        private static string GetServiceModelFaultDetailAllDebug( ExceptionDetail detail, int innerExcLevel )
        {
            if( detail == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "ExceptionDetail" );

            var sb = new StringBuilder();
            sb.AppendLine( "Type" ).AppendTextWithIndent( detail.Type, INDENT_VALUES );
            sb.AppendLine( "Message" ).AppendTextWithIndent( detail.Message, INDENT_VALUES );
            sb.AppendLine( "HelpLink" ).AppendTextWithIndent( detail.HelpLink, INDENT_VALUES );
            sb.AppendLine( "StackTrace" ).AppendTextWithIndent( detail.StackTrace, INDENT_VALUES );

            if( detail.InnerException != null )
            {
                sb.Append( GetDebugTitle( string.Format( "Inner exception level ({0})", innerExcLevel ) ) );

                innerExcLevel++;
                sb.AppendLine( GetServiceModelFaultDetailAllDebug( detail.InnerException, innerExcLevel ) );
            }

            return sb.ToString();
        }

        /// <summary>
        /// Same layout as GetCommServiceFaultDetailAllDebug for local exceptions, adding HelpLink
        /// and Source and fetching related exceptions by index rather than enumerating a list.
        /// </summary>
        private static string GetExcAllDebug( Exception exc, int innerExcLevel, int indentLevel )
        {
            if( exc == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "Exception" );

            var sb = new StringBuilder();
            sb.AppendLine( "Type" ).AppendTextWithIndent( exc.GetType().ToString(), INDENT_VALUES );
            sb.AppendLine( "Message" ).AppendTextWithIndent( exc.Message, INDENT_VALUES );
            sb.AppendLine( "HelpLink" ).AppendTextWithIndent( exc.HelpLink, INDENT_VALUES );
            sb.AppendLine( "Source" ).AppendTextWithIndent( exc.Source, INDENT_VALUES );
            sb.AppendLine( "StackTrace" ).AppendTextWithIndent( exc.StackTrace, INDENT_VALUES );

            // Add more information related to DevCommException
            if( exc is DevCommException )
            {
                var devCommException = (DevCommException)exc;

                // Add more information related to DevCommException  
                sb.AppendLine( "DevCommException.Error" )
                    .AppendTextWithIndent( devCommException.Error.ToString(), INDENT_VALUES );

                sb.AppendLine( "DevCommException.DeviceErrorResponseCode" )
                    .AppendTextWithIndent( DevErrorResponseCodes.ToString( devCommException.DeviceErrorResponseCode, devCommException.DevTypeForDevErrorResponse ), INDENT_VALUES );

                // Check if has related exceptions
                if( devCommException.RelatedExceptionsCount() > 0 )
                {
                    var relatedExcPos = 1;

                    for( var i = 0; i < devCommException.RelatedExceptionsCount(); i++ )
                    {
                        sb.AppendTextWithIndent( GetDebugTitle( string.Format( "DevCommExc Related exception position ({0})", relatedExcPos ) ), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS ); 
                        sb.AppendTextWithIndent( GetExcAllDebug( devCommException.GetRelatedException( i ), relatedExcPos, indentLevel + 1 ), indentLevel * INDENT_RELATED_EXCS + INDENT_RELATED_EXCS ); 

                        relatedExcPos++;
                    }
                }
            }

            // Add more information related to OperationException
            if( exc is OperationException )
            {
                var operationException = (OperationException)exc;

                // Add more information related to OperationException            
                sb.AppendLine( "OperationException.Error" )
                    .AppendTextWithIndent( operationException.Error.ToString(), INDENT_VALUES );
            }

            if( exc.InnerException != null )
            {
                sb.AppendTextWithIndent( GetDebugTitle( string.Format( "Inner exception level ({0})", innerExcLevel ) ), indentLevel * INDENT_RELATED_EXCS ); 

                innerExcLevel++;
                sb.AppendTextWithIndent( GetExcAllDebug( exc.InnerException, innerExcLevel, indentLevel ), indentLevel * INDENT_RELATED_EXCS ); 
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes a TOP banner and the fault's own fields, then a DETAIL banner. The callers append
        /// the detail's dump right after, so that banner heads it. A null titlePrefix counts as
        /// empty.
        /// </summary>
        private static string GetFaultExceptionTopDebug( FaultException exc, string titlePrefix )
        {
            if( exc == null ) return string.Format( StrLocal.FmtExcCannotGetInfoBecauseNull, "FaultException" );

            var sb = new StringBuilder();
            sb.Append( GetDebugTitle( ( titlePrefix ?? string.Empty ) + " TOP" ) );

            sb.AppendLine( "Type" ).AppendTextWithIndent( exc.GetType().ToString(), INDENT_VALUES );
            sb.AppendLine( "Message" ).AppendTextWithIndent( exc.Message, INDENT_VALUES );
            sb.AppendLine( "HelpLink" ).AppendTextWithIndent( exc.HelpLink, INDENT_VALUES );
            sb.AppendLine( "StackTrace" ).AppendTextWithIndent( exc.StackTrace, INDENT_VALUES );

            sb.Append( GetDebugTitle( ( titlePrefix ?? string.Empty ) + "DETAIL" ) );
            
            return sb.ToString();
        }

        /// <summary>
        /// Frames the title between two rows of '#'; a null title gives an empty middle line.
        /// </summary>
        private static string GetDebugTitle( string title )
        {
            return new StringBuilder().AppendLine( "############################################################" )
                .AppendLine( title ?? string.Empty )
                .AppendLine( "############################################################" )
                .ToString();
        }

        #endregion
    }
}
