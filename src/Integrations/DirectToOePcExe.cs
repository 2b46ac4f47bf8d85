/*
 * Implements IDirectIntegration with fixed answers: Process ignores its input and worker and
 * returns a constant message, the transaction ID and approved amount getters return constant
 * strings, and Location is only stored.
 */
using System.ComponentModel;

namespace TransactionBuilder.Integrations {
    internal class DirectToOePcExe : IDirectIntegration {
        private string _location;
        public string Location {
            get {
                return _location;
            }
            set {
                _location = value;
            }
        }
        public string Process(string input, BackgroundWorker worker) {
            return "TelriLin PC Integration Not Implemented Yet";
        }
        public string GetLastTransactionID() {
            return "Not Implemented Yet";
        }
        public string GetLastApprovedAmount() {
            return "0.00";
        }
    }
}
