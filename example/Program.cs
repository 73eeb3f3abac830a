/*
 * Runs each custom action named on the command line against one shared in-memory session and
 * prints its result, then the CLIENTID and EXCELRUNNING properties.
 */
using System;
using Microsoft.Deployment.WindowsInstaller;

namespace TorreRio
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var session = new Session();
            foreach (var name in args)
            {
                // An unknown name makes GetMethod return null, so Invoke throws.
                var result = typeof(CustomActions).GetMethod(name).Invoke(null, new object[] { session });
                Console.WriteLine(name + ": " + result);
            }
            Console.WriteLine("CLIENTID = " + session["CLIENTID"]);
            Console.WriteLine("EXCELRUNNING = " + session["EXCELRUNNING"]);
        }
    }
}
