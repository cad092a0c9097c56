using System;
using Melvitia.Exceptions.DevComm;

namespace Melvitia.Exceptions.Example
{
    /// <summary>
    /// A caller's part, once: the service turns a device error into a fault, the client explains
    /// that fault.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Service side: the meter answered with error code 31, a second meter did not answer.
            var e = new DevCommException( 31, "Meter", "The meter refused the clock write.", new TimeoutException( "The meter did not confirm the write." ) );
            e.AddRelatedException( new DevCommException( DevCommErrorEnum.DevCommFailed, "The second meter on the line did not answer." ) );
            var fault = ExcHelper.ExceptionToFault( e );

            // Client side
            var explorer = new ExcExplorer( fault );
            Console.WriteLine( explorer.UserMessageWithAllMessages );
            Console.WriteLine( explorer.FullDebug );
        }
    }
}
