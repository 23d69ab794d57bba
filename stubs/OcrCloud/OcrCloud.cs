// Stand-in for Baidu's OCR cloud (https://aip.baidubce.com/), which the real Baidu.AI SDK calls. It runs
// in-process on 127.0.0.1 and, once started, the SDK's requests to the cloud's address are sent to it.
// It does no image recognition: a card's text is read from the picture's JPEG comment segment, as UTF-8
// lines "字段=值", and answered in the cloud's layout. An "image_status=…" line sets the ID card's status;
// a picture without such text is, for the ID card, "non_idcard".
namespace OcrCloudStub
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Newtonsoft.Json.Linq;

    public static class OcrCloud
    {
        private static HttpListener listener;

        /// <summary>Starts the stand-in and sends the SDK's requests for the cloud to it.</summary>
        public static void Start()
        {
            if (listener != null) return;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            WebRequest.RegisterPrefix("https://aip.baidubce.com/", new Redirect(address));
        }

        private sealed class Redirect : IWebRequestCreate
        {
            private readonly string address;

            public Redirect(string address)
            {
                this.address = address;
            }

            public WebRequest Create(Uri uri)
            {
                return WebRequest.CreateHttp(address + uri.PathAndQuery);
            }
        }

        private static void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath, body).ToString());
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private static JObject Answer(string path, string body)
        {
            if (path == "/oauth/2.0/token")
            {
                return new JObject { ["access_token"] = Guid.NewGuid().ToString("N"), ["expires_in"] = 2592000, ["scope"] = "public brain_all_scope" };
            }
            string image = body.Split('&').Select(p => p.Split('=')).Where(p => p[0] == "image").Select(p => WebUtility.UrlDecode(p[1])).First();
            JObject words = new JObject();
            string status = null;
            foreach (string line in CardText(Convert.FromBase64String(image)))
            {
                int equals = line.IndexOf('=');
                if (equals < 0) continue;
                if (line.Substring(0, equals) == "image_status") status = line.Substring(equals + 1);
                else words[line.Substring(0, equals)] = new JObject { ["words"] = line.Substring(equals + 1) };
            }
            JObject result = new JObject { ["log_id"] = DateTime.Now.Ticks, ["words_result"] = words, ["words_result_num"] = words.Count };
            if (path.EndsWith("/idcard")) result["image_status"] = status ?? (words.Count > 0 ? "normal" : "non_idcard");
            return result;
        }

        /// <summary>The lines of the JPEG's comment segments (marker FF FE), read up to the image data.</summary>
        private static string[] CardText(byte[] jpeg)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 2; i + 4 <= jpeg.Length && jpeg[i] == 0xFF && jpeg[i + 1] != 0xDA; i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]))
            {
                if (jpeg[i + 1] == 0xFE) text.Append(Encoding.UTF8.GetString(jpeg, i + 4, (jpeg[i + 2] << 8 | jpeg[i + 3]) - 2)).Append('\n');
            }
            return text.ToString().Split('\n');
        }
    }
}
