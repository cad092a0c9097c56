namespace Melvitia.Exceptions
{
    /// <summary>
    /// Kind of an exception as ExcExplorer classifies it: a local exception, a service-model fault,
    /// or an error of the communication service in either its fault or its local form.
    /// </summary>
    public enum ExcTypeEnum
    {
        Exc,
        ServiceModelExc,
        ServiceModelCommExc,
        ServiceModelUnhandledExc,
        CommServiceExc,
        CommServiceDevCommExc,
        CommServiceOperationExc
    }
}
