using System.Collections.Generic;

namespace TransactionBuilder.Models {
    /// <summary>
    /// A parameter whose value is chosen from Options.
    /// </summary>
    public class Xl2ParamDropDown : Xl2Param {
        private List<string> _options = new List<string>();

        public List<string> Options {
            get {
                return _options;
            }
            set {
                _options = value;
            }
        }
    }
}
