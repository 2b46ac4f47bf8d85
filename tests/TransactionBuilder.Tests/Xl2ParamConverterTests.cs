/*
 * Checks the two outputs Xl2ParamConverter builds from a parameter list: indented XML under a
 * REQUEST root, and a space-separated command line; in both, parameters left unselected are
 * expected to be omitted.
 */
using System.Collections.ObjectModel;
using TransactionBuilder.Models;
using Xunit;

namespace TransactionBuilder.Tests {
    public class Xl2ParamConverterTests {
        [Fact]
        public void XmlNestsOnlyTheMarkupOfParametersThatAllowIt() {
            var parameters = new ObservableCollection<Xl2Param> {
                new Xl2ParamTextbox { XL2Name = "TEXT", AllowsXML = true, Selected = true, Value = "<LINE>Hi</LINE>" },
                new Xl2ParamTextbox { XL2Name = "ZIP", Selected = true, Value = "<b>1</b>" },
                new Xl2ParamTextbox { XL2Name = "TIP", Value = "1.00" }
            };

            // TEXT allows XML, so its value is expected as nested child elements, while ZIP's
            // markup is escaped as text; CRLF is turned into LF so the comparison does not depend
            // on the newline the writer emits.
            Assert.Equal("<REQUEST>\n  <TEXT>\n    <LINE>Hi</LINE>\n  </TEXT>\n  <ZIP>&lt;b&gt;1&lt;/b&gt;</ZIP>\n</REQUEST>",
                new Xl2ParamConverter().ConvertToXml(parameters).Replace("\r\n", "\n"));
        }

        [Fact]
        public void CommandLineQuotesWrapsTextAndAddsLockAndBareSwitches() {
            // Only AMOUNT is locked, so only its LockedParameterString should appear as an extra
            // switch, while TIP's lock string stays out.
            var locked = new Xl2ParamTextboxLockable { XL2Name = "AMOUNT", Selected = true, Value = "1.00", Locked = true, LockedParameterString = "LOCKAMOUNT" };
            var parameters = new ObservableCollection<Xl2Param> {
                locked,
                new Xl2ParamTextboxLockable { XL2Name = "TIP", Selected = true, Value = "2", LockedParameterString = "LOCKTIP" },
                new Xl2ParamStandalone { XL2Name = "NOSIGNATURE", Selected = true },
                new Xl2ParamTextbox { XL2Name = "TEXT", Selected = true, Value = "Thank you" },
                new Xl2ParamTextbox { XL2Name = "ZIP", Value = "12345" }
            };

            // Valued parameters become quoted "/NAME:value" switches, the standalone one a bare
            // /NAME, TEXT's value is wrapped in its own element tags, and every switch, the last
            // included, is followed by a space.
            Assert.Equal("\"/AMOUNT:1.00\" /LOCKAMOUNT \"/TIP:2\" /NOSIGNATURE \"/TEXT:<TEXT>Thank you</TEXT>\" ",
                new Xl2ParamConverter().ConvertToXlCommandLine(parameters));
        }
    }
}
