using System.Collections.Generic;

namespace Melvitia.Exceptions
{
    /// <summary>
    /// Singleton lookup from each ExcTypeEnum value to its fixed sense; NotAvailable where the
    /// sense depends on the error code of the exception.
    /// </summary>
    public class ExcTypeToSense
    {
        /// <summary>
        /// Must hold exactly one entry per ExcTypeEnum member; the constructor compares counts.
        /// </summary>
        public static readonly Dictionary<ExcTypeEnum, ExcSenseEnum> BINDS = new Dictionary<ExcTypeEnum, ExcSenseEnum>
        {
            { ExcTypeEnum.Exc,                          ExcSenseEnum.Exc },
            { ExcTypeEnum.ServiceModelExc,              ExcSenseEnum.ServiceModel_Exc },
            { ExcTypeEnum.ServiceModelCommExc,          ExcSenseEnum.ServiceModel_CommExc },
            { ExcTypeEnum.ServiceModelUnhandledExc,     ExcSenseEnum.ServiceModel_UnhandledExc },
            { ExcTypeEnum.CommServiceExc,               ExcSenseEnum.CommService_Exc },
            { ExcTypeEnum.CommServiceDevCommExc,        ExcSenseEnum.NotAvailable },
            { ExcTypeEnum.CommServiceOperationExc,      ExcSenseEnum.NotAvailable }
        };

        /// <summary>
        /// An unmapped value throws KeyNotFoundException.
        /// </summary>
        public ExcSenseEnum this[ExcTypeEnum index]
        {
            get { return BINDS[index]; }
        }

        private ExcTypeToSense()
        {
            if( BINDS.Count != System.Enum.GetNames( typeof( ExcTypeEnum ) ).Length )
                throw new System.NotImplementedException( "ExcTypeToSense is not complete!" );
        }

        /// <summary>
        /// Must stay declared after BINDS, as in ExcSenseToString.
        /// </summary>
        private static readonly ExcTypeToSense instance = new ExcTypeToSense();
        public static ExcTypeToSense Instance { get { return instance; } }
    }
}
