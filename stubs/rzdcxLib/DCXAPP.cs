// Stand-in for the DICOM toolkit's application object (rzdcxLib.DCXAPP): a per-instance log file
// with a level (the network code writes to the one started last), the process-wide network timeout,
// and version strings.
using System;
using System.IO;

namespace rzdcxLib
{
    public class DCXAPP
    {
        static int connectionTimeout = 30;
        static readonly object sync = new object();
        static DCXAPP current;
        LOG_LEVEL level = LOG_LEVEL.LOG_LEVEL_INFO;
        StreamWriter log;

        /// <summary>The network timeout, in seconds, of every association the process opens.</summary>
        public int ConnectionTimeout { set { connectionTimeout = value; } }

        internal static int Timeout { get { return connectionTimeout; } }

        public LOG_LEVEL LogLevel { set { level = value; } }

        public string Version { get { return typeof(DCXAPP).Assembly.GetName().Version.ToString(); } }

        public string ProjectVersion { get { return "GDCM " + gdcm.Version.GetVersion(); } }

        /// <summary>
        /// Appends the log to the file at path; anything but a full path starts no log. The file is
        /// shared, so a log that another instance left open does not stop a new one.
        /// </summary>
        public void StartLogging(string path)
        {
            StopLogging();
            if (string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
                return;
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            log = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete));
            current = this;
        }

        public void StopLogging()
        {
            lock (sync)
            {
                if (log != null)
                    log.Dispose();
                log = null;
                if (current == this)
                    current = null;
            }
        }

        public void FlushLog()
        {
            lock (sync)
                if (log != null)
                    log.Flush();
        }

        public void WriteToLog(LOG_LEVEL messageLevel, string message)
        {
            lock (sync)
                if (log != null && messageLevel != LOG_LEVEL.LOG_LEVEL_NONE && messageLevel <= level)
                    log.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}", DateTime.Now, messageLevel.ToString().Replace("LOG_LEVEL_", ""), message);
        }

        /// <summary>Writes to the log started last, at its level: the network code's log.</summary>
        internal static void Log(LOG_LEVEL messageLevel, string message)
        {
            current?.WriteToLog(messageLevel, message);
        }
    }

    /// <summary>Stand-in for the toolkit's UID generator, handing on to GDCM's.</summary>
    public class DCXUID
    {
        public string CreateUID(UID_TYPE type)
        {
            using (gdcm.UIDGenerator generator = new gdcm.UIDGenerator())
                return generator.Generate();
        }
    }

    public class DCXUIDClass : DCXUID
    {
    }

    public enum DCXSEC_CERT_STORE
    {
        DCXSEC_CERT_STORE_CURRENT_USER = 0,
        DCXSEC_CERT_STORE_TRUSTED_PEOPLE = 1,
        /// <summary>The personal ("My") store of the current user, the same store as CURRENT_USER.</summary>
        DCXSEC_CS_PERSONAL = 0,
    }

    public enum DCXSEC_VERIFICATION_METHOD
    {
        DCXSEC_VERIFICATION_METHOD_NONE = 0,
        DCXSEC_VERIFICATION_METHOD_TRUST_CHAIN = 1,
        DCXSEC_VF_CLIENT_AUTH_TLS = 2,
    }

    public enum APPLICATION_PROFILE
    {
        AP_GENERAL_PURPOSE = 0,
    }
}
