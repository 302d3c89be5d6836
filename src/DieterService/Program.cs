/*
 * Hands one DieterService instance to ServiceBase.Run, which runs it as a Windows service.
 */
using System.ServiceProcess;

namespace DieterService
{
    static class Program
    {
        public static void Main(string[] args)
        {
            ServiceBase.Run(new ServiceBase[]
            {
                new DieterService()
            });
        }
    }
}
