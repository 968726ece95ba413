/*
 * Builds a complete HTML diagnostics page as one string. GetDiag wraps a fixed style sheet and
 * title around GetBody. GetBody combines the main info, database checks and start-time statistics.
 * Each check becomes a green or red list item through two format masks. If any exception escapes
 * the body, a short error page is returned instead, so GetDiag itself does not throw for section
 * failures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Melvitia.MelvitiaDatabase;

namespace Melvitia.DataLinkCommon
{
    public static class Diag
    {
        /// <summary>
        /// MASK_KEYVAL puts a label ({0}) in a 400px right-aligned column and a bold value ({1})
        /// beside it. For example, ("Database version:", "20.1") gives one div line. MASK_LIST
        /// takes a CSS class ({0}), either passed or failed, and the item text ({1}).
        /// </summary>
        private static readonly string CRLF = Environment.NewLine;
        private static readonly string MASK_KEYVAL = @"<div><span class=""key"">{0}</span> <span class=""val"">{1}</span></div>" + CRLF;
        private static readonly string MASK_LIST = @"<li class=""{0}"">{1}</li>" + CRLF;
        private const string CSS_PASSED = "passed";
        private const string CSS_FAILED = "failed";
        
        public static string GetDiag()
        {
            return
                @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">" + CRLF +
                @"<html>" + CRLF +
                @"  <head>" + CRLF +
                @"    <meta http-equiv=""content-type"" content=""text/html; charset=ascii"">" + CRLF +
                @"    <meta http-equiv=""cache-control"" content=""no-cache"">" + CRLF +
                @"    <meta http-equiv=""PRAGMA"" content=""NO-CACHE"">" + CRLF +
                @"    <title>" + GetTitle() + @"</title>" + CRLF +
                @"    <style type=""text/css"">" + CRLF +
                @"    <!--" + CRLF +
                        GetCss() + 
                @"    -->" + CRLF +
                @"    </style>" + CRLF +
                @"  </head>" + CRLF +
                @"  <body>" + CRLF + CRLF +
                        GetBody() + CRLF +
                @"  </body>" + CRLF +
                @"</html>" + CRLF + CRLF;
        }

        public static string GetCss()
        {
            // The .key and .val rules lay out label/value rows, and .passed and .failed colour
            // check results green and red. The .conf_exmpl rules place absolutely positioned boxes
            // in three rows at 10, 35 and 60 px from the top, with the second-column boxes drawn
            // white with a border.
            return
            @"      body {font-family: Arial, Helvetica, Verdana; font-size: 14px}" + CRLF +
            @"      h2, h3 {display: block; font-weight: bold; background-color: d70; color: fea; margin-bottom: 10px}}" + CRLF + 
            @"      h2 {font-size: 18px; padding: 2px 20px}" + CRLF + 
            @"      h3 {font-size: 14px; padding: 2px 20px}" + CRLF + 
            @"      .sub_sec {margin-left: 20px}" + CRLF +
            @"      body div {margin: 0px 0px 0px 20px}" + CRLF +
            @"      body ul {margin: 10px 0px 10px 20px}" + CRLF +
            @"      body ul li {margin: 5px 0px}" + CRLF +
            @"      .passed, .failed {font-weight: bold}" + CRLF +
            @"      .passed {color: green}" + CRLF +
            @"      .failed {color: red}" + CRLF +
            @"      .key {width: 400px; display: block; float: left; text-align: right}" + CRLF +
            @"      .val {font-weight: bold; margin-left:5px}" + CRLF +
            @"      .conf_exmpl {margin-bottom: 10px;" + CRLF +
            @"                   border: 1px solid darkgray;" + CRLF +
            @"                   height: 87px;" + CRLF +
            @"                   width: 580px;" + CRLF +
            @"                   background-color: lightgray;" + CRLF +
            @"                   font-family: Arial, Helvetica, sans-serif;" + CRLF +
            @"                   font-size: 12px}" + CRLF +
            @"      .conf_exmpl .seed {position: absolute; margin-left: 0px}" + CRLF +
            @"      .conf_exmpl .seed * {position: absolute; text-align: right}" + CRLF +
            @"      .conf_exmpl .seed .page2," + CRLF +
            @"        .conf_exmpl .seed .page3," + CRLF +
            @"        .conf_exmpl .seed .ip2," + CRLF +
            @"        .conf_exmpl .seed .int3 {text-align: left}" + CRLF +
            @"      .conf_exmpl .seed .page1  {top:  10px; left:  10px; width: 110px}" + CRLF +
            @"      .conf_exmpl .seed .page2  {top:  10px; left: 130px; width:  40px}" + CRLF +
            @"      .conf_exmpl .seed .page3  {top:  10px; left: 180px; width: 200px}" + CRLF +
            @"      .conf_exmpl .seed .ip1    {top:  35px; left:  10px; width: 110px}" + CRLF +
            @"      .conf_exmpl .seed .ip2    {top:  35px; left: 130px; width: 120px}" + CRLF +
            @"      .conf_exmpl .seed .src_p1 {top:  60px; left:  10px; width: 110px}" + CRLF +
            @"      .conf_exmpl .seed .src_p2 {top:  60px; left: 130px; width:  50px}" + CRLF +
            @"      .conf_exmpl .seed .dst_p1 {top:  60px; left: 190px; width: 110px}" + CRLF +
            @"      .conf_exmpl .seed .dst_p2 {top:  60px; left: 310px; width:  50px}" + CRLF +
            @"      .conf_exmpl .seed .int1   {top:  60px; left: 370px; width: 110px}" + CRLF +
            @"      .conf_exmpl .seed .int2   {top:  60px; left: 490px; width:  50px}" + CRLF +
            @"      .conf_exmpl .seed .int3   {top:  60px; left: 550px; width:  20px}" + CRLF +
            @"      .conf_exmpl .seed .page2," + CRLF +
            @"        .conf_exmpl .seed .page3," + CRLF +
            @"        .conf_exmpl .seed .ip2," + CRLF +
            @"        .conf_exmpl .seed .src_p2," + CRLF +
            @"        .conf_exmpl .seed .dst_p2," + CRLF +
            @"        .conf_exmpl .seed .int2 {background-color: white; border: 1px solid darkgrey}" + CRLF;
        }

        public static string GetTitle()
        {
            return "DatLink - Diagnostic";
        }

        public static string GetBody()
        {
            try
            {
                string dbVer;
                // The database section is built first because it outputs dbVer, which the main
                // section prints above it. dbVer stays "?" whenever a database step stops early.
                string dbDiag = GetDiagHtmlDBDiagnostics(out dbVer);
                return
                    GetDiagHtmlMainInfo(dbVer) + CRLF +
                    GetDiagHtmlTSensorExapmles() + CRLF +
                    dbDiag + CRLF +
                    GetDiagHtmlStatistics() + CRLF;
            }
            catch (Exception ex)
            {
                // An exception from any section, such as a DNS lookup or database call, replaces
                // the whole body with a heading and one red item carrying the exception message.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(@"<h2>DataLink Diagnostic page</h2>");
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, string.Format(@"Failed: Error occured during service diagnosing: {0}", ex.Message)));
                return sb.ToString();
            }
        }

        public static string GetDiagHtmlMainInfo(string dbVer)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"<h2>DataLink Diagnostic page</h2>");
            // This reports the file version of the entry assembly, the executable hosting the
            // process, not of this library.
            sb.AppendLine(string.Format(MASK_KEYVAL, "Service version:", FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion));
            sb.AppendLine(string.Format(MASK_KEYVAL, "Database version:", dbVer));
            sb.AppendLine(string.Format(MASK_KEYVAL, "Supported database versions:", DbApiVersions.GetSuppVersStr()));
            sb.AppendLine(string.Format(MASK_KEYVAL,"Script generation time:", DateTime.Now));

            sb.AppendLine(@"<div class=""sub_sec"">");
            sb.AppendLine(@"<h3>Service is listening at IP : port:</h3>");
            sb.AppendLine(@"<ul>");
            // The finally block closes the list even if DNS fails. The exception still propagates,
            // though, and GetBody then discards the partial page.
            try
            {
                List<string> added = new List<string>();
                foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if ((address.AddressFamily == AddressFamily.InterNetwork) && 
                        (address.ToString() != IPAddress.Loopback.ToString()))
                    {
                        added.Add(address.ToString());
                    }
                }
                if (added.Count > 0)
                {
                    foreach (string ip in added)
                    {
                        sb.AppendLine(string.Format(MASK_LIST, CSS_PASSED, string.Format("{0}:{1}", ip, DataLinkConfig.Instance.DeviceServerPort)));
                    }
                }
                else
                {
                    sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, string.Format("No enabled network interface found. Verify if the computer is connected to the network.")));
                }
            }
            finally
            {
                sb.AppendLine(@"</ul>");
            }
            return sb.ToString();
        }

        public static string GetDiagHtmlTSensorExapmles()
        {
            return "";
        }

        /// <summary>
        /// Runs the checks in a fixed order: server login, database rights, API version, then
        /// database contents. It closes the list and returns at the first failing step, so each
        /// later check runs only after the earlier ones passed. dbVer changes from "?" only when
        /// the version step passes.
        /// </summary>
        public static string GetDiagHtmlDBDiagnostics(out string dbVer)
        {
            dbVer = "?";
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@"<h2>Database diagnostics</h2>");

            sb.AppendLine(@"<ul>");
            // Uses whatever ConnPars the configuration holds. Before a successful registry read
            // these are the empty defaults, so the check reports a failure.
            Cdb db = new Cdb(DataLinkConfig.Instance.ConnPars);

            CheckConnectionToSqlServerResultEnum connRes = db.CheckConnectionToSqlServer();
            if (connRes == CheckConnectionToSqlServerResultEnum.OK)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_PASSED, "OK Connection to database established"));
            }
            else if (connRes == CheckConnectionToSqlServerResultEnum.OLD_MSSQL)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, "Older MSSQL Server versions then Microsoft SQL Server 2005 (9.0) are not supported."));
            }
            else if (connRes == CheckConnectionToSqlServerResultEnum.BAD_CREDENTIALS)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, "Unable to login with entered credentials."));
            }
            else
            {
                // Every result other than OK, OLD_MSSQL and BAD_CREDENTIALS is reported as
                // unreachable.
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, "Server is unreachable."));
            }

            if (connRes != CheckConnectionToSqlServerResultEnum.OK)
            {
                sb.AppendLine(@"</ul>");
                return sb.ToString();
            }

            CheckConnectionToDatabaseResultEnum connDbRes = db.CheckConnectionToDatabase();
            if (connDbRes == CheckConnectionToDatabaseResultEnum.OK)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_PASSED, "OK Used database account has sufficient rights"));
            }
            else if (connDbRes == CheckConnectionToDatabaseResultEnum.NO_WRITE_ACCESS)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Used DB account has readonly rights. Reconfigure service."));
            }
            else if (connDbRes == CheckConnectionToDatabaseResultEnum.INSUFF_ACCESS)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Used DB accound has insufficient rights. Reconfigure service"));
            }
            else if (connDbRes == CheckConnectionToDatabaseResultEnum.SYSTEM_DB)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Used database is system. Reconfigure service."));
            }
            else
            {
                // Every remaining result gets this message, whatever its actual cause.
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Database doesn`t exists or user with no rights. Reconfigure service."));
            }

            if (connDbRes != CheckConnectionToDatabaseResultEnum.OK)
            {
                sb.AppendLine(@"</ul>");
                return sb.ToString();
            }

            // DB version
            int Maj;
            int Min;
            // GetVersion outputs major and minor, and the pair must appear exactly in
            // DbApiVersions. For example, 21.1 passes while 21.2 stops here with a red item.
            db.GetVersion(out Maj, out Min);
            if (!DbApiVersions.IsVerSupported(Maj, Min))
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, string.Format(@"Failed: Database version {0}.{1} is not supported by the service.", Maj, Min)));
                sb.AppendLine(@"</ul>");
                return sb.ToString();
            }
            else
            {
                dbVer = string.Format("{0}.{1}",Maj,Min);
            }

            // This is the last step, so its outcome is only printed, and the list is closed below
            // either way.
            CheckMelvitiaDatabaseResultEnum melvitiaUpRes = db.CheckMelvitiaDatabase();
            if (melvitiaUpRes == CheckMelvitiaDatabaseResultEnum.OK)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_PASSED, "OK The database is verified and supported by this version of service."));
            }
            else if (melvitiaUpRes == CheckMelvitiaDatabaseResultEnum.OLD_DB_VERSION)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: The database is of an lower version then supported by the service. Database upgrade needed."));
            }
            else if (melvitiaUpRes == CheckMelvitiaDatabaseResultEnum.NEW_DB_VERSION)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: The database is of an newer version then supported by the service. Service upgrade needed."));
            }
            else if (melvitiaUpRes == CheckMelvitiaDatabaseResultEnum.CORRUPTED_DB)
            {
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Database is corrupted."));
            }
            else
            {
                // Every result not matched above, not just a foreign project, falls into this
                // message.
                sb.AppendLine(string.Format(MASK_LIST, CSS_FAILED, @"Failed: Service configured to use the database of some different project. Reconfigure service."));
            }

            sb.AppendLine(@"</ul>");
            return sb.ToString();
        }

        public static string GetDiagHtmlStatistics()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"<h2>Statistic from the last service start</h2>");

            // Shows the current-culture text of StartDt. If SetStartDt was never called, this is
            // DateTime.MinValue.
            sb.AppendLine(string.Format(MASK_KEYVAL, "Last service start at:", Statistics.StartDt));

            return sb.ToString();
        }
    }
}
