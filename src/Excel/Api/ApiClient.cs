/*
 * Wraps calls to a REST API of the back-office server. The server address and credentials come
 * from the stored authorization info, and one HttpClient with that base address serves every
 * instance call. A caller gets a token with GetToken, passes it to GetAsseblyChartsByProductId,
 * then ends the session with RealeaseToken. A null token flows through all three and makes each
 * later step stop early. CheckValidAutorizationData tests credentials on its own short-lived
 * client. The small classes at the end mirror the assembly-chart JSON so Newtonsoft can
 * deserialize it.
 */
using LormeDor.Plugin.Back.Report;
using LormeDor.Plugin.Back.Report.Report;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace LormeDor.Plugin.Back.Excel.Api
{
    public class ApiClient
    {
        /// <summary>
        /// Kept so the handler lives as long as the client built on it; instance requests use
        /// relative paths resolved against the base address.
        /// </summary>
        private readonly HttpClientHandler _clientHandler;
        private readonly HttpClient _httpClient;
        private readonly string _serverAdress;
        private readonly string _login;
        private readonly string _password;

        /// <summary>
        /// ReadAutorizationInfo is called once per field, so all three values are read separately.
        /// An invalid or null server address makes the Uri constructor throw here, before any
        /// request is made.
        /// </summary>
        public ApiClient()
        {
            _serverAdress = PluginPrintAssemlyChartReport.ReadAutorizationInfo().ServerAdress;
            _login = PluginPrintAssemlyChartReport.ReadAutorizationInfo().Login;
            _password = PluginPrintAssemlyChartReport.ReadAutorizationInfo().Password;
            _clientHandler = new HttpClientHandler();
            _httpClient = new HttpClient(_clientHandler)
            {
                BaseAddress = new(_serverAdress),
            };
        }

        /// <summary>
        /// Logs in and, on success, logs straight out again, so checking credentials leaves no
        /// session open. A null address becomes an empty string, which the Uri constructor rejects
        /// inside the try. That failure, like any other exception, shows an error dialog and
        /// returns false.
        /// </summary>
        public static async Task<bool> CheckValidAutorizationData(AutorizationDTO autorization)
        {
            try
            {
                using (HttpClient httpClient = new HttpClient { BaseAddress = new(autorization.ServerAdress ?? "") })
                {
                    HttpResponseMessage responseInfo = await httpClient.GetAsync($"resto/api/auth?login={autorization.Login}&pass={autorization.Password}");
                    if (responseInfo.IsSuccessStatusCode)
                    {
                        string token = await responseInfo.Content.ReadAsStringAsync();
                        // The logout response is not checked, so the result is true as soon as the
                        // login succeeded.
                        await httpClient.GetAsync($"resto/api/logout?key={token}");
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Не удалось авторизоваться, проверьте правильность ввода логина и пароля!\n{ex.Message}", "Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Получаем токен авторизации сервера iiko, если возникли какие то ошибки, то функция вернет null
        /// </summary>
        public async Task<string> GetToken()
        {
            string token = string.Empty;
            try
            {
                // The body of a successful auth call is the token itself, used as plain text.
                HttpResponseMessage resp = await _httpClient.GetAsync($"resto/api/auth?login={_login}&pass={_password}");
                // A refused login leaves the token empty, so its error body is not taken as a token.
                if (resp.IsSuccessStatusCode)
                    token = await resp.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException ex)
            {
                Logger.Error(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }

            // Refused logins, empty bodies and caught exceptions all come out as null, which
            // RealeaseToken and GetAsseblyChartsByProductId treat as "no token".
            if (string.IsNullOrEmpty(token))
                return null;

            Logger.Info("Token has been received!");
            return token;
        }

        /// <summary>
        /// Необходимо освободить токен авторизации и завершить сессию api
        /// </summary>
        public async Task RealeaseToken(string token)
        {
            // A null token means GetToken failed, so no session exists to close; this is only
            // logged.
            if (token == null)
            {
                Logger.Error("Failed to get token, see error messages above!");
                return;
            }

            try
            {
                HttpResponseMessage resp = await _httpClient.GetAsync($"resto/api/logout?key={token}");
                // A non-success logout status is neither logged nor reported.
                if (resp.IsSuccessStatusCode)
                {
                    Logger.Info("Token was released");
                }
            }
            catch (HttpRequestException ex)
            {
               Logger.Error(ex.Message);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        //Получение сборочных карт определённого продукта
        public async Task<AssemblyChartsList> GetAsseblyChartsByProductId(string productId, string token)
        {
            // Besides logging, the user gets a dialog naming the authorization file to check, and
            // the caller gets null.
            if (token == null)
            {
                MessageBox.Show("Не удалось получить токен, проверьте наличие и правильность заполнения файла авторизации: AppData\\iiko\\LormeDor Report\\Authorization.json","Ошибка", MessageBoxButton.OK, MessageBoxImage.Error);
                Logger.Error("Failed to get token, see error messages above!");
                return null;
            }
            try
            {
                // The date is today's, formatted as year-month-day, and departmentId is sent
                // empty.
                HttpResponseMessage response = await _httpClient.GetAsync($"resto/api/v2/assemblyCharts/getTree?date={DateTime.Now.ToString("yyyy-MM-dd")}&productId={productId}&departmentId=&key={token}");
                string assemblyChartsList = await response.Content.ReadAsStringAsync();
                AssemblyChartsList result = null;
                // The body is read before the status check, so a failing status still consumes the
                // response but returns null without deserializing.
                if (assemblyChartsList is not null && response.IsSuccessStatusCode)
                {
                    result = JsonConvert.DeserializeObject<AssemblyChartsList>(assemblyChartsList);
                }
                return result;
            }
            catch (HttpRequestException ex)
            {
               Logger.Error(ex.Message);
            }
            catch(Exception ex)
            {
                Logger.Error(ex.Message);
            }
            // Reached only after an exception was caught and logged.
            return null;
        }
    }



    /// <summary>
    /// One assembly chart: the assembled product's id, its input items and the output comment.
    /// </summary>
    public class AssemblyChart
    {
        [JsonProperty("assembledProductId")]
        public string AssembledProductId { get; set; }

        [JsonProperty("items")]
        public List<Item> Items { get; set; }

        [JsonProperty("outputComment")]
        public string OutputComment { get; set; }
    }

    public class Item
    {
        [JsonProperty("productId")]
        public string ProductId { get; set; }
    }

    /// <summary>
    /// Root object of the getTree response; AssemblyCharts stays null if the JSON lacks that key.
    /// </summary>
    public class AssemblyChartsList
    {
        [JsonProperty("assemblyCharts")]
        public List<AssemblyChart> AssemblyCharts { get; set; }
    }
}
