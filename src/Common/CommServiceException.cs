using System;

namespace Melvitia.Exceptions.Common
{
    /// <summary>
    /// Base of the communication service's own exceptions.
    /// </summary>
    public class CommServiceException : Exception
    {
        public CommServiceException( string message ) : base( message )
        {
        }

        public CommServiceException( string message, Exception innerException ) : base( message, innerException )
        {
        }
    }
}
