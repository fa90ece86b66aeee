/*
 * Carries a server address, login and password, named in JSON by the attribute on each property.
 */
using Newtonsoft.Json;

namespace LormeDor.Plugin.Back.Excel
{
   public class AutorizationDTO
    {
        [JsonProperty("serverAdress")]
        public string ServerAdress { get; set; }

        [JsonProperty("login")]
        public string Login { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

    }
}
