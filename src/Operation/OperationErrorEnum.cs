namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// Error of an operation of the communication service; each value but NotAvailable has its
    /// sense in OperationErrorToSense.
    /// </summary>
    public enum OperationErrorEnum
    {
        NotAvailable,
        Unspecified,
        OpNotSupportedByDevice,
        OpOnSameConnInProgressButDiffDevType,
        SameOpInProgress,
        SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed,
        OpInProgressWithNotAllowedConcurency,
        OpNotFndByTicket,
        OpQueriedForResultButIsNotInDoneState,
        JoinChainOpFailed,
        CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp
    }
}
