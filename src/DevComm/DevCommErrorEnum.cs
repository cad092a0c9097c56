namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// Error of the communication with a device; each value but NotAvailable has its sense in
    /// DevCommErrorToSense.
    /// </summary>
    public enum DevCommErrorEnum
    {
        NotAvailable,
        CannotOpenCommIntf,
        DevCommFailed,
        DeviceRespondedError,
        DetectedDifferentDeviceThenExpected,
        KeyboardSetupActiveDetected,
        PCSetupActiveDetected,
        WebSetupActiveDetected,
        RecordReadActiveDetected,
        NConfChangedDuringKeepingMode,
        UnableToDisableFlagRecordReadActive,
        UnableToDisableFlagPCSetupActive,
        DeviceSignalsFullMemButNotFullMemDownloaded,
        AfterWriteToRtcVerifFailed,
        FailedToResetDevice,
        CommOkButUnknownDeviceDetected,
        SecureCommBadUsernameOrPassword,
        SecureCommCredentialsNotEntered,
        SecureCommNotRequestedByDevice
    }
}
