/*
 * Two Windows Installer custom actions set session properties: one stores a new GUID string in
 * CLIENTID, and the other sets EXCELRUNNING to "1" or "0" depending on whether a running Excel COM
 * object can be obtained. Both log any exception and still return Success.
 */
using System;
using System.Runtime.InteropServices;

using Microsoft.Deployment.WindowsInstaller;

namespace TorreRio
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult GenerateClientID(Session session)
        {
            try
            { 
                //Calculate a Client ID using System.Guid and set the session property.
                session["CLIENTID"] = System.Guid.NewGuid().ToString();

             }
            catch (Exception ex)
            {
                // A failure is only logged, so CLIENTID stays unset while the action still reports
                // success.
                session.Log("Could not get system parameters. Error:\n" + ex.Message);
            }

            return ActionResult.Success;
        }

        [CustomAction]
        public static ActionResult IsExcelRunning(Session session)
        {
            try
            {
                session.Log("Begin IsExcelRunning.");

                // Setting the default first means that a failure after this line leaves "0" for
                // the catch blocks to log.
                session["EXCELRUNNING"] = "0";

                //Check for a running instance of Excel by referencing
                //the COM object Excel.Application and then set the session property.
                Object app = Marshal.GetActiveObject("Excel.Application");

                if (app != null)
                {
                    session["EXCELRUNNING"] = "1";

                    // Releasing the wrapper drops every runtime reference to the Excel instance,
                    // so the probe holds no reference to it afterwards.
                    Marshal.FinalReleaseComObject(app);

                    app = null;

                    System.GC.Collect();
                }

                session.Log("EXCELRUNNING = " + session["EXCELRUNNING"]);

                session.Log("End IsExcelRunning.");
            }
            catch (COMException ex)
            {
                // A message containing MK_E_UNAVAILABLE counts as Excel not running; other COM
                // errors are only logged.
                if (ex.Message.Contains("MK_E_UNAVAILABLE"))
                {
                    session["EXCELRUNNING"] = "0";

                    session.Log("EXCELRUNNING = " + session["EXCELRUNNING"]);

                    session.Log("End IsExcelRunning.");
                }
                else
                {
                    session.Log("Could not get system parameters. Error:\n" + ex.Message);

                    session.Log("EXCELRUNNING = " + session["EXCELRUNNING"]);

                    session.Log("End IsExcelRunning.");
                }
            }
            catch (Exception ex)
            {
                session.Log("Could not get system parameters. Error:\n" + ex.Message);

                session.Log("EXCELRUNNING = " + session["EXCELRUNNING"]);

                session.Log("End IsExcelRunning.");
            }

            // Every path ends here, so a failed probe never fails the action.
            return ActionResult.Success;
        }

    }
}
