/*
 * Sends requests to an RCM HTTP service as GET query strings and returns the response body as
 * text. Process keeps the input, reports progress on the given BackgroundWorker before and after
 * the call, and hands the input to Initialize. Status, Cancel and Update use the same
 * SendDataToRcm helper, each with its own endpoint and query parameter name. Location must be set
 * first, since every URL starts with it. Errors during the request and read come back as a message
 * string in place of the response.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;

namespace TransactionBuilder.Integrations {
    internal class DirectToRcm : IDirectIntegration {
        private string _inputText = "";
        private string _outputText = "";
        private string _location;
        private bool _useXML;

        public string Location {
            get {
                return _location;
            }
            set {
                _location = value;
            }
        }

        public bool UseXML {
            get {
                return _useXML;
            }
            set {
                _useXML = value;
            }
        }

        /// <summary>
        /// The worker must not be null and must have WorkerReportsProgress enabled, or
        /// ReportProgress throws before any request is sent; both reports use 0 percent.
        /// </summary>
        public string Process(string input, BackgroundWorker worker) {
            _inputText = input;
            worker.ReportProgress(0, "Request sent to RCM");
            _outputText = Initialize(_inputText);
            worker.ReportProgress(0, "Received data from RCM");
            return _outputText;
        }
        public string GetLastTransactionID() {
            return "Not Implemented Yet";
        }
        public string GetLastApprovedAmount() {
            return "0.00";
        }

        private string Initialize(string request) {
            return SendDataToRcm(request, "Initialize", "xl2Parameters");
        }

        /// <summary>
        /// The session id becomes the sessionId query value: for Location "base" and id "42" the
        /// URL is "base/Status?sessionId=42".
        /// </summary>
        internal string Status(string sessionId) {
            return SendDataToRcm(sessionId, "Status", "sessionId");
        }

        /// <summary>
        /// %20 is an encoded space, so the service receives updateParameters as "/CancelTransaction
        /// /SessionId:" plus the id, on the same Update endpoint that Update uses.
        /// </summary>
        internal string Cancel(string sessionId) {
            return SendDataToRcm("/CancelTransaction%20/SessionId:" + sessionId, "Update", "updateParameters");
        }

        private string Update(string request) {
            return SendDataToRcm(request, "Update", "updateParameters");
        }

        /// <summary>
        /// The URL is Location + "/" + endpoint + "?" + parameter + "=" + request, with request
        /// appended exactly as given, so callers pass values already in URL form, as Cancel does. A
        /// null Location leaves a relative URL that WebRequest.Create rejects; the catch turns that
        /// rejection into the returned message.
        /// </summary>
        private string SendDataToRcm(string request, string endpointName, string parameterName) {
            // declare empty strings to contain responses
            string responseText;
            WebResponse objResponse = null;

            try {
                string url = Location;
                HttpWebRequest webRequest;
                url += "/" + endpointName + "?" + parameterName + "=" + request;

                webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.KeepAlive = true;
                // Timeout is in milliseconds: 180000 allows three minutes for the response.
                webRequest.Timeout = 180000;
                webRequest.Method = "GET";
                // UseXML picks the XML content type, otherwise JSON; no request body is written
                // for this GET.
                webRequest.ContentType = (UseXML) ? "application/xml" : "application/json";

                // Send Request
                objResponse = webRequest.GetResponse();

                // Get Response Stream
                Stream stream = objResponse.GetResponseStream();
                // A missing stream returns a message instead of throwing, and the finally block
                // still closes the response.
                if (stream == null) { return "No response stream received."; }
                // The cast holds because WebRequest.Create returned an HttpWebRequest. A blank
                // charset falls back to Encoding.Default, and an unknown name makes GetEncoding
                // throw into the catch.
                string charset = ((HttpWebResponse)objResponse).CharacterSet;
                Encoding encoding = Encoding.Default;
                if (!string.IsNullOrWhiteSpace(charset)) {
                    encoding = Encoding.GetEncoding(charset);
                }
                StreamReader readStream = new StreamReader(stream, encoding);

                // Get Text from Response Stream
                responseText = readStream.ReadToEnd();

                readStream.Close();
                stream.Close();

            } catch (Exception e) {
                // If there was an error fill whatever we got as the response text.
                responseText = "Exception Getting response: " + e.Message;
            } finally {
                // Closing the response frees its connection, also when there is no stream or
                // reading fails.
                objResponse?.Close();
            }

            // Return the text retrieved from the Response.
            return responseText;
        }

    }
}
