/*
 * Holds one instance each of three direct integrations, forwards their location and XML settings,
 * and sends Process calls to whichever one SetIntegration last chose. The three instances are
 * created in the constructor and kept for the model's lifetime, so their settings can be changed
 * before or after a selection. SetIntegration must run before Process, which otherwise returns a
 * message naming the current type instead of calling anything. It also keeps a parameters string
 * and raises ParametersChanged whenever UpdateParameters replaces it.
 */
using System;
using System.ComponentModel;
using TransactionBuilder.Integrations;

namespace TransactionBuilder.Models
{
    internal class TransactionBuilderModel {
        /// <summary>
        /// Stays null until SetIntegration succeeds, which is the case Process checks first.
        /// </summary>
        private IDirectIntegration _integration;
        /// <summary>
        /// Holds the enum's default value until SetIntegration runs, and that value is what the
        /// "Endpoint Not Set" message shows.
        /// </summary>
        private IntegrationTypes currentIntegrationType;
        private readonly DirectToXl2 _xl2;
        private readonly DirectToRcm _rcm;
        private readonly DirectToOePcExe _oepcExe;
        private string _currentParameters;

        public TransactionBuilderModel() {
            _xl2 = new DirectToXl2();
            _rcm = new DirectToRcm();
            _oepcExe = new DirectToOePcExe();
        }

        public DirectToXl2 Xl2Integration {
            get { return _xl2; }
        }
        public DirectToRcm RcmIntegration {
            get { return _rcm; }
        }
        public DirectToOePcExe OepcIntegration
        {
            get { return _oepcExe; }
        }


        /// <summary>
        /// Forwards to the RCM integration's Location, so the value is stored only on that object.
        /// </summary>
        public string RcmAddress {
            get { return _rcm.Location; }
            set { _rcm.Location = value; }
        }
        public bool RcmUseXML {
            get { return _rcm.UseXML; }
            set { _rcm.UseXML = value; }
        }

        public string Xl2AssemblyLocation {
            get { return _xl2.Location; }
            set { _xl2.Location = value; }
        }

        public string OePcAssemblyLocation {
            get { return _oepcExe.Location; }
            set { _oepcExe.Location = value; }
        }

        /// <summary>
        /// Reads back a null or empty value as string.Empty, so subscribers never get null.
        /// </summary>
        public string CurrentParameters {
            get {
                return string.IsNullOrEmpty(_currentParameters) ? string.Empty : _currentParameters;
            }
            private set {
                _currentParameters = value;
            }
        }

        public event EventHandler ParametersChanged;
        /// <summary>
        /// The value is stored before the event fires, so handlers that read CurrentParameters see
        /// the new text.
        /// </summary>
        public void UpdateParameters(string parameters) {
            CurrentParameters = parameters;
            OnParametersChanged(EventArgs.Empty);
        }
        protected virtual void OnParametersChanged(EventArgs e) {
            ParametersChanged?.Invoke(this, e);
        }

        /// <summary>
        /// An unknown value throws before currentIntegrationType is assigned, so the previous
        /// selection stays active.
        /// </summary>
        public void SetIntegration(IntegrationTypes integration) {
            switch (integration) {
                case IntegrationTypes.DirectToRcm:
                    _integration = _rcm;
                    break;
                case IntegrationTypes.DirectToXl2:
                    _integration = _xl2;
                    break;
                case IntegrationTypes.DirectToOePc:
                    _integration = _oepcExe;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            currentIntegrationType = integration;
        }

        /// <summary>
        /// Exceptions from the integration come back as their message text, in the same return
        /// value as a normal result.
        /// </summary>
        public string Process(string input, BackgroundWorker worker) {
            if (_integration == null) return "Endpoint Not Set : " + currentIntegrationType;

            try {
                return _integration.Process(input, worker);
            }
            catch (Exception e) {
                return e.Message;
            }
        }
    }
}
