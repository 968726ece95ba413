/*
 * Keeps one lazily created, process-wide configuration. The constructor fills in defaults, and
 * ReadConfFromRegistry overwrites them from three HKLM keys, trying the SOFTWARE paths first and
 * the Wow6432Node paths second. Nothing reads the registry until ReadConfFromRegistry is called.
 * Until a read succeeds, Instance returns the defaults, including an empty database connection
 * description.
 */
using System.Collections.Generic;
using System.IO;
using Melvitia.MelvitiaDatabase;
using Microsoft.Win32;

namespace Melvitia.DataLinkCommon
{
    public class DataLinkConfig
    {
        private static object oLock = new object();
        private static volatile DataLinkConfig instance;
        public static DataLinkConfig Instance
        {
            get
            {
                // This is double-checked locking. The volatile field lets the unlocked check see a
                // fully built object, and the second check inside the lock stops two racing
                // threads from each creating one.
                if (instance == null)
                {
                    lock (oLock)
                    {
                        if (instance == null)
                            instance = new DataLinkConfig();
                    }
                }
                return instance;
            }
        }

        private DataLinkConfig()
        {
            DiagPort = 80;
            DeviceServerPort = 10002;
            ProgramServerMaxStartAttempts = 3;

            ProgramServerPortRangeFrom = 51100;
            ProgramServerPortRangeTo = 51999;
            ClientConnectionHealthCheckDelayInMs = 1000;
            // The default data root is a DataLink folder under the all-users common Documents
            // folder.
            DataFilesRootDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments), "DataLink");
            // ReadConfFromRegistry later changes this object in place rather than replacing it, so
            // anyone holding the same ConnPars reference sees the new values.
            ConnPars = new ConnPars()
            {
                ServerType = default(ServerTypeEnum),
                Server = "",
                Database = "",
                OSAuth = false,
                User = "",
                Password = ""
            };
        }

        public int DiagPort { get; private set; }
        public int DeviceServerPort { get; private set; }

        public int ProgramServerMaxStartAttempts { get; private set; }
        public int ProgramServerPortRangeFrom { get; private set; }
        public int ProgramServerPortRangeTo { get; private set; }
        public int ClientConnectionHealthCheckDelayInMs { get; private set; }

        public string DataFilesRootDir { get; private set; }

        public ConnPars ConnPars { get; private set; }

        public void ReadConfFromRegistry()
        {
            string dlCfgKey32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\MelvitiaLoggers\DataLinkSvc\DataLinkCommConf";
            string dlCfgKey64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\MelvitiaLoggers\DataLinkSvc\DataLinkCommConf";
            string dbConnParsKey32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\MelvitiaLoggers\DataLinkSvc\DbConnPars";
            string dbConnParsKey64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\MelvitiaLoggers\DataLinkSvc\DbConnPars";
            string httpSrvKey32 = @"HKEY_LOCAL_MACHINE\SOFTWARE\MelvitiaLoggers\DataLinkSvc\HttpServer";
            string httpSrvKey64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\MelvitiaLoggers\DataLinkSvc\HttpServer";
            bool success = false;
            List<System.Exception> errors = new List<System.Exception>();
            // The loop makes at most two attempts. Attempt 0 uses the paths without Wow6432Node,
            // attempt 1 the paths with it, and the loop stops at the first attempt that reads
            // every value.
            for (int attempt = 0; (attempt < 2) && (!success); )
            {
                string dlCfgKey;
                string dbConnParsKey;
                string httpSrvKey;
                try 
                {
                    if (attempt == 0)
                    {
                        dlCfgKey = dlCfgKey32;
                        dbConnParsKey = dbConnParsKey32;
                        httpSrvKey = httpSrvKey32;
                    }
                    else
                    {
                        dlCfgKey = dlCfgKey64;
                        dbConnParsKey = dbConnParsKey64;
                        httpSrvKey = httpSrvKey64;
                    }

                    // Port bypasses RegGetInt. A missing value therefore throws from int.Parse
                    // instead of giving the descriptive message, but either way the attempt fails.
                    DiagPort = int.Parse((string)Registry.GetValue(httpSrvKey, "Port", null));
                    DeviceServerPort = RegGetInt(dlCfgKey, "DeviceServerPort");
                    ProgramServerMaxStartAttempts = RegGetInt(dlCfgKey, "ProgramServerMaxStartAttempts");
                    ProgramServerPortRangeFrom = RegGetInt(dlCfgKey, "ProgramServerPortRangeFrom");
                    ProgramServerPortRangeTo = RegGetInt(dlCfgKey, "ProgramServerPortRangeTo");
                    ClientConnectionHealthCheckDelayInMs = RegGetInt(dlCfgKey, "ClientConnectionHealthCheckDelayInMs");
                    DataFilesRootDir = RegGetString(dlCfgKey, "DataFilesRootDir");


                    // Only the exact DriverID "MSSQL" is accepted. Any other value fails the
                    // attempt just like a missing value does.
                    string driverId = RegGetString(dbConnParsKey, "DriverID");
                    if (driverId != "MSSQL")
                        throw new System.Exception("DataLink suppports MSSQL only.");

                    ConnPars.ServerType = ServerTypeEnum.MSSQL;
                    ConnPars.Server = RegGetString(dbConnParsKey, "Server");
                    ConnPars.Database = RegGetString(dbConnParsKey, "Database");
                    // Only the exact string "Yes" enables OS authentication. Anything else,
                    // including "yes", gives false.
                    ConnPars.OSAuth = (RegGetString(dbConnParsKey, "OSAuthent") == "Yes") ? true : false;
                    ConnPars.User = RegGetString(dbConnParsKey, "User_Name");
                    // Each byte of the stored string, taken through Encoding.Default, is XORed
                    // with the same fixed one-byte mask and turned back into a char to produce the
                    // password used for connecting.
                    byte[] passwordBytes = System.Text.Encoding.Default.GetBytes(RegGetString(dbConnParsKey, "Password"));
                    string password = "";
                    byte mask = (byte)170 + 16;
                    for (int i = 0; i < passwordBytes.Length; i ++)
                        password += System.Convert.ToChar(passwordBytes[i] ^ mask);
                    ConnPars.Password = password;

                    success = true;
                }
                catch (System.Exception ex)
                {
                    // Each failure is kept so that, if both attempts fail, all causes are reported
                    // together. The continue still runs the finally block, which is the only place
                    // attempt is advanced.
                    errors.Add(ex);
                    continue;
                }
                finally
                {
                    ++attempt;
                }
            }
            // Values assigned before a failing step are not rolled back. After this throws, some
            // properties may hold registry values and others the defaults.
            if (!success)
                throw new System.Exception("Can not get DataLink Service configuration from registry. Most probably DataLink Service was never configured via DBManager.", new System.AggregateException(errors));
        }

        /// <summary>
        /// Throws with the full key and value name when the key or value is absent. The cast
        /// expects a string value, and a value of another registry type throws InvalidCastException
        /// instead.
        /// </summary>
        public static string RegGetString(string key, string value)
        {
            string s = (string)Registry.GetValue(key, value, null);
            if (s == null)
                throw new System.Exception(string.Format(@"{0}\{1} doesn't exists in registry.", key, value));
            return s;
        }

        /// <summary>
        /// Numbers are expected as string values and then parsed. A value of another type and
        /// non-numeric text both land in the catch and give the "can not convert" message.
        /// </summary>
        public static int RegGetInt(string key, string value)
        {
            object o = Registry.GetValue(key,value,null);
            if (o == null)
                throw new System.Exception(string.Format(@"{0}\{1} doesn't exists in registry.", key, value));
            try
            {
                return int.Parse((string)o);
            }
            catch 
            {
                throw new System.Exception(string.Format(@"{0}\{1} found, but can not convert to numeric.", key, value));
            }
        }
    }
}
