using Melvitia.Exceptions.Resources;

namespace Melvitia.Exceptions.DevComm
{
    /// <summary>
    /// Text of an error response code that a device sent.
    /// </summary>
    public static class DevErrorResponseCodes
    {
        /// <summary>
        /// The code in decimal and hex with its device type; the not-available text for null.
        /// </summary>
        public static string ToString( int? code, string devType )
        {
            if( code == null ) return StrLocal.FixNotAvailable;

            return string.Format( StrLocal.FmtDevErrorResponseCode, code.Value, devType );
        }
    }
}
