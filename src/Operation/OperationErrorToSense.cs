/*
 * Maps every operation error code to its ExcSenseEnum value, NotAvailable to NotAvailable. It
 * works like DevCommErrorToSense: a public static table, read through the single instance's
 * indexer, and a completeness check that runs when that instance is created.
 */
using System.Collections.Generic;

namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// Singleton lookup from each OperationErrorEnum value to the sense of an operation error.
    /// </summary>
    public class OperationErrorToSense
    {
        /// <summary>
        /// Must hold exactly one entry per OperationErrorEnum member; the constructor compares
        /// counts.
        /// </summary>
        public static readonly Dictionary<OperationErrorEnum, ExcSenseEnum> BINDS = new Dictionary<OperationErrorEnum, ExcSenseEnum>
        {
            { OperationErrorEnum.NotAvailable,                                              ExcSenseEnum.NotAvailable },
            { OperationErrorEnum.Unspecified,                                               ExcSenseEnum.CommServiceOpExc_Unspecified },
            { OperationErrorEnum.OpNotSupportedByDevice,                                    ExcSenseEnum.CommServiceOpExc_OpNotSupportedByDevice },
            { OperationErrorEnum.OpOnSameConnInProgressButDiffDevType,                      ExcSenseEnum.CommServiceOpExc_OpOnSameConnInProgressButDiffDevType },
            { OperationErrorEnum.SameOpInProgress,                                          ExcSenseEnum.CommServiceOpExc_SameOpInProgress },
            { OperationErrorEnum.SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed,     ExcSenseEnum.CommServiceOpExc_SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed },
            { OperationErrorEnum.OpInProgressWithNotAllowedConcurency,                      ExcSenseEnum.CommServiceOpExc_OpInProgressWithNotAllowedConcurency },
            { OperationErrorEnum.OpNotFndByTicket,                                          ExcSenseEnum.CommServiceOpExc_OpNotFndByTicket },
            { OperationErrorEnum.OpQueriedForResultButIsNotInDoneState,                     ExcSenseEnum.CommServiceOpExc_OpQueriedForResultButIsNotInDoneState },
            { OperationErrorEnum.JoinChainOpFailed,                                         ExcSenseEnum.CommServiceOpExc_JoinChainOpFailed },
            { OperationErrorEnum.CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp, ExcSenseEnum.CommServiceOpExc_CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp }
        };

        /// <summary>
        /// JoinChainOpFailed, for example, gives CommServiceOpExc_JoinChainOpFailed; a code missing
        /// from the table makes the dictionary throw KeyNotFoundException.
        /// </summary>
        public ExcSenseEnum this[OperationErrorEnum index]
        {
            get { return BINDS[index]; }
        }

        /// <summary>
        /// Runs once, during static initialization of the class, after BINDS has been filled
        /// because that field is declared first.
        /// </summary>
        private OperationErrorToSense()
        {
            // The enum has 11 names and the table 11 entries; a member added to OperationErrorEnum
            // alone makes the counts differ, and the throw turns into a
            // TypeInitializationException on any use of the class.
            if( BINDS.Count != System.Enum.GetNames( typeof( OperationErrorEnum ) ).Length )
                throw new System.NotImplementedException( "OperationErrorToSense is not complete!" );
        }

        /// <summary>
        /// Must stay declared after BINDS, as in ExcSenseToString.
        /// </summary>
        private static readonly OperationErrorToSense instance = new OperationErrorToSense();
        /// <summary>
        /// Declared below BINDS on purpose: above it, the constructor would find BINDS still null.
        /// </summary>
        public static OperationErrorToSense Instance { get { return instance; } }
    }
}
