/*
 * Maps each ExcSenseEnum value to its localized text from StrLocal and exposes the map through a
 * singleton indexer. The static dictionary is built before the single instance, and that
 * instance's constructor checks there is one entry per enum name. A sense added to the enum
 * without text therefore fails as soon as the type is first used. ExcExplorer reads all sense text
 * through Instance.
 */
using System.Collections.Generic;
using Melvitia.Exceptions.Resources;

namespace Melvitia.Exceptions
{
    public class ExcSenseToString
    {
        /// <summary>
        /// Collection-initializer entries go through Dictionary.Add, so a repeated key throws
        /// during type initialization. Only DeviceRespondedError maps to a format string, whose {0}
        /// ExcExplorer fills with the device response code.
        /// </summary>
        public static readonly Dictionary<ExcSenseEnum, string> BINDS = new Dictionary<ExcSenseEnum, string>
        {
            { ExcSenseEnum.NotAvailable,                                                                              StrLocal.FixNotAvailable },
            { ExcSenseEnum.CommServiceDevCommExc_CannotOpenCommIntf,                                                  StrLocal.FixExcCSDev_CannotOpenCommIntf },
            { ExcSenseEnum.CommServiceDevCommExc_DevCommFailed,                                                       StrLocal.FixExcCSDev_DevCommFailed },
            { ExcSenseEnum.CommServiceDevCommExc_DeviceRespondedError,                                                StrLocal.FmtExcCSDev_DeviceRespondedError },
            { ExcSenseEnum.CommServiceDevCommExc_DetectedDifferentDeviceThenExpected,                                 StrLocal.FixExcCSDev_DetectedDifferentDeviceThenExpected },
            { ExcSenseEnum.CommServiceDevCommExc_KeyboardSetupActiveDetected,                                         StrLocal.FixExcCSDev_KeyboardSetupActiveDetected },
            { ExcSenseEnum.CommServiceDevCommExc_PCSetupActiveDetected,                                               StrLocal.FixExcCSDev_PCSetupActiveDetected },
            { ExcSenseEnum.CommServiceDevCommExc_WebSetupActiveDetected,                                              StrLocal.FixExcCSDev_WebSetupActiveDetected },
            { ExcSenseEnum.CommServiceDevCommExc_RecordReadActiveDetected,                                            StrLocal.FixExcCSDev_RecordReadActiveDetected },
            { ExcSenseEnum.CommServiceDevCommExc_NConfChangedDuringKeepingMode,                                       StrLocal.FixExcCSDev_NConfChangedDuringKeepingMode },
            { ExcSenseEnum.CommServiceDevCommExc_UnableToDisableFlagRecordReadActive,                                 StrLocal.FixExcCSDev_UnableToDisableFlagRecordReadActive },
            { ExcSenseEnum.CommServiceDevCommExc_UnableToDisableFlagPCSetupActive,                                   StrLocal.FixExcCSDev_UnableToDisableFlagPCSetupActive },
            { ExcSenseEnum.CommServiceDevCommExc_DeviceSignalsFullMemButNotFullMemDownloaded,                         StrLocal.FixExcCSDev_DeviceSignalsFullMemButNotFullMemDownloaded },
            { ExcSenseEnum.CommServiceDevCommExc_AfterWriteToRtcVerifFailed,                                          StrLocal.FixExcCSDev_AfterWriteToRtcVerifFailed },
            { ExcSenseEnum.CommServiceDevCommExc_FailedToResetDevice,                                                 StrLocal.FixExcCSDev_CommServiceDevCommExc_FailedToResetDevice },
            { ExcSenseEnum.CommServiceDevCommExc_CommOkButUnknownDeviceDetected,                                      StrLocal.FixExcCSDev_CommServiceDevCommExc_CommOkButUnknownDeviceDetected },
            { ExcSenseEnum.CommServiceDevCommExc_SecureCommBadUsernameOrPassword,                                     StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommBadUsernameOrPassword },
            { ExcSenseEnum.CommServiceDevCommExc_SecureCommCredentialsNotEntered,                                     StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommCredentialsNotEntered },
            { ExcSenseEnum.CommServiceDevCommExc_SecureCommNotRequestedByDevice,                                      StrLocal.FixExcCSDev_CommServiceDevCommExc_SecureCommNotRequestedByDevice },
            { ExcSenseEnum.CommServiceOpExc_Unspecified,                                                              StrLocal.FixExcCSOp_Unspecified },
            { ExcSenseEnum.CommServiceOpExc_OpNotSupportedByDevice,                                                   StrLocal.FixExcCSOp_OpNotSupportedByDevice },
            { ExcSenseEnum.CommServiceOpExc_OpOnSameConnInProgressButDiffDevType,                                     StrLocal.FixExcCSOp_OpOnSameConnInProgressButDiffDevType },
            { ExcSenseEnum.CommServiceOpExc_SameOpInProgress,                                                         StrLocal.FixExcCSOp_SameOpInProgress },
            { ExcSenseEnum.CommServiceOpExc_SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed,                    StrLocal.FixExcCSOp_SameOpInProgressWithDiffDevButOnlyOneOpPerIntfAllowed },
            { ExcSenseEnum.CommServiceOpExc_OpInProgressWithNotAllowedConcurency,                                     StrLocal.FixExcCSOp_OpInProgressWithNotAllowedConcurency },
            { ExcSenseEnum.CommServiceOpExc_OpNotFndByTicket,                                                         StrLocal.FixExcCSOp_OpNotFndByTicket },
            { ExcSenseEnum.CommServiceOpExc_OpQueriedForResultButIsNotInDoneState,                                    StrLocal.FixExcCSOp_OpQueriedForResultButIsNotInDoneState },
            { ExcSenseEnum.CommServiceOpExc_JoinChainOpFailed,                                                        StrLocal.FixExcCSOp_JoinChainOpFailed },
            { ExcSenseEnum.CommServiceOpExc_CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp,                StrLocal.FixExcCSOp_CannotCancelChainAncestorOpAlreadyUndertakenBySuccessorOp },
            { ExcSenseEnum.CommService_Exc,                                                                           StrLocal.FixExcCS },
            { ExcSenseEnum.ServiceModel_UnhandledExc,                                                                 StrLocal.FixExcSMUnhandled },
            { ExcSenseEnum.ServiceModel_CommExc,                                                                      StrLocal.FixExcSMComm },
            { ExcSenseEnum.ServiceModel_Exc,                                                                          StrLocal.FixExcSM },
            { ExcSenseEnum.Exc,                                                                                       StrLocal.FixExc },
            { ExcSenseEnum.Null,                                                                                      StrLocal.FixUnknownErrorNull }
        };

        public string this[ExcSenseEnum index]
        {
            // Throws KeyNotFoundException for a value with no entry, such as an integer cast to
            // ExcSenseEnum that names no member.
            get { return BINDS[index]; }
        }

        private ExcSenseToString()
        {
            // Enum.GetNames counts member names, so the check passes only when the dictionary has
            // exactly as many entries as the enum has names. Because it runs during static
            // initialization, a failure surfaces as TypeInitializationException on first use of
            // the class.
            if( BINDS.Count != System.Enum.GetNames( typeof( ExcSenseEnum ) ).Length )
                throw new System.NotImplementedException( "ExcSenseToString is not complete!" );
        }

        /// <summary>
        /// Must stay below BINDS: static field initializers run in textual order, so BINDS is built
        /// before this constructor reads it. Above BINDS, the constructor would see a null
        /// dictionary.
        /// </summary>
        private static readonly ExcSenseToString instance = new ExcSenseToString();
        public static ExcSenseToString Instance { get { return instance; } }
    }
}
