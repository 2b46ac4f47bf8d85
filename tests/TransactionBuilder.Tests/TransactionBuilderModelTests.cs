/*
 * Checks that a freshly constructed TransactionBuilderModel returns a message naming the missing
 * DirectToRcm endpoint when asked to process a command.
 */
using TransactionBuilder.Models;
using Xunit;

namespace TransactionBuilder.Tests {
    public class TransactionBuilderModelTests {
        [Fact]
        public void ProcessBeforeAnyIntegrationIsSetNamesTheMissingEndpoint() {
            Assert.Equal("Endpoint Not Set : DirectToRcm", new TransactionBuilderModel().Process("/AMOUNT:1", null));
        }
    }
}
