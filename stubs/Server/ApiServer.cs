// Stand-in for the back-office server's REST API (the real server can't be had here): auth, logout
// and the assembly-chart tree, answered from the sample data file that the example host reads too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class ApiServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject data;
        private readonly HashSet<string> tokens = new HashSet<string>();

        /// <param name="prefix">The address to listen at, such as http://127.0.0.1:8080/</param>
        public ApiServer(string prefix, string dataFile)
        {
            listener.Prefixes.Add(prefix);
            data = JObject.Parse(File.ReadAllText(dataFile));
        }

        public static void Main(string[] args)
        {
            using (var server = new ApiServer(args[0], args[1]))
            {
                server.Start();
                Console.WriteLine("Listening at " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                var query = context.Request.QueryString;
                var path = context.Request.Url.AbsolutePath.TrimEnd('/');
                var (status, body) =
                    path.EndsWith("/resto/api/auth") ? Auth(query["login"], query["pass"]) :
                    path.EndsWith("/resto/api/logout") ? Logout(query["key"]) :
                    path.EndsWith("/resto/api/v2/assemblyCharts/getTree") ? GetTree(query["productId"], query["key"]) :
                    (404, "Not found");
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// A user of the data whose login and SHA-1 password hash match gets a new token.
        /// </summary>
        private (int, string) Auth(string login, string passwordHash)
        {
            if (!data["Users"].Any(u => (string)u["LoginName"] == login && (string)u["PasswordHash"] == passwordHash))
                return (401, "Wrong login or password");
            var token = Guid.NewGuid().ToString();
            tokens.Add(token);
            return (200, token);
        }

        private (int, string) Logout(string token)
        {
            return tokens.Remove(token ?? string.Empty) ? (200, string.Empty) : (401, "Unknown token");
        }

        /// <summary>
        /// The product's assembly chart and, recursively, the charts of its items that have one;
        /// an empty list for a product without a chart.
        /// </summary>
        private (int, string) GetTree(string productId, string token)
        {
            if (token == null || !tokens.Contains(token))
                return (401, "Unknown token");
            var charts = new List<JToken>();
            var pending = new Queue<string>(new[] { productId });
            while (pending.Count > 0)
            {
                var id = pending.Dequeue();
                var chart = data["AssemblyCharts"].FirstOrDefault(c => (string)c["assembledProductId"] == id);
                if (chart == null || charts.Contains(chart))
                    continue;
                charts.Add(chart);
                foreach (var item in chart["items"])
                    pending.Enqueue((string)item["productId"]);
            }
            return (200, new JObject { ["assemblyCharts"] = new JArray(charts) }.ToString());
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
