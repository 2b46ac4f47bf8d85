namespace TransactionBuilder.Models {
    /// <summary>
    /// A text box whose value can be locked. When Locked, the command line adds the switch named
    /// by LockedParameterString after the value.
    /// </summary>
    public class Xl2ParamTextboxLockable : Xl2ParamTextbox {
        private bool _locked;
        private string _lockedParameterString;

        public bool Locked {
            get {
                return _locked;
            }
            set {
                _locked = value;
            }
        }

        public string LockedParameterString {
            get {
                return _lockedParameterString;
            }
            set {
                _lockedParameterString = value;
            }
        }
    }
}
