/*
 * Checks that Xl2ParameterBuilderViewModel spreads its parameters over tab collections in a fixed
 * sort order, and that selecting parameters fills DisplayParams and raises a change notification
 * for it.
 */
using System.Collections.Generic;
using System.Linq;
using TransactionBuilder.ViewModels;
using Xunit;

namespace TransactionBuilder.Tests {
    public class Xl2ParameterBuilderViewModelTests {
        [Fact]
        public void TabsHoldEachGroupInSortOrderAndDisplayHoldsTheSelection() {
            var builder = new Xl2ParameterBuilderViewModel();

            // TRANSACTIONTYPE is expected on the PPD, transaction and check tabs but not under
            // Other, so one parameter can sit in several groups.
            Assert.Contains(builder.PpdParams, p => p.XL2Name == "TRANSACTIONTYPE");
            Assert.Contains(builder.TransactionParams, p => p.XL2Name == "TRANSACTIONTYPE");
            Assert.Contains(builder.CheckParams, p => p.XL2Name == "TRANSACTIONTYPE");
            Assert.DoesNotContain(builder.OtherParams, p => p.XL2Name == "TRANSACTIONTYPE");
            // The first eight transaction-tab entries pin down the expected sort order.
            Assert.Equal(new[] { "XWEBID", "XWEBTERMINALID", "XWEBAUTHKEY", "TRANSACTIONTYPE", "AMOUNT", "ALIAS", "TRANSACTIONID", "OTK" },
                builder.TransactionParams.Take(8).Select(p => p.XL2Name));
            Assert.Equal("XWEBID", builder.AllParams[0].XL2Name);

            var announced = new List<string>();
            builder.PropertyChanged += (sender, e) => announced.Add(e.PropertyName);
            builder.Parameters.Single(p => p.XL2Name == "ZIP").Selected = true;
            builder.Parameters.Single(p => p.XL2Name == "XWEBID").Selected = true;

            // ZIP was selected before XWEBID yet comes after it, so DisplayParams follows sort
            // order rather than selection order.
            Assert.Equal(new[] { "XWEBID", "ZIP" }, builder.DisplayParams.Select(p => p.XL2Name));
            // Each of the two selection changes is expected to raise exactly one DisplayParams
            // notification and nothing else.
            Assert.Equal(new[] { "DisplayParams", "DisplayParams" }, announced);
        }
    }
}
