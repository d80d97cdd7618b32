// Stands in for the e-health service: HTTP on 127.0.0.1 that takes
// POST /proxy/api/globalError/commonSend/{key} with a bearer token and a JSON body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StandIns
{
    /// <summary>
    /// Checks only the method, the path prefix, the exact bearer token and that the body parses as
    /// JSON. Accepted bodies are kept in Received, and every answer is a JSON object with a single
    /// message field.
    /// </summary>
    public class EHealthStandIn : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string token;

        /// <summary>The JSON bodies accepted so far, in order.</summary>
        public readonly List<string> Received = new List<string>();

        public EHealthStandIn(int port, string token)
        {
            this.token = token;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        void Loop()
        {
            try
            {
                while (true)
                {
                    var context = listener.GetContext();
                    try { Answer(context); } catch (Exception) { }
                }
            }
            catch (Exception) { } // listener stopped
        }

        void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            int status;
            string message;
            if (request.HttpMethod != "POST" || !request.Url.AbsolutePath.StartsWith("/proxy/api/globalError/commonSend/"))
            {
                status = 404; message = "Not found";
            }
            else if (request.Headers["Authorization"] != "Bearer " + token)
            {
                status = 401; message = "Invalid or missing token";
            }
            else
            {
                string body;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                try
                {
                    JObject.Parse(body);
                    lock (Received) Received.Add(body);
                    status = 200; message = "OK";
                }
                catch (Exception) { status = 400; message = "Invalid JSON"; }
            }
            var bytes = Encoding.UTF8.GetBytes(new JObject { ["message"] = message }.ToString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            try { listener.Close(); } catch (Exception) { }
        }
    }
}
