// Stand-in for WiX DTF's Windows Installer session: properties kept in memory, log lines to the console.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult { Success }

    public class CustomActionAttribute : Attribute { }

    public class Session
    {
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        public string this[string property]
        {
            get { string value; return properties.TryGetValue(property, out value) ? value : ""; }
            set { properties[property] = value; }
        }

        /// <summary>
        /// Prints to the console here, while DTF writes to the installer log.
        /// </summary>
        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
