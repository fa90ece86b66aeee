/*
 * Holds report settings, namely the output folder and file name plus a server URL, login and
 * password, persisted as config.xml under the user's application data folder. Construction first
 * makes sure the folders exist, then either writes defaults or loads the file, and
 * UpdateSettingsConfig writes the current values back. The password is saved only in the form
 * Encryption returns for the login and is turned back on read.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace LormeDor.Plugin.Back.Report.AssemblySettings
{
   public class SettingsData
    {
        [XmlElement(ElementName = "iikoUrl")]
        public string iikoUrl { get; set; }

        [XmlElement(ElementName = "iikoLogin")]
        public string iikoLogin { get; set; }


        [XmlElement(ElementName = "iikoPassword")]
        public string iikoPassword { get; set; }

        /// <summary>
        /// Recomputed on each read; the trailing backslash lets file names be appended directly.
        /// </summary>
        public string UserPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\iiko\\LormeDor Report\\"; } }

        [XmlElement(ElementName = "FileName")]
        public string FileName { get; set; }

        [XmlElement(ElementName = "FilePath")]
        public string FilePath { get; set; }

        private string configPath { get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\iiko\\LormeDor Report\\Config\\"; } }
        /// <summary>
        /// CheckPath must come first, since both saving and loading assume the Config folder
        /// exists.
        /// </summary>
        public SettingsData()
        {
            CheckPath();
            if (!File.Exists(configPath + "config.xml"))
                CreateDefaultSettings();
            else
                ReadConfig();
        }

        private void CheckPath()
        {
            if (!Directory.Exists(UserPath))
                Directory.CreateDirectory(UserPath);

            if (!Directory.Exists(configPath))
                Directory.CreateDirectory(configPath);
        }

        private void CreateDefaultSettings()
        {
            // Defaults are the desktop folder and a name holding the creation day as dd-MM-yyyy,
            // with an empty password; URL and login keep their current values.
            FilePath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\";
            FileName = "Report_" + DateTime.Now.ToString("dd-MM-yyyy") + ".xlsx";
            iikoPassword = string.Empty;
            CreateOrUpdateConfig();
        }

        public void UpdateSettingsConfig()
        {
            CreateOrUpdateConfig();
        }

        private void CreateOrUpdateConfig()
        {
            try
            {
                var encpass = Encryption.Encrypt(iikoLogin, iikoPassword);
                XDocument fileTemplate = new XDocument(new XElement("Settings",
                    new XElement("FilePath", FilePath),
                    new XElement("FileName", FileName),
                    new XElement("iikoUrl", iikoUrl),
                    new XElement("iikoLogin", iikoLogin),
                    new XElement("iikoPassword", encpass)
                 ));
                fileTemplate.Save(configPath + "config.xml");
            }
            catch (Exception e)
            {
                // Failures are only logged: the values in memory stay as they are and no exception
                // reaches the caller.
                Logger.Error("CreateOrUpdateConfig Error:\n" + e.Message + "\n" + e.Source + "\n" + e.StackTrace);
            }
        }

        private void ReadConfig()
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(configPath + "config.xml");
                XmlElement xRoot = xDoc.DocumentElement;
                var encpass = string.Empty;
                // Elements are matched by name under the root, so their order does not matter,
                // unknown ones are ignored and a missing one leaves its property unchanged.
                foreach (XmlNode xnode in xRoot)
                {
                    if (xnode.LocalName == "FilePath")
                        FilePath = xnode.InnerText;
                    else if (xnode.LocalName == "FileName")
                        FileName = xnode.InnerText;
                    else if (xnode.LocalName == "iikoUrl")
                        iikoUrl = xnode.InnerText;
                    else if (xnode.LocalName == "iikoLogin")
                        iikoLogin = xnode.InnerText;
                    else if (xnode.LocalName == "iikoPassword")
                        encpass = xnode.InnerText;
                }
                // An empty login element skips decryption, leaving the password as it was.
                if (iikoLogin != string.Empty)
                    iikoPassword = Encryption.Decrypt(iikoLogin, encpass);
            }
            catch (Exception e)
            {
                Logger.Error("ReadConfig Error:\n" + e.Message + "\n" + e.Source + "\n" + e.StackTrace);
                // Defaults overwrite path, name and password and are saved over the unreadable
                // file; URL and login keep whatever was read before the failure.
                CreateDefaultSettings();
            }
        }

    }


}
