/*
 * Lists every meaning an error can have for the user, in groups: the device communication senses,
 * the operation senses, then the fixed senses of the other exception kinds. The error-to-sense
 * tables and ExcTypeToSense all point into this one enum.
 */
namespace Melvitia.Exceptions
{
    /// <summary>
    /// Meaning of an error for the user; each value has its text in ExcSenseToString.
    /// </summary>
    public enum ExcSenseEnum
    {
        /// <summary>
        /// As the first member it is the enum's default of 0, so an unset sense reads as
        /// NotAvailable; values are implicit, so inserting a member renumbers all that follow.
        /// </summary>
        NotAvailable,
        CommServiceDevCommExc_CannotOpenCommIntf,
        CommServiceDevCommExc_DevCommFailed,
        CommServiceDevCommExc_DeviceRespondedError,
        CommServiceDevCommExc_DetectedDifferentDeviceThenExpected,
        CommServiceDevCommExc_KeyboardSetupActiveDetected,
        CommServiceDevCommExc_PCSetupActiveDetected,
        CommServiceDevCommExc_WebSetupActiveDetected,
        CommServiceDevCommExc_RecordReadActiveDetected,
        CommServiceDevCommExc_NConfChangedDuringKeepingMode,
        CommServiceDevCommExc_UnableToDisableFlagRecordReadActive,
        CommServiceDevCommExc_UnableToDisableFlagPCSetupActive,
        CommServiceDevCommExc_DeviceSignalsFullMemButNotFullMemDownloaded,
        CommServiceDevCommExc_AfterWriteToRtcVerifFailed,
        CommServiceDevCommExc_FailedToResetDevice,
        CommServiceDevCommExc_CommOkButUnknownDeviceDetected,
        CommServiceDevCommExc_SecureCommBadUsernameOrPassword,
        CommServiceDevCommExc_SecureCommCredentialsNotEntered,
        CommServiceDevCommExc_SecureCommNotRequestedByDevice,
        /// <summary>
        /// The operation senses start here, in the same order as OperationErrorEnum without its
        /// NotAvailable.
        /// </summary>
        CommServiceOpExc_Unspecified,
        CommServiceOpExc_OpNotSupportedByDevice,
        CommServiceOpExc_OpOnSameConnInProgressButDiffDevType,
        CommServiceOpExc_SameOpInProgress,
        CommServiceOpExc_SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed,
        CommServiceOpExc_OpInProgressWithNotAllowedConcurency,
        CommServiceOpExc_OpNotFndByTicket,
        CommServiceOpExc_OpQueriedForResultButIsNotInDoneState,
        CommServiceOpExc_JoinChainOpFailed,
        CommServiceOpExc_CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp,
        /// <summary>
        /// The ExcExplorer tests expect FullDebug to print the member name in parentheses, so
        /// renaming a member changes that text.
        /// </summary>
        CommService_Exc,
        ServiceModel_UnhandledExc,
        ServiceModel_CommExc,
        ServiceModel_Exc,
        Exc,
        Null
    }
}
