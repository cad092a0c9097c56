/*
 * Maps every device communication error code to the ExcSenseEnum value that names its meaning for
 * the user, with NotAvailable mapped to NotAvailable. The table is a public static dictionary, and
 * a private constructor checks it once, when the single instance is created during static
 * initialization. Callers read it either through Instance's indexer or through BINDS directly.
 */
using System.Collections.Generic;

namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// Singleton lookup from each DevCommErrorEnum value to the sense of a device communication
    /// error.
    /// </summary>
    public class DevCommErrorToSense
    {
        /// <summary>
        /// Must hold exactly one entry per DevCommErrorEnum member; the constructor compares
        /// counts.
        /// </summary>
        public static readonly Dictionary<DevCommErrorEnum, ExcSenseEnum> BINDS = new Dictionary<DevCommErrorEnum, ExcSenseEnum>
        {
            { DevCommErrorEnum.NotAvailable,                                ExcSenseEnum.NotAvailable },
            { DevCommErrorEnum.CannotOpenCommIntf,                          ExcSenseEnum.CommServiceDevCommExc_CannotOpenCommIntf },
            { DevCommErrorEnum.DevCommFailed,                               ExcSenseEnum.CommServiceDevCommExc_DevCommFailed },
            { DevCommErrorEnum.DeviceRespondedError,                        ExcSenseEnum.CommServiceDevCommExc_DeviceRespondedError },
            { DevCommErrorEnum.DetectedDifferentDeviceThenExpected,         ExcSenseEnum.CommServiceDevCommExc_DetectedDifferentDeviceThenExpected },
            { DevCommErrorEnum.KeyboardSetupActiveDetected,                 ExcSenseEnum.CommServiceDevCommExc_KeyboardSetupActiveDetected },
            { DevCommErrorEnum.PCSetupActiveDetected,                       ExcSenseEnum.CommServiceDevCommExc_PCSetupActiveDetected },
            { DevCommErrorEnum.WebSetupActiveDetected,                      ExcSenseEnum.CommServiceDevCommExc_WebSetupActiveDetected },
            { DevCommErrorEnum.RecordReadActiveDetected,                    ExcSenseEnum.CommServiceDevCommExc_RecordReadActiveDetected },
            { DevCommErrorEnum.NConfChangedDuringKeepingMode,               ExcSenseEnum.CommServiceDevCommExc_NConfChangedDuringKeepingMode },
            { DevCommErrorEnum.UnableToDisableFlagRecordReadActive,         ExcSenseEnum.CommServiceDevCommExc_UnableToDisableFlagRecordReadActive },
            { DevCommErrorEnum.UnableToDisableFlagPCSetupActive,            ExcSenseEnum.CommServiceDevCommExc_UnableToDisableFlagPCSetupActive },
            { DevCommErrorEnum.DeviceSignalsFullMemButNotFullMemDownloaded, ExcSenseEnum.CommServiceDevCommExc_DeviceSignalsFullMemButNotFullMemDownloaded },
            { DevCommErrorEnum.AfterWriteToRtcVerifFailed,                  ExcSenseEnum.CommServiceDevCommExc_AfterWriteToRtcVerifFailed },
            { DevCommErrorEnum.FailedToResetDevice,                         ExcSenseEnum.CommServiceDevCommExc_FailedToResetDevice },
            { DevCommErrorEnum.CommOkButUnknownDeviceDetected,              ExcSenseEnum.CommServiceDevCommExc_CommOkButUnknownDeviceDetected },
            { DevCommErrorEnum.SecureCommBadUsernameOrPassword,             ExcSenseEnum.CommServiceDevCommExc_SecureCommBadUsernameOrPassword },
            { DevCommErrorEnum.SecureCommCredentialsNotEntered,             ExcSenseEnum.CommServiceDevCommExc_SecureCommCredentialsNotEntered },
            { DevCommErrorEnum.SecureCommNotRequestedByDevice,              ExcSenseEnum.CommServiceDevCommExc_SecureCommNotRequestedByDevice }
        };

        /// <summary>
        /// Returns the sense bound to the code, for example DevCommFailed gives
        /// CommServiceDevCommExc_DevCommFailed; a value outside the table, such as a number cast to
        /// the enum, makes the dictionary throw KeyNotFoundException.
        /// </summary>
        public ExcSenseEnum this[DevCommErrorEnum index]
        {
            get { return BINDS[index]; }
        }

        /// <summary>
        /// Runs once, from the static initializer of instance, so an incomplete table fails on the
        /// first use of the class rather than on some later lookup of the missing code.
        /// </summary>
        private DevCommErrorToSense()
        {
            // Only counts are compared: the enum has 19 names and BINDS 19 entries. A new enum
            // member without an entry gives 20 against 19 and throws, which surfaces as a
            // TypeInitializationException on every access to the type; a duplicate key would
            // already throw in the collection initializer.
            if( BINDS.Count != System.Enum.GetNames( typeof( DevCommErrorEnum ) ).Length )
                throw new System.NotImplementedException( "DevCommErrorToSense is not complete!" );
        }

        /// <summary>
        /// Must stay declared after BINDS, as in ExcSenseToString.
        /// </summary>
        private static readonly DevCommErrorToSense instance = new DevCommErrorToSense();
        /// <summary>
        /// Static initializers run in textual order, so by the time this field is set BINDS is
        /// filled; moved above BINDS, the constructor would read a null dictionary and the type
        /// could not initialize.
        /// </summary>
        public static DevCommErrorToSense Instance { get { return instance; } }
    }
}
