/*
 * Appends each exception as one timestamped line to App_Data/ErrorLog.txt, creating the folder
 * first if it is missing. The flag chooses between the full exception text with its stack trace
 * and the bare message.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        public const bool EXCEPTION_STACKTRACE_STATUS = true;
    }

    public static class ErrorLog
    {
        public static void WriteLog(string page, string method, bool stackTraceStatus, Exception ex)
        {
            string folder = Directory.CreateDirectory(HostingEnvironment.MapPath("~/App_Data")).FullName;
            // Newlines become spaces so that every entry stays on a single line.
            string error = (stackTraceStatus ? ex.ToString() : ex.Message).Replace(Environment.NewLine, " ");
            File.AppendAllText(folder + "/ErrorLog.txt", DateTime.Now + " " + page + " " + method + " " + error + Environment.NewLine);
        }
    }
}
