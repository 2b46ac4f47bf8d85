/*
 * Checks the presets end to end through ViewModelMainWindow. A preset's selection reaches
 * CurrentParameters in the switch form. Switching the route to DirectToXl2 rebuilds the same names
 * as an XML REQUEST. A reset followed by a second preset leaves only the second preset's names
 * selected and every other value empty.
 */
using System.Linq;
using System.Xml.Linq;
using TransactionBuilder.Models;
using TransactionBuilder.ViewModels;
using Xunit;

namespace TransactionBuilder.Tests {
    public class PresetTests {
        [Fact]
        public void CreditSaleButtonBuildsTheSwitchFormThenTheXmlRequest() {
            var window = new ViewModelMainWindow();
            window.Xl2ParameterBuilderVM.ResetAllParameters(true);
            window.Xl2ParameterBuilderVM.RecommendedParameters.CreditSale();

            // The expected string fixes the quoting, the trailing space after each switch and an
            // order that differs from the one CreditSale passes its names in.
            Assert.Equal("\"/TRANSACTIONTYPE:CREDITSALE\" \"/XWEBAUTHKEY:\" \"/XWEBTERMINALID:\" \"/XWEBID:\" \"/AMOUNT:\" ", window.CurrentParameters);

            window.IntegrationType = IntegrationTypes.DirectToXl2;
            var request = XElement.Parse(window.CurrentParameters);
            Assert.Equal("REQUEST", request.Name.LocalName);
            Assert.Equal("CREDITSALE", request.Element("TRANSACTIONTYPE").Value);
            Assert.Equal(new[] { "TRANSACTIONTYPE", "XWEBAUTHKEY", "XWEBTERMINALID", "XWEBID", "AMOUNT" }, request.Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void ASecondPresetLeavesNothingOfTheFirstOrOfHandEdits() {
            var builder = new ViewModelMainWindow().Xl2ParameterBuilderVM;
            builder.ResetAllParameters(true);
            builder.RecommendedParameters.CreditSale();
            builder.Parameters.Single(p => p.XL2Name == "AMOUNT").Value = "5.00";
            var tip = builder.Parameters.Single(p => p.XL2Name == "TIP");
            tip.Selected = true;
            tip.Value = "1.00";

            // Clears both the preset's AMOUNT and the hand-selected TIP; without it TIP would stay
            // selected, since a preset only adds selections.
            builder.ResetAllParameters(true);
            builder.RecommendedParameters.PpdDisplayText();

            Assert.Equal(new[] { "TRANSACTIONTYPE", "TEXT" }, builder.DisplayParams.Select(p => p.XL2Name));
            Assert.Equal("PPDDISPLAYTEXT", builder.DisplayParams[0].Value);
            // TRANSACTIONTYPE is excluded because the second preset wrote PPDDISPLAYTEXT into it
            // after the reset.
            Assert.All(builder.Parameters.Where(p => p.XL2Name != "TRANSACTIONTYPE"), p => Assert.Equal(string.Empty, p.Value));
        }
    }
}
