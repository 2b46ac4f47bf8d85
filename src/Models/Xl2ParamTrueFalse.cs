using System.Collections.Generic;

namespace TransactionBuilder.Models {
    /// <summary>
    /// A drop-down whose only options are TRUE and FALSE.
    /// </summary>
    public class Xl2ParamTrueFalse : Xl2ParamDropDown {
        public Xl2ParamTrueFalse() {
            Options = new List<string> {
                "TRUE",
                "FALSE"
            };
        }
    }
}
