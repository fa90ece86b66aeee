/*
 * Lets the user enter a server address, login and password, checks them against the server, and
 * saves them as JSON. When the control is created, it reads the saved record through
 * PluginPrintAssemlyChartReport.ReadAutorizationInfo and fills the fields. On the button click it
 * builds a new record and asks ApiClient to validate it. The file is written only if that check
 * succeeds, and the current tab closes after the user confirms the message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography;
using System.Text;
using LormeDor.Plugin.Back.Report.Report;
using LormeDor.Plugin.Back.Excel;
using Newtonsoft.Json;
using Resto.Framework.UI.Common;
using System.Windows.Forms;
using Resto.Framework.Attributes.JetBrains;
using LormeDor.Plugin.Back.Excel.Api;

namespace LormeDor.Plugin.Back.Report.Registration
{
    public partial class AutorizationControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs during construction. If the settings file is missing, ReadAutorizationInfo shows
        /// its error box at that moment and returns an empty record rather than null.
        /// </summary>
        private AutorizationDTO _autorizationData = PluginPrintAssemlyChartReport.ReadAutorizationInfo();
        public AutorizationControl()
        {
            InitializeComponent();
            if (_autorizationData != null)
            {
                ServerUrl.Text = _autorizationData.ServerAdress;
                LoginTextBox.Text = _autorizationData.Login;
                // The stored password is the SHA-1 hex string, not the original text, so the box
                // is filled with the hash, which is saved again as it is if left unchanged.
                PassBox.Password = _autorizationData.Password;
            }
        }
        private async void AutorizationBtn_Click(object sender, RoutedEventArgs e)
        {
            var saveFileDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\iiko\LormeDor Report\Config\Authorization.json";
            var newAuthorizationData = new AutorizationDTO 
            { 
                Login = LoginTextBox.Text,
                Password = PassBox.Password == _autorizationData?.Password ? PassBox.Password : Hash(PassBox.Password),
                ServerAdress = ServerUrl.Text
            };
            if (!(await ApiClient.CheckValidAutorizationData(newAuthorizationData)))
            {
                System.Windows.MessageBox.Show("Не удалось авторизоваться, проверьте правильность ввода логина и пароля!", "Ошибка", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            else
            {
                // Overwrites any earlier file. The Config folder is not created here, so it must
                // already exist for this write to succeed.
                using (StreamWriter outputFile = new StreamWriter(saveFileDataPath))  
                {
                    outputFile.WriteLine(JsonConvert.SerializeObject(newAuthorizationData));
                }
                using (StreamReader sr = new StreamReader(saveFileDataPath))
                {
                    var data = JsonConvert.DeserializeObject<AutorizationDTO>(sr.ReadToEnd());
                };
                if (System.Windows.Forms.MessageBox.Show("Данные для авторизации записаны успешно!", "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // The tab is closed only when the message box returns OK.
                    TabManager.INSTANCE.DeleteCurrentTab();
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA5350:Do Not Use Weak Cryptographic Algorithms", Justification = "Используется в БД И7")]
        private static String Hash(string password)
        {
            // SHA-1 gives 20 bytes, and each is printed as two lowercase hex digits, so the result
            // is always a 40-character string.
            return string.Join("", new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(password)).Select(x => x.ToString("x2")).ToArray());
        }
    }
}
