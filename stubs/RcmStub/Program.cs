// Stand-in for the RCM server, not the server itself. It lets the DirectToRcm route run without
// one: sessions live in memory, and only Initialize, Status and the cancel Update are answered.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RcmStub {
    public static class Program {
        private static readonly ConcurrentDictionary<string, (string State, string Parameters)> _sessions = new ConcurrentDictionary<string, (string State, string Parameters)>();
        private static int _lastSessionId;

        public static void Main(string[] args) {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8085/";
            Start(prefix);
            Console.WriteLine("RCM stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on the prefix and answers the requests one after another in the background.
        /// </summary>
        public static void Start(string prefix) {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(() => {
                while (listener.IsListening) {
                    Answer(listener.GetContext());
                }
            });
        }

        private static void Answer(HttpListenerContext context) {
            var request = context.Request;
            string sessionId = null;
            switch (request.Url.AbsolutePath) {
                case "/Initialize":
                    sessionId = Interlocked.Increment(ref _lastSessionId).ToString();
                    _sessions[sessionId] = ("Initialized", request.QueryString["xl2Parameters"]);
                    break;
                case "/Status":
                    sessionId = request.QueryString["sessionId"];
                    break;
                case "/Update":
                    var cancel = Regex.Match(request.QueryString["updateParameters"] ?? "", @"/CancelTransaction\s+/SessionId:(\S+)");
                    sessionId = cancel.Groups[1].Value;
                    if (cancel.Success && _sessions.TryGetValue(sessionId, out var cancelled)) {
                        _sessions[sessionId] = ("Cancelled", cancelled.Parameters);
                    }
                    break;
            }

            var fields = new Dictionary<string, string>();
            if (sessionId != null && _sessions.TryGetValue(sessionId, out var session)) {
                fields["SessionId"] = sessionId;
                fields["State"] = session.State;
                fields["Parameters"] = session.Parameters;
            } else {
                context.Response.StatusCode = 404;
                fields["Error"] = sessionId == null ? "Unknown request: " + request.Url.AbsolutePath : "Unknown session: " + sessionId;
            }

            bool xml = (request.ContentType ?? "").StartsWith("application/xml");
            string body = xml
                ? new XElement("RESPONSE", fields.Select(f => new XElement(f.Key, f.Value))).ToString()
                : JsonSerializer.Serialize(fields);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.ContentType = (xml ? "application/xml" : "application/json") + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
