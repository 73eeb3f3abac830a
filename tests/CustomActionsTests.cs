/*
 * Runs two custom actions against fresh in-memory sessions, checking the properties each sets and,
 * by capturing console output, the log lines IsExcelRunning writes.
 */
using System;
using System.IO;
using Microsoft.Deployment.WindowsInstaller;
using Xunit;

namespace TorreRio
{
    public class CustomActionsTests
    {
        [Fact]
        public void GenerateClientIDSetsANewGuidEachRun()
        {
            var session = new Session();
            Assert.Equal(ActionResult.Success, CustomActions.GenerateClientID(session));
            var first = Guid.Parse(session["CLIENTID"]);
            CustomActions.GenerateClientID(session);
            // A second run on the same session must overwrite CLIENTID with a different GUID.
            Assert.NotEqual(first, Guid.Parse(session["CLIENTID"]));
        }

        [Fact]
        public void IsExcelRunningSetsZeroAndLogsWithoutExcel()
        {
            var session = new Session();
            // Preset so the check proves the action writes 0 rather than leaving the empty
            // default.
            session["EXCELRUNNING"] = "1";
            var console = Console.Out;
            var log = new StringWriter();
            // Session.Log writes to the console, so this captures the log; finally restores the
            // console even if the call throws.
            Console.SetOut(log);
            try { Assert.Equal(ActionResult.Success, CustomActions.IsExcelRunning(session)); }
            finally { Console.SetOut(console); }
            Assert.Equal("0", session["EXCELRUNNING"]);
            Assert.Contains("EXCELRUNNING = 0", log.ToString());
            Assert.Contains("End IsExcelRunning.", log.ToString());
        }
    }
}
