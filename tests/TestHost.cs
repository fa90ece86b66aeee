using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using LormeDor.Plugin.Back.Excel;
using LormeDor.Plugin.Back.Report.AssemblySettings;
using Newtonsoft.Json;
using NUnit.Framework;
using Resto.Framework.Data;
using Server;

namespace LormeDor.Plugin.Back.Tests
{
    /// <summary>
    /// Loads the sample data into the host's entity manager and starts the server stand-in on a free
    /// loopback port, as the README's start command does.
    /// </summary>
    [SetUpFixture]
    public class TestHost
    {
        private static ApiServer server;

        public static string DataFile => Path.Combine(TestContext.CurrentContext.TestDirectory, "SampleData.json");
        public static string ServerAddress { get; private set; }
        public static string AuthorizationFile => new SettingsData().UserPath + @"Config\Authorization.json";

        [OneTimeSetUp]
        public void Start()
        {
            EntityManager.INSTANCE.Load(DataFile);
            ServerAddress = FreeAddress();
            server = new ApiServer(ServerAddress, DataFile);
            server.Start();
        }

        [OneTimeTearDown]
        public void Stop()
        {
            server.Dispose();
        }

        public static string FreeAddress()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var address = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            return address;
        }

        public static AutorizationDTO Authorization(string password)
        {
            var hash = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(password));
            return new AutorizationDTO { ServerAdress = ServerAddress, Login = "admin", Password = string.Concat(hash.Select(b => b.ToString("x2"))) };
        }

        /// <summary>
        /// Writes Authorization.json as the authorization tab does after the server accepted it.
        /// </summary>
        public static void WriteAuthorization(string password)
        {
            File.WriteAllText(AuthorizationFile, JsonConvert.SerializeObject(Authorization(password)));
        }

        /// <summary>
        /// Runs the action while a timer hands the first modal dialog that opens to answer, which
        /// must close it; returns the dialog's caption and the texts of its controls.
        /// </summary>
        public static string AnswerDialog(Action action, Action<Form> answer)
        {
            string seen = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    seen = string.Join("|", AllControls(dialog).Select(c => c.Text).Prepend(dialog.Text));
                    answer(dialog);
                };
                timer.Start();
                action();
            }
            return seen;
        }

        /// <summary>
        /// The messages that the plug-in shows through the PresentationFramework stand-in while the
        /// action runs.
        /// </summary>
        public static string Messages(Action action)
        {
            var error = Console.Error;
            var messages = new StringWriter();
            Console.SetError(messages);
            try
            {
                action();
            }
            finally
            {
                Console.SetError(error);
            }
            return messages.ToString();
        }

        public static void ClickButton(Control parent, string text)
        {
            AllControls(parent).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        public static Control[] AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => AllControls(c).Prepend(c)).ToArray();
        }
    }
}
