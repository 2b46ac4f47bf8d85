/*
 * Common contract for DirectToRcm, DirectToXl2 and DirectToOePcExe: set Location, then call
 * Process with the input and a worker.
 */
using System.ComponentModel;

namespace TransactionBuilder.Integrations {
    internal interface IDirectIntegration {
        string Location { get; set; }
        string Process(string input, BackgroundWorker worker);
        string GetLastTransactionID();
        string GetLastApprovedAmount();
    }
}
