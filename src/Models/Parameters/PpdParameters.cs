using System.Collections.Generic;

namespace TransactionBuilder.Models.Parameters {
    /// <summary>
    /// The pin pad device's parameters. Like TransactionParameters, it appends on every call.
    /// </summary>
    internal static class PpdParameters {
        public static void AddParameters(ICollection<Xl2Param> CurrentList) {
            // The text may be given as XML markup, which the XML request nests as elements.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Text",
                XL2Name = "TEXT",
                Group = Xl2Group.Ppd,
                AllowsXML = true
            });
        }
    }
}
