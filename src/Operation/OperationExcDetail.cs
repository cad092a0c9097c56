using System.Runtime.Serialization;
using Melvitia.Exceptions.Common;

namespace Melvitia.Exceptions.Operation
{
    /// <summary>
    /// Fault detail of an OperationException, with its error code.
    /// </summary>
    [DataContract]
    public class OperationExcDetail : CommServiceFaultDetail
    {
        public OperationExcDetail( OperationException e ) : base( e )
        {
            Error = e.Error;
        }

        [DataMember]
        public OperationErrorEnum Error { get; private set; }
    }
}
