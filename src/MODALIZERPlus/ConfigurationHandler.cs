/*
 * Loads two application-settings files, one per user and one shared, keeps both open, and sends
 * reads and writes to whichever one IsUserLevel selects. The constructor loads the per-user file
 * first and then the common one. Each load creates the folder if needed and restores a missing or
 * unreadable file from the executable's own configuration. It then fills blank local AE titles
 * with the machine name and upgrades the file by adding absent keys and custom sections.
 * currentConfig stays null until IsUserLevel is set, which SelectUserMode does from a switch in
 * the common file; the remaining methods read, search and edit the custom sections of the selected
 * file. RemoteApplicationsList is an element collection of RemoteApplicationElement whose key
 * joins upper-cased title, host and port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using DICOMCommon;
using System.Reflection;
using System.Linq;
using System.Xml;
using rzdcxLib;
using System.Xml.Linq;

namespace MODALIZERPlus
{
    public class ConfigurationHandler
    {
        private string ExecutablePath;

        private Configuration userConfig = null;
        private Configuration appConfig = null;
        /// <summary>
        /// Holds a reference to userConfig or appConfig, not a copy, so edits made through it
        /// change that same Configuration object. It is null until the IsUserLevel setter first
        /// runs.
        /// </summary>
        private Configuration currentConfig = null;

        private bool _IsUserLevel=false;
        public bool IsUserLevel
        {
            get { return _IsUserLevel; }
            // Every set re-points currentConfig, even when the value is unchanged. If userConfig
            // or appConfig is later assigned a new object, currentConfig keeps the old one until
            // this setter runs again.
            set
            {
                _IsUserLevel = value;
                currentConfig = _IsUserLevel ? userConfig
                                  : appConfig;
            }
        }
        public string CurrentConfPath
        {
            // Reads the flag rather than currentConfig, so it works before any level is selected:
            // with the default false it returns the common file's path.
            get { return _IsUserLevel ? userConfig.FilePath
                                  : appConfig.FilePath ; }
        }

        /// <summary>
        /// Loads the per-user file before the common one. res joins the two messages, so an empty
        /// string means neither load reported a problem. pExecutablePath is only stored; the file
        /// locations come from GlobalObjects.specialPaths.
        /// </summary>
        public ConfigurationHandler(string pExecutablePath, out string res)
        {
            ExecutablePath = pExecutablePath;
            string retu = LoadConfigFile(true);
            string retc = LoadConfigFile(false);
            res = retu + retc;
        }

        public bool IsKeyExists(string KeyName)
        {
            // The settings indexer returns null for an absent key, so this is a plain presence
            // test on the selected file. It throws if no level has been selected yet.
            return currentConfig.AppSettings.Settings[KeyName] != null;
        }

        public string GetStringValue(string KeyName)
        {
            try
            {
                // For an absent key the indexer gives null and reading .Value throws; the catch
                // turns that into an empty string. A missing key, an empty value and an unselected
                // level therefore all read as "".
                return currentConfig.AppSettings.Settings[KeyName].Value;
            }
            catch (Exception) { return ""; }
        }
        /// <summary>
        /// Same lookup against a given Configuration. UpgradeConfigFile uses it because it runs
        /// before currentConfig has been set.
        /// </summary>
        private string GetStringValue(Configuration config, string KeyName)
        {
            try
            {
                return config.AppSettings.Settings[KeyName].Value;
            }
            catch (Exception) { return ""; }
        }

        public int GetIntegerValue(string KeyName)
        {
            try
            {
                // A missing key gives "", which Convert.ToInt32 rejects, so it yields 0; so do
                // non-numeric text and values outside the int range. For example "104" gives 104,
                // while "abc" or "" gives 0.
                return Convert.ToInt32(GetStringValue(KeyName));
            }
            catch (Exception) { return 0; }
        }

        internal void SelectUserMode()
        {
            // Switches to the common file first, so UserLevelConfig is read from appConfig. Only a
            // "true" there moves to the per-user file; a UserLevelConfig entry in the per-user
            // file has no effect on this choice.
            IsUserLevel = false;
            IsUserLevel =  GetBooleanValue("UserLevelConfig");
        }

        public ushort GetUshortValue(string KeyName)
        {
            try
            {
                // ushort.Parse rejects negatives and anything above 65535. So "70000", "-1", ""
                // and a missing key all give 0, and "104" gives 104.
                return ushort.Parse(GetStringValue(KeyName));
            }
            catch (Exception) { return 0; }
        }
        private ushort GetUshortValue(Configuration config, string KeyName)
        {
            try
            {
                // Same parse against a given Configuration. It is used to turn old port keys into
                // element ports during the upgrade.
                return ushort.Parse(GetStringValue(config, KeyName));
            }
            catch (Exception) { return 0; }
        }

        public bool GetBooleanValue(string KeyName)
        {
            string strTorF = GetStringValue(KeyName);
            // Ignores case and surrounding spaces, so " TRUE " reads as true. Every other value,
            // including the "" of a missing key, reads as false.
            if (strTorF.ToLower().Trim() == "true")
                return true;
            else
                return false;
        }

        public void ResetOneSettingValue(string keyName, string newValue)
        {
            try
            {
                // For an existing key with a different value, the entry is removed and added again
                // with the new value; an equal value leaves the entry as it is. For an absent key
                // the indexer gives null, .Value throws, and the catch below adds the key. Nothing
                // reaches disk until Save.
                if (currentConfig.AppSettings.Settings[keyName].Value != newValue)
                {
                    currentConfig.AppSettings.Settings.Remove(keyName);
                    currentConfig.AppSettings.Settings.Add(keyName, newValue);
                }
            }
            catch (Exception)
            {
                currentConfig.AppSettings.Settings.Add(keyName, newValue);
            }

        }

        public void ResetOneBooleanSettingValue(string keyName, bool newValue)
        {
            // Writes lower-case "true" or "false", which GetBooleanValue reads back as the same
            // bool.
            ResetOneSettingValue(keyName, newValue ? "true" : "false");
        }

        public void Save()
        {
            // Writes only the file currently selected; edits made to the other loaded
            // Configuration stay in memory. It throws if no level has been selected.
            currentConfig.Save(SaveMode(ConfigurationSaveMode.Modified));
        }

        private string LoadConfigFile(bool UserLevel)
        {
            // UserLevel picks which of the two paths to open and which field, userConfig or
            // appConfig, receives the result.
            string execPath = UserLevel ? DICOMCommon.GlobalObjects.specialPaths.ConfigurationFilePerUser :
                                           DICOMCommon.GlobalObjects.specialPaths.ConfigurationFileCommon;
            if (!Directory.Exists(Path.GetDirectoryName(execPath))) //only for an error that is occurring in windows Home Edition
            {
                Directory.CreateDirectory(Path.GetDirectoryName(execPath));
            }

            bool fileIsValid = true;
            // With ExeConfigurationFileMap and ConfigurationUserLevel.None, the file at execPath
            // is opened directly as a standalone configuration.
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = execPath;
            if (File.Exists(execPath))
            {
                try
                {
                    if (UserLevel)
                        userConfig = ConfigurationManager.OpenMappedExeConfiguration(map,
                            ConfigurationUserLevel.None);
                    else
                        appConfig = ConfigurationManager.OpenMappedExeConfiguration(map,
                            ConfigurationUserLevel.None);
                }
                catch (Exception)
                {
                    // A parse error while opening marks the file invalid, so the recovery below
                    // runs for a corrupt file as well as for a missing one.
                    fileIsValid = false;
                }
            }
            else
                fileIsValid = false;


            if (!fileIsValid)
            {
                try
                {
                    Configuration recoveryConfig = null;
                    // Recovery saves the executable's own configuration to execPath, in Minimal
                    // mode on Windows and Full elsewhere. It then reopens that path through the
                    // same map, so later steps work on the file at execPath.
                    recoveryConfig = ConfigurationManager.OpenExeConfiguration(DICOMCommon.GlobalObjects.specialPaths.Executable);
                    recoveryConfig.SaveAs(execPath, SaveMode(ConfigurationSaveMode.Minimal));
                    if (UserLevel)
                        userConfig = ConfigurationManager.OpenMappedExeConfiguration(map,
                            ConfigurationUserLevel.None);
                    else
                        appConfig = ConfigurationManager.OpenMappedExeConfiguration(map,
                            ConfigurationUserLevel.None);
                }
                catch (Exception ex)
                {
                    // On failure the field for this level keeps its earlier value, and both
                    // FillEmptyAEs and the upgrade are skipped. The message ends up in the
                    // constructor's res.
                    return "Failed to recover the configuration file from installation directory!\r\nFurther info:\r\n" + ex.Message;
                }
            }
            // Runs before the upgrade and saves at once, so the filled AE titles are on disk even
            // if the upgrade's own save fails later.
            FillEmptyAEs(UserLevel);
            String retv = "";
            // The field is passed by ref because a downgrade inside UpgradeConfigFile reopens the
            // file and stores the new Configuration object back into it.
            if (UserLevel)
                retv = UpgradeConfigFile(ref userConfig);
            else
                retv = UpgradeConfigFile(ref appConfig);

            return retv;
        }
        private void FillEmptyAEs(bool userLevel)
        {
            // Works on the field for the given level, so it must run after that field has been
            // loaded.
            Configuration config = userLevel ? userConfig : appConfig;
            FillEmptyAE(config, "LocalAEEdit");
            FillEmptyAE(config, "MWLocalAEEdit");

            // Saves whether or not either AE title changed, using Minimal mode on Windows and Full
            // elsewhere.
            config.Save(SaveMode(ConfigurationSaveMode.Minimal));
        }

        /// <summary>
        /// The mode for a save that Windows does in windowsMode. Mono leaves out of the file the
        /// sections that were read and not changed unless every property is written.
        /// </summary>
        private static ConfigurationSaveMode SaveMode(ConfigurationSaveMode windowsMode)
        {
            // For example, a request for Modified stays Modified on Windows NT-family systems and
            // becomes Full on any other platform.
            return Environment.OSVersion.Platform == PlatformID.Win32NT ? windowsMode : ConfigurationSaveMode.Full;
        }
        /// <summary>
        /// A missing, blank or whitespace-only value is replaced by the machine name.
        /// </summary>
        private void FillEmptyAE(Configuration conf, string keyname)
        {
            string AET = "";
            // A missing key is first added with an empty value, so the blank check below then
            // fills it like any other empty entry.
            if (conf.AppSettings.Settings.AllKeys.Contains(keyname))
                AET = conf.AppSettings.Settings[keyname].Value;
            else
                conf.AppSettings.Settings.Add(keyname, AET);
            // Only the test uses the trimmed text. For example, "   " becomes the machine name,
            // while " AE1 " is kept with its spaces.
            if (AET.Trim().Length == 0)
                conf.AppSettings.Settings[keyname].Value = System.Environment.MachineName;
        }

        private void DowngradeSection(string SectionName, object el, ref Configuration config)
        {
            //an unrecognized attribute has caused an error
            //we need to lower the attributes to the lowest common value
            //so that user has a change to edit it.

            XmlDocument document = new XmlDocument();
            // Edits the raw XML because the Configuration API throws when it reads this section.
            // The section element is looked up by name directly under the root, and the children
            // of its first child element are treated as the entries.
            document.Load(config.FilePath);
            XmlNode sec = document.DocumentElement.SelectSingleNode(SectionName);
            XmlNodeList target = sec.ChildNodes[0].ChildNodes;

            Type ConfType = el.GetType();
            // The public property names of the element object are the attribute names allowed to
            // stay. An attribute is kept only when its name equals a property name exactly, case
            // included; any other attribute is deleted.
            PropertyInfo[] Attrs = ConfType.GetProperties();
            foreach (XmlNode appl in target)
            {
                // Walks backwards because each removal shifts later attributes down by one. A
                // forward loop would skip the attribute that follows each removed one.
                for (int i = appl.Attributes.Count - 1; i >= 0; i--)
                {
                    bool exists = false;
                    foreach (PropertyInfo attr in Attrs)
                    {
                        if (appl.Attributes[i].Name == attr.Name)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                        appl.Attributes.Remove(appl.Attributes[i]);
                }
            }
            // The stripped XML overwrites the file, and a fresh Configuration is opened from it
            // and returned through ref.
            document.Save(config.FilePath);
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = config.FilePath;
            config = ConfigurationManager.OpenMappedExeConfiguration(map,
                ConfigurationUserLevel.None);
            // Reads the section once from the new object and discards the result. If the section
            // still fails to parse, the exception leaves the calling catch block and
            // UpgradeConfigFile.
            config.Sections.Get(SectionName);
        }
        /// <summary>
        /// Brings a loaded file up to the current layout by adding absent keys and sections, with
        /// defaults taken in part from older flat keys. It returns "" unless the final save fails.
        /// </summary>
        public string UpgradeConfigFile(ref Configuration config)
        {
            bool shouldSave = false;

            bool appsecAbsent = false;
            bool wlAbsent = false;
            bool FRAbsent, CAAbsent;

            try
            {
                // Sections.Get throws when a section's content is invalid. An "Unrecognized
                // attribute" message leads to a downgrade, and appsecAbsent stays false so the
                // existing section is kept. Any other error counts the section as absent, so a new
                // one is added below.
                appsecAbsent = config.Sections == null || config.Sections.Get("RemoteApplications") == null;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (msg.Contains("Unrecognized attribute")) //downgrade
                    DowngradeSection("RemoteApplications", new RemoteApplicationElement(), ref config);
                else
                    appsecAbsent = true;
            }

            try
            {
                // Same probe for the worklist section. It works on whatever object config refers
                // to, which the earlier downgrade may already have replaced.
                wlAbsent = config.Sections == null || config.Sections.Get("WorklistServers") == null;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                if (msg.Contains("Unrecognized attribute")) //downgrade
                    DowngradeSection("WorklistServers", new WorklistServerElement(), ref config);
                else
                    wlAbsent = true;
            }

            // These two reads are not wrapped in try, so an error reading either section ends the
            // method with an exception.
            FRAbsent = config.Sections == null || config.Sections.Get("FormattedReports") == null;
            CAAbsent = config.Sections == null || config.Sections.Get("CustomActions") == null;

            //add "MWTwoStep" configuration key
            try
            {
                // The probe idiom used for every key below: reading .Value of a missing key throws
                // and the catch adds the default. An existing key is kept whatever its value.
                string str = config.AppSettings.Settings["MWTwoStep"].Value;
                //if it does have no problem
            }
            catch (System.Exception)
            {
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("MWTwoStep", "true"));
                shouldSave = true;
            }
            try
            {
                // The reverse idiom: a present key is removed and the file marked for saving. An
                // absent key throws before Remove, so nothing changes.
                string strr = config.AppSettings.Settings["HistoryAsTree"].Value;
                //if it exists -> remove
                config.AppSettings.Settings.Remove("HistoryAsTree");
                shouldSave = true;
            }
            catch (System.Exception){ }
            try
            {
                string str = config.AppSettings.Settings["ExpirationWarningDays"].Value;
                //if it does have no problem
            }
            catch (System.Exception)
            {
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("ExpirationWarningDays", "30"));
                shouldSave = true;
            }

            try
            {
                // EXAPApplication is the marker for three keys, which are added only when it is
                // missing. A file that has EXAPApplication but lacks SharedFolder or UseEXAP is
                // not completed here.
                string str = config.AppSettings.Settings["EXAPApplication"].Value;
                //if it does have no problem
            }
            catch (System.Exception)
            {
                string shared = DICOMCommon.GlobalObjects.specialPaths.ExapSharedFolder;
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("EXAPApplication", "BuiltInEXAP.exe"));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("SharedFolder", shared));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("UseEXAP", "false"));
                shouldSave = true;
            }

            try
            {
                // ServerCertificateName is the marker for the six TLS-related keys, all added
                // together with their text defaults only when it is missing.
                string str = config.AppSettings.Settings["ServerCertificateName"].Value;
                //if it does have no problem
            }
            catch (System.Exception)
            {
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("ServerCertificateName", ""));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("PathToClientCertificates", ""));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("UseTLS", "false"));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("VerifyClientCertificate", "false"));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("CertificatesStore", "2"));
                config.AppSettings.Settings.Add(new KeyValueConfigurationElement("VerificationMethod", "0"));
                shouldSave = true;
            }

            //add "RemoteApplications" section if not present
            if (appsecAbsent)
            {
                RemoteApplicationsConfigurationHandler rac = new RemoteApplicationsConfigurationHandler();
                // The type string is written into the file's section declaration, so later opens
                // of the file create this handler class for the section.
                rac.SectionInformation.Type = "MODALIZERPlus.RemoteApplicationsConfigurationHandler,MODALIZERPlus";
                config.Sections.Add("RemoteApplications", rac);

                //remote application element
                RemoteApplicationElement rae = new RemoteApplicationElement();
                rae.IsDefault = true;
                // Seeds one default entry from the older flat keys through the config-specific
                // getters, since currentConfig may not exist yet. A missing key gives an empty
                // title or host, or port 0.
                rae.TargetAE = GetStringValue(config, "TargetAEEdit");
                rae.TargetHostName = GetStringValue(config, "HostEdit");
                rae.TargetPort = GetUshortValue(config, "PortEdit");
                rae.UseTLS = false;
                rae.ClientCertificate = "";
                rae.VerifyCertificate = false;
                rae.VerificationMethod = (int)DCXSEC_VERIFICATION_METHOD.DCXSEC_VF_CLIENT_AUTH_TLS;
                rae.RemoteCertificate = "";
                rae.CertificatesStore = (int)DCXSEC_CERT_STORE.DCXSEC_CS_PERSONAL;
                rae.RetrieveMethod = (int)RetriveMethod.CMove;
                rac.RemoteApplications.Add(rae);

                shouldSave = true;
            }
            else
            {
                // For an existing section, each entry with no description takes its AE title. For
                // example, an entry with TargetAE "PACS1" and a blank description gets "PACS1".
                var ras = (RemoteApplicationsConfigurationHandler)config.Sections["RemoteApplications"];
                foreach (RemoteApplicationElement appl in ras.RemoteApplications)
                {
                    if (appl.Description == null || appl.Description == "")
                    {
                        appl.Description = appl.TargetAE;
                        shouldSave = true;
                    }
                }
            }
            //add "WorklistServers" section if not present
            if (wlAbsent)
            {
                // Same migration for worklist servers, from the MW-prefixed flat keys. The seeded
                // entry has AutomaticMPPS off and an empty storage title.
                WorklistServersConfigurationHandler rac = new WorklistServersConfigurationHandler();
                rac.SectionInformation.Type = "MODALIZERPlus.WorklistServersConfigurationHandler,MODALIZERPlus";
                config.Sections.Add("WorklistServers", rac);

                WorklistServerElement rae = new WorklistServerElement();
                rae.IsDefault = true; rae.AutomaticMPPS = false;
                rae.TargetAE = GetStringValue(config, "MWTargetAEEdit");
                rae.TargetHostName = GetStringValue(config, "MWHostEdit");
                rae.TargetPort = GetUshortValue(config, "MWPortEdit");
                rae.StorageServerTitle = "";
                rae.UseTLS = false;
                rae.ClientCertificate = "";
                rae.VerifyCertificate = false;
                rae.VerificationMethod = (int)DCXSEC_VERIFICATION_METHOD.DCXSEC_VF_CLIENT_AUTH_TLS;
                rae.RemoteCertificate = "";
                rae.CertificatesStore = (int)DCXSEC_CERT_STORE.DCXSEC_CS_PERSONAL;
                rac.WorklistServers.Add(rae);

                shouldSave = true;
            }
            else
            {
                var ras = (WorklistServersConfigurationHandler)config.Sections["WorklistServers"];
                foreach (WorklistServerElement appl in ras.WorklistServers)
                {
                    if (appl.Description == null || appl.Description == "")
                    {
                        appl.Description = appl.TargetAE;
                        shouldSave = true;
                    }
                }
            }
            //add "FormattedReports" section if not present
            if (FRAbsent)
            {
                // A new FormattedReports section gets one template named "Basic"; an existing
                // section is left untouched.
                FormattedReportsConfigurationHandler fr = new FormattedReportsConfigurationHandler();
                fr.SectionInformation.Type = "MODALIZERPlus.FormattedReportsConfigurationHandler,MODALIZERPLUS";
                config.Sections.Add("FormattedReports", fr);

                //default report template
                FormattedReportElement fe = new FormattedReportElement();
                fe.TemplateName = "Basic";
                fe.Path = "BasicReportTemplate.rtf";
                fr.FormattedReports.Add(fe);

                shouldSave = true;
            }

            if (CAAbsent)
            {
                // A new CustomActions section is added with no entries.
                CustomActionsConfigurationHandler ca = new CustomActionsConfigurationHandler();
                ca.SectionInformation.Type = "MODALIZERPlus.CustomActionsConfigurationHandler,MODALIZERPLUS";
                config.Sections.Add("CustomActions", ca);

                shouldSave = true;
            }

            // One save covers every change above, and nothing is written when nothing changed. If
            // the save fails, the changes stay in memory and the message names the file path.
            if (shouldSave)
            {
                try
                {
                    config.Save(SaveMode(ConfigurationSaveMode.Modified));
                }
                catch (Exception)
                {
                    return "Your configuration file " + config.FilePath + " is read-only or locked.\r\nPlease unlock or remove it.\r\n";
                }
            }
            return "";
        }

        /// <summary>
        /// Hands back the live section through out, so the caller can edit it and then call Save.
        /// The returned list is new but holds the same element objects, so editing an element
        /// changes the section while adding to or removing from the list does not.
        /// </summary>
        public List<FormattedReportElement> Load_Formatted_Reports_List(out FormattedReportsConfigurationHandler FormattedReportsConfigurationSection)
        {
            FormattedReportsConfigurationSection = null;
            if (currentConfig != null)
            {
                FormattedReportsConfigurationSection = (FormattedReportsConfigurationHandler)currentConfig.Sections["FormattedReports"];
            }

            List<FormattedReportElement> pFormattedReports = new List<FormattedReportElement>();
            for (int i = 0; i < FormattedReportsConfigurationSection.FormattedReports.Count; i++)
            {
                pFormattedReports.Add(FormattedReportsConfigurationSection.FormattedReports[i]);
            }
            return pFormattedReports;
        }
        /// <summary>
        /// Same pattern for custom actions: a live section through out and a new list of the
        /// section's own elements.
        /// </summary>
        public List<CustomActionElement> Load_Custom_Actions_List(out CustomActionsConfigurationHandler CustomActionsConfigurationSection)
        {
            CustomActionsConfigurationSection = null;
            if (currentConfig != null)
            {
                CustomActionsConfigurationSection = (CustomActionsConfigurationHandler)currentConfig.Sections["CustomActions"];
            }

            List<CustomActionElement> pCustomActions = new List<CustomActionElement>();
            for (int i = 0; i < CustomActionsConfigurationSection.CustomActions.Count; i++)
            {
                pCustomActions.Add(CustomActionsConfigurationSection.CustomActions[i]);
            }
            return pCustomActions;
        }

        /// <summary>
        /// DefaultIndex is the position of the last entry flagged IsDefault, or -1 if none is. For
        /// example, flags on entries 0 and 2 give 2.
        /// </summary>
        public List<RemoteApplicationElement> Load_Remote_Applications_List(out RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection, out int DefaultIndex)
        {
            RemoteApplicationsConfigurationSection = null;
            if (currentConfig != null)
            {
                RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
            }

            List<RemoteApplicationElement> pRemoteApplications = new List<RemoteApplicationElement>();
            DefaultIndex = -1;
            for (int i = 0; i < RemoteApplicationsConfigurationSection.RemoteApplications.Count; i++)
            {
                pRemoteApplications.Add(RemoteApplicationsConfigurationSection.RemoteApplications[i]);
                if (RemoteApplicationsConfigurationSection.RemoteApplications[i].IsDefault)
                {
                    DefaultIndex = i;
                }
            }
            return pRemoteApplications;
        }

        public List<ServerInfo> LoadRemoteServers(out int DefaultIndex)
        {
            List<ServerInfo> remAppls = new List<ServerInfo>();
            DefaultIndex = -1;
            // Unlike the Load_ methods, there is no null check here, so a level must already be
            // selected.
            RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
            for (int i = 0; i < RemoteApplicationsConfigurationSection.RemoteApplications.Count; i++)
            {
                RemoteApplicationElement remAppl = RemoteApplicationsConfigurationSection.RemoteApplications[i];
                // Builds one ServerInfo per entry in section order, with the same last-default
                // rule for DefaultIndex. The stored store number is cast to DCXSEC_CERT_STORE as
                // it is.
                remAppls.Add(new ServerInfo(remAppl.TargetAE, remAppl.TargetHostName, remAppl.TargetPort, remAppl.Description, remAppl.UseTLS, remAppl.CertSignature, remAppl.VerifyCertificate, remAppl.RemoteCertificate, (DCXSEC_CERT_STORE)remAppl.CertificatesStore, remAppl.RetrieveMethod, remAppl.VerificationMethod));
                if (RemoteApplicationsConfigurationSection.RemoteApplications[i].IsDefault)
                {
                    DefaultIndex = i;
                }
            }
            return remAppls;
        }

        public void ResetOtherDefaultState(RemoteApplicationElement remAppl)
        {
            if (currentConfig != null)
            {
                RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
                foreach (RemoteApplicationElement pRemteApplication in RemoteApplicationsConfigurationSection.RemoteApplications)
                {
                    // == compares references, so remAppl must be an element taken from this same
                    // section. It keeps its own flag, which this method does not set; any other
                    // element passed in clears the flag on every entry.
                    if (pRemteApplication == remAppl)
                        continue;
                    pRemteApplication.IsDefault = false;
                }
            }
        }

        public void CheckDefaultState()
        {
            if (currentConfig != null)
            {
                RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
                bool defaultFound = false;
                foreach (RemoteApplicationElement pRemteApplication in RemoteApplicationsConfigurationSection.RemoteApplications)
                {
                    if (pRemteApplication.IsDefault)
                    {
                        defaultFound = true;
                        break;
                    }
                }
                // When no entry is flagged and at least one exists, the first entry becomes the
                // default and its title, host and port are copied into the flat keys. For example,
                // port 104 is written as PortEdit "104". With no entries there is still no
                // default. Nothing is saved until Save.
                if (!defaultFound && RemoteApplicationsConfigurationSection.RemoteApplications.Count > 0)
                {
                    RemoteApplicationsConfigurationSection.RemoteApplications[0].IsDefault = true;
                    ResetOneSettingValue("TargetAEEdit", RemoteApplicationsConfigurationSection.RemoteApplications[0].TargetAE);
                    ResetOneSettingValue("HostEdit", RemoteApplicationsConfigurationSection.RemoteApplications[0].TargetHostName);
                    ResetOneSettingValue("PortEdit", RemoteApplicationsConfigurationSection.RemoteApplications[0].TargetPort.ToString());
                }
            }
        }

        public RemoteApplicationElement FindApplicationByTitleHostAndPort(string pAETitle, string pHost, string pPort)
        {
            RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
            foreach (RemoteApplicationElement remAppl in RemoteApplicationsConfigurationSection.RemoteApplications)
            {
                // Title and host match without regard to case or surrounding spaces, but the port
                // is compared as exact text. So "0104" or " 104" does not match port 104. The
                // first match in section order is returned, or null if none matches.
                if (remAppl.TargetAE.ToUpper().Trim() == pAETitle.ToUpper().Trim() &&
                    remAppl.TargetHostName.ToUpper().Trim() == pHost.ToUpper().Trim() &&
                    remAppl.TargetPort.ToString() == pPort)
                {
                    return remAppl;
                }
            }
            return null;
        }

        public RemoteApplicationElement FindApplicationByHostAndPort(string pHost, string pPort)
        {
            RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
            foreach (RemoteApplicationElement remAppl in RemoteApplicationsConfigurationSection.RemoteApplications)
            {
                // Title is ignored. If several entries share host and port, only the first in
                // section order is returned.
                if (remAppl.TargetHostName.ToUpper().Trim() == pHost.ToUpper().Trim() &&
                    remAppl.TargetPort.ToString() == pPort)
                {
                    return remAppl;
                }
            }
            return null;
        }

        public RemoteApplicationElement FindApplicationByAETitle(string pAETitle)
        {
            RemoteApplicationsConfigurationHandler RemoteApplicationsConfigurationSection = (RemoteApplicationsConfigurationHandler)currentConfig.Sections["RemoteApplications"];
            foreach (RemoteApplicationElement remAppl in RemoteApplicationsConfigurationSection.RemoteApplications)
            {
                // Returns the first entry whose title matches without regard to case or
                // surrounding spaces.
                if (remAppl.TargetAE.ToUpper().Trim() == pAETitle.ToUpper().Trim())
                {
                    return remAppl;
                }
            }
            return null;
        }

        public ServerInfo FindRemoteServerByAETitle(string pAETitle)
        {
            RemoteApplicationElement remAppl = FindApplicationByAETitle(pAETitle);
            // Wraps the same lookup in a new ServerInfo, or returns null when no title matches.
            if (remAppl != null) return new ServerInfo(remAppl.TargetAE, remAppl.TargetHostName, remAppl.TargetPort, remAppl.Description, remAppl.UseTLS, remAppl.CertSignature, remAppl.VerifyCertificate, remAppl.RemoteCertificate, (DCXSEC_CERT_STORE)remAppl.CertificatesStore, remAppl.RetrieveMethod, remAppl.VerificationMethod);
            return null;
        }

        public void DeleteRemoteFromWorklists(string TitleToDelete)
        {
            WorklistServersConfigurationHandler WorklistServersConfigurationSection = null;
            if (currentConfig != null)
            {
                WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            }

            // Entries are not removed: each worklist server whose TargetAE equals TitleToDelete
            // exactly, case and spaces included, has its title blanked. The change stays in memory
            // until Save.
            for (int i = 0; i < WorklistServersConfigurationSection.WorklistServers.Count; i++)
            {
                if (WorklistServersConfigurationSection.WorklistServers[i].TargetAE == TitleToDelete)
                {
                    WorklistServersConfigurationSection.WorklistServers[i].TargetAE = string.Empty;
                }
            }
        }

        public List<WorklistServerElement> Load_Worklist_Servers_List(out WorklistServersConfigurationHandler WorklistServersConfigurationSection, out int DefaultIndex)
        {
            WorklistServersConfigurationSection = null;
            if (currentConfig != null)
            {
                WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            }

            List<WorklistServerElement> pWorklistServers = new List<WorklistServerElement>();
            DefaultIndex = -1;
            // Same as the remote list: a live section through out, a list of the same elements,
            // and the last flagged entry as DefaultIndex.
            for (int i = 0; i < WorklistServersConfigurationSection.WorklistServers.Count; i++)
            {
                pWorklistServers.Add(WorklistServersConfigurationSection.WorklistServers[i]);
                if (WorklistServersConfigurationSection.WorklistServers[i].IsDefault)
                {
                    DefaultIndex = i;
                }
            }
            return pWorklistServers;
        }
        public List<MWLServerInfo> LoadMWLServers(out int DefaultIndex)
        {
            List<MWLServerInfo> remAppls = new List<MWLServerInfo>();
            DefaultIndex = -1;
            WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            for (int i = 0; i < WorklistServersConfigurationSection.WorklistServers.Count; i++)
            {
                WorklistServerElement wlSer = WorklistServersConfigurationSection.WorklistServers[i];
                // Builds one MWLServerInfo per entry in section order; DefaultIndex follows the
                // last flagged entry.
                remAppls.Add(new MWLServerInfo(wlSer.TargetAE, wlSer.TargetHostName, wlSer.TargetPort, wlSer.Description, wlSer.StorageServerTitle, wlSer.AutomaticMPPS,
                                               wlSer.UseTLS, wlSer.certSignature, wlSer.VerifyCertificate, wlSer.RemoteCertificate, (DCXSEC_CERT_STORE)wlSer.CertificatesStore, wlSer.VerificationMethod));
                if (WorklistServersConfigurationSection.WorklistServers[i].IsDefault)
                {
                    DefaultIndex = i;
                }
            }
            return remAppls;
        }

        public void ResetOtherWLDefaultState(WorklistServerElement wlServ)
        {
            if (currentConfig != null)
            {
                WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
                foreach (WorklistServerElement pWLServ in WorklistServersConfigurationSection.WorklistServers)
                {
                    // Reference comparison as in ResetOtherDefaultState, so wlServ must come from
                    // this section and keeps its own flag.
                    if (pWLServ == wlServ)
                        continue;
                    pWLServ.IsDefault = false;
                }
            }
        }

        public WorklistServerElement FindWorklistServerByTitleHostAndPort(string pAETitle, string pHost, string pPort)
        {
            WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            foreach (WorklistServerElement remAppl in WorklistServersConfigurationSection.WorklistServers)
            {
                // Same matching rules as the remote lookup: case-insensitive trimmed title and
                // host, exact text for the port.
                if (remAppl.TargetAE.ToUpper().Trim() == pAETitle.ToUpper().Trim() &&
                    remAppl.TargetHostName.ToUpper().Trim() == pHost.ToUpper().Trim() &&
                    remAppl.TargetPort.ToString() == pPort)
                {
                    return remAppl;
                }
            }
            return null;
        }

        public WorklistServerElement FindWorklistServerByHostAndPort(string pHost, string pPort)
        {
            WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            foreach (WorklistServerElement remAppl in WorklistServersConfigurationSection.WorklistServers)
            {
                // Title is ignored, and the first entry with this host and port wins.
                if (remAppl.TargetHostName.ToUpper().Trim() == pHost.ToUpper().Trim()
                    &&
                        remAppl.TargetPort.ToString() == pPort)
                {
                    return remAppl;
                }
            }
            return null;
        }

        public WorklistServerElement FindWorkListServerByAETitle(string pAETitle)
        {
            WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
            foreach (WorklistServerElement remAppl in WorklistServersConfigurationSection.WorklistServers)
            {
                // First entry whose title matches without regard to case or surrounding spaces, or
                // null if none does.
                if (remAppl.TargetAE.ToUpper().Trim() == pAETitle.ToUpper().Trim())
                {
                    return remAppl;
                }
            }
            return null;
        }
        public MWLServerInfo FindMWLServerByAETitle(string pAETitle)
        {
            WorklistServerElement remAppl = FindWorkListServerByAETitle(pAETitle);
            // Wraps the title lookup in a new MWLServerInfo, or returns null when nothing matches.
            if (remAppl != null) return new MWLServerInfo(remAppl.TargetAE, remAppl.TargetHostName, remAppl.TargetPort, remAppl.Description, remAppl.StorageServerTitle, remAppl.AutomaticMPPS, remAppl.UseTLS, remAppl.certSignature, remAppl.VerifyCertificate, remAppl.RemoteCertificate, (DCXSEC_CERT_STORE)remAppl.CertificatesStore, remAppl.VerificationMethod);
            return null;
        }

        public void CheckWLDefaultState()
        {
            if (currentConfig != null)
            {
                WorklistServersConfigurationHandler WorklistServersConfigurationSection = (WorklistServersConfigurationHandler)currentConfig.Sections["WorklistServers"];
                bool defaultFound = false;
                foreach (WorklistServerElement pWLServ in WorklistServersConfigurationSection.WorklistServers)
                {
                    if (pWLServ.IsDefault)
                    {
                        defaultFound = true;
                        break;
                    }
                }
                // Same repair as CheckDefaultState, also copying the first entry's AutomaticMPPS
                // into the flat key as "true" or "false".
                if (!defaultFound && WorklistServersConfigurationSection.WorklistServers.Count > 0)
                {
                    WorklistServersConfigurationSection.WorklistServers[0].IsDefault = true;
                    ResetOneSettingValue("MWTargetAEEdit", WorklistServersConfigurationSection.WorklistServers[0].TargetAE);
                    ResetOneSettingValue("MWHostEdit", WorklistServersConfigurationSection.WorklistServers[0].TargetHostName);
                    ResetOneSettingValue("MWPortEdit", WorklistServersConfigurationSection.WorklistServers[0].TargetPort.ToString());
                    ResetOneBooleanSettingValue("AutomaticMPPS", WorklistServersConfigurationSection.WorklistServers[0].AutomaticMPPS);
                }
            }
        }

        public FormattedReportElement FindReportByTemplateName(string pTemplateName)
        {
            FormattedReportsConfigurationHandler FormattedReportsConfigurationSection = (FormattedReportsConfigurationHandler)currentConfig.Sections["FormattedReports"];
            foreach (FormattedReportElement fr in FormattedReportsConfigurationSection.FormattedReports)
            {
                // Template names match without regard to case or surrounding spaces, and the first
                // match is returned.
                if (fr.TemplateName.ToUpper().Trim() == pTemplateName.ToUpper().Trim())
                {
                    return fr;
                }
            }
            return null;
        }

        public CustomActionElement FindCustomActionByTitle(string pTitle)
        {
            CustomActionsConfigurationHandler CustomActionsConfigurationSection = (CustomActionsConfigurationHandler)currentConfig.Sections["CustomActions"];
            foreach (CustomActionElement ca in CustomActionsConfigurationSection.CustomActions)
            {
                // Titles match without regard to case or surrounding spaces; returns null when no
                // action has the title.
                if (ca.Title.ToUpper().Trim() == pTitle.ToUpper().Trim())
                {
                    return ca;
                }
            }
            return null;
        }
    }

    #region RemoteApplicationsCollection
    public class RemoteApplicationsList : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new RemoteApplicationElement();
        }
        /// <summary>
        /// The key is the upper-cased title, upper-cased host and port joined with no separator.
        /// For example, "pacs", "host1" and 104 give "PACSHOST1104". Entries that differ only in
        /// letter case therefore share a key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            RemoteApplicationElement rae = (RemoteApplicationElement)element;
            return getKey(rae);
        }

        public RemoteApplicationElement this[int index]
        {
            get
            {
                return (RemoteApplicationElement)BaseGet(index);
            }
            // Replaces the element at index by removing it and inserting the new one at the same
            // position.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemove(index);
                }
                BaseAdd(index, value);
            }
        }
        public RemoteApplicationElement this[string name]
        {
            // Looks up by the composite key from getKey, not by AE title alone. For example,
            // "PACSHOST1104" finds title "pacs", host "host1", port 104.
            get { return (RemoteApplicationElement)BaseGet(name); }
        }

        public new int Count { get { return base.Count; } }

        public int IndexOf(RemoteApplicationElement remAppl)
        {
            return BaseIndexOf(remAppl);
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Add(RemoteApplicationElement item)
        {
            BaseAdd(item);
        }

        public void Clear()
        {
            BaseClear();
        }

        public bool Contains(RemoteApplicationElement item)
        {
            return (BaseIndexOf(item) >= 0);
        }

        public void CopyTo(RemoteApplicationElement[] array, int arrayIndex)
        {
            // Array covariance lets a RemoteApplicationElement array be used as a
            // ConfigurationElement array, so the as cast succeeds for any non-null array.
            ConfigurationElement[] rarr = array as ConfigurationElement[];
            base.CopyTo(rarr, arrayIndex);
        }

        /// <summary>
        /// Hides the base collection's IsReadOnly method and reports false whatever state the base
        /// is in.
        /// </summary>
        new public bool IsReadOnly { get { return false; } }

        public bool Remove(RemoteApplicationElement item)
        {
            // Checks membership by index, then removes by the key built from the item's current
            // title, host and port.
            if (BaseIndexOf(item) >= 0)
            {
                BaseRemove(getKey(item));
                return true;
            }
            return false;
        }
        /// <summary>
        /// Calling ToUpper throws if the title or host is null, so both must be set before the
        /// element is added or removed.
        /// </summary>
        private string getKey(RemoteApplicationElement remAppl)
        {
            return remAppl.TargetAE.ToUpper() + remAppl.TargetHostName.ToUpper() + remAppl.TargetPort.ToString();
        }
    }
    #endregion
}
