// Stand-in for the XL2 payment device assembly, not the device's own code. It lets the
// DirectToXl2 route run without a device: it reads the REQUEST XML and approves it.
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Xl2Stub {
    /// <summary>
    /// The one class DirectToXl2 calls: Execute answers a RESPONSE XML computed from the request.
    /// </summary>
    public class XLEmv {
        private static int _lastTransactionId;

        public void Execute(string input, out string output) {
            XElement response;
            try {
                var request = XElement.Parse(input);
                response = new XElement("RESPONSE",
                    new XElement("TRANSACTIONTYPE", (string)request.Element("TRANSACTIONTYPE")),
                    new XElement("AMOUNT", (string)request.Element("AMOUNT")),
                    new XElement("RESULT", "APPROVED"),
                    new XElement("TRANSACTIONID", Interlocked.Increment(ref _lastTransactionId)));
            } catch (XmlException e) {
                response = new XElement("RESPONSE",
                    new XElement("RESULT", "ERROR"),
                    new XElement("RESULTMESSAGE", e.Message));
            }
            output = response.ToString();
        }
    }
}
