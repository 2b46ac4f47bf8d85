/*
 * Drives each route through ViewModelMainWindow.Execute against local servers. These are the XL2
 * stub assembly from the test output folder, the RCM stub started once on a free port, and a
 * bespoke HttpListener. The Execute helper installs a context that runs posted callbacks inline
 * and then blocks until Output changes. Tests compare Output, the Status values reported along the
 * way and, for RCM, what the stub echoes back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using System.Xml.Linq;
using TransactionBuilder.Models;
using TransactionBuilder.ViewModels;
using Xunit;

namespace TransactionBuilder.Tests {
    public class RouteTests {
        /// <summary>
        /// A static initializer, so one stub listener and its session store serve every RCM test in
        /// the class.
        /// </summary>
        private static readonly string RcmAddress = StartRcmStub();

        [Fact]
        public void Xl2RouteAnswersWithTheAssemblysResponseAndReportsProgress() {
            var window = new ViewModelMainWindow { IntegrationType = IntegrationTypes.DirectToXl2 };
            window.Xl2AssemblyLocation = Path.Combine(AppContext.BaseDirectory, "Xl2Stub.dll");
            window.Xl2ParameterBuilderVM.RecommendedParameters.CreditSale();
            var statuses = new List<string>();
            // Subscribed after setup, so only the statuses of the Execute call below are recorded.
            window.PropertyChanged += (sender, e) => {
                if (e.PropertyName == nameof(ViewModelMainWindow.Status)) statuses.Add(window.Status);
            };

            var response = XElement.Parse(Execute(window));

            Assert.Equal("CREDITSALE", response.Element("TRANSACTIONTYPE").Value);
            Assert.Equal("APPROVED", response.Element("RESULT").Value);
            Assert.Equal(new[] { "Executing Xl2 Assembly...", "Loading Xl2 Assembly...", "Executing Transaction...", "Finalizing..." }, statuses);

            // A value XML cannot hold stops the request from being built, and so from being sent.
            window.Xl2ParameterBuilderVM.Parameters[0].Value = "CREDITSALE\u0001";
            Assert.StartsWith("Exception in Conversion Method - ConvertToXml: ", Execute(window));
        }

        [Fact]
        public void Xl2RouteNamesAMissingAssembly() {
            var window = new ViewModelMainWindow { IntegrationType = IntegrationTypes.DirectToXl2, Xl2AssemblyLocation = "/nowhere/Xl2.dll" };

            Assert.Equal("The XPressLink2 Assembly was not found:  /nowhere/Xl2.dll", Execute(window));
        }

        [Fact]
        public void RcmRouteSendsTheSwitchesInTheChosenFormat() {
            // The constructor already chose DirectToRcm, so only the address is set.
            var window = new ViewModelMainWindow { RcmAddress = RcmAddress };
            window.Xl2ParameterBuilderVM.RecommendedParameters.CreditSale();
            // A space, an ampersand and quotes check that Execute's encoding and the stub's query
            // decoding give back exactly CurrentParameters.
            window.Xl2ParameterBuilderVM.Parameters[0].Value = "CREDIT SALE & \"more\"";

            var json = JsonDocument.Parse(Execute(window)).RootElement;
            Assert.Equal(window.CurrentParameters, json.GetProperty("Parameters").GetString());

            // The stub answers in XML only when the request's content type starts with
            // application/xml, so this passes only if the model sends that type for
            // FormatEnum.XML.
            window.Format = FormatEnum.XML;
            Assert.Equal(window.CurrentParameters, XElement.Parse(Execute(window)).Element("Parameters").Value);
        }

        [Fact]
        public void RcmStatusShowsASessionCancelled() {
            var window = new ViewModelMainWindow { RcmAddress = RcmAddress };
            // On a fresh view model, Execute creates a stub session, and its JSON reply carries
            // the SessionId used below.
            window.SessionId = JsonDocument.Parse(Execute(window)).RootElement.GetProperty("SessionId").GetString();

            window.RcmStatus();
            Assert.Contains("\"State\":\"Initialized\"", window.Output);
            // The stub marks the session Cancelled only when the update text holds the cancel
            // switch followed by this SessionId.
            window.RcmCancel();
            window.RcmStatus();
            Assert.Contains("\"State\":\"Cancelled\"", window.Output);
        }

        [Fact]
        public void RcmRouteReportsAnAddressWhereNothingListens() {
            // The port was free a moment earlier and nothing binds it, so the connection is
            // refused.
            var window = new ViewModelMainWindow { RcmAddress = "http://localhost:" + FreePort() };

            Assert.StartsWith("Exception Getting response: ", Execute(window));
        }

        [Fact]
        public void RcmRouteFreesTheConnectionOfAnAnswerItCannotDecode() {
            string address = "http://localhost:" + FreePort();
            var server = new HttpListener();
            server.Prefixes.Add(address + "/");
            server.Start();
            var clientPorts = new List<int>();
            // Answers exactly two requests with a charset no encoding recognises and records each
            // client port; a second distinct port would mean a new connection was opened.
            ThreadPool.QueueUserWorkItem(state => {
                for (int i = 0; i < 2; i++) {
                    var context = server.GetContext();
                    clientPorts.Add(context.Request.RemoteEndPoint.Port);
                    context.Response.ContentType = "text/plain; charset=x-unknown";
                    context.Response.Close(new byte[] { 0x6F, 0x6B }, false);
                }
            });
            var window = new ViewModelMainWindow { RcmAddress = address, SessionId = "1" };

            window.RcmStatus();
            window.RcmStatus();
            // Stopped only after both calls have returned.
            server.Stop();

            Assert.StartsWith("Exception Getting response: ", window.Output);
            // The second request can reuse the first one's connection only once that response is closed.
            Assert.Single(clientPorts.Distinct());
        }

        [Fact]
        public void OePcRouteGivesItsPlaceholderAnswer() {
            var window = new ViewModelMainWindow { IntegrationType = IntegrationTypes.DirectToOePc };

            // Compares against a fresh model's own OePc answer, so the test does not fix that
            // text.
            Assert.Equal(new TransactionBuilderModel().OepcIntegration.Process(null, null), Execute(window));
        }

        /// <summary>
        /// Runs the worker's progress and completion in order on its own thread, as the window's
        /// dispatcher runs them in order on the UI thread, and waits for Output.
        /// </summary>
        private static string Execute(ViewModelMainWindow window) {
            // The subscription comes before Execute, so the synchronous error path, which sets
            // Output before Execute returns, is also caught.
            var done = new ManualResetEventSlim();
            window.PropertyChanged += (sender, e) => {
                if (e.PropertyName == nameof(ViewModelMainWindow.Output)) done.Set();
            };
            var testContext = SynchronizationContext.Current;
            // Installed only around Execute, because RunWorkerAsync captures the current context.
            // The test's own context is restored straight after.
            SynchronizationContext.SetSynchronizationContext(new InOrderSynchronizationContext());
            window.Execute();
            SynchronizationContext.SetSynchronizationContext(testContext);
            // Fails if Output does not change within 30 seconds.
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            return window.Output;
        }

        private static string StartRcmStub() {
            int port = FreePort();
            RcmStub.Program.Start("http://localhost:" + port + "/");
            return "http://localhost:" + port;
        }

        private static int FreePort() {
            // Port 0 lets the system choose a free port, which is released at once so a listener
            // can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private class InOrderSynchronizationContext : SynchronizationContext {
            public override void Post(SendOrPostCallback d, object state) {
                // Runs the callback on the posting thread before Post returns, so progress and
                // completion run one after another in the order posted.
                d(state);
            }
        }
    }
}
