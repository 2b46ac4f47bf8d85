/*
 * Connects the parameter builder, the converter and the model that sends requests. Any builder
 * change and any route change run UpdateParameters, which hands the converted text to the model.
 * The model's ParametersChanged then becomes a PropertyChanged for CurrentParameters. Execute
 * sends that text on a BackgroundWorker unless the last conversion failed. RcmStatus and RcmCancel
 * call the RCM integration directly with SessionId.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TransactionBuilder.Models;

namespace TransactionBuilder.ViewModels {
    /// <summary>
    /// The main window's view model. It rebuilds the request whenever a parameter or the route
    /// changes: the XL2 assembly takes the XML request, the RCM and OePc routes the switch form.
    /// </summary>
    public class ViewModelMainWindow : INotifyPropertyChanged {
        private readonly TransactionBuilderModel _model = new TransactionBuilderModel();
        private readonly Xl2ParamConverter _converter = new Xl2ParamConverter();
        private readonly Xl2ParameterBuilderViewModel _xl2ParameterBuilderVM = new Xl2ParameterBuilderViewModel();
        private IntegrationTypes _integrationType;
        private string _status;
        private string _output;
        private string _sessionId;
        /// <summary>
        /// Null after a successful conversion; otherwise it holds the exception message, which also
        /// stands in CurrentParameters.
        /// </summary>
        private string _parametersError;

        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelMainWindow() {
            // The route is set after these subscriptions, and its setter calls UpdateParameters,
            // so the request text exists once the constructor returns.
            _model.ParametersChanged += (sender, e) => OnPropertyChanged(nameof(CurrentParameters));
            _xl2ParameterBuilderVM.ParametersChanged += (sender, e) => UpdateParameters();
            // The model has no endpoint until one is set.
            IntegrationType = IntegrationTypes.DirectToRcm;
        }

        public Xl2ParameterBuilderViewModel Xl2ParameterBuilderVM {
            get {
                return _xl2ParameterBuilderVM;
            }
        }

        public IntegrationTypes IntegrationType {
            get {
                return _integrationType;
            }
            set {
                // The model is switched before the rebuild so the text suits the new route. There
                // is no equality check, so setting the same route again reruns both steps.
                _model.SetIntegration(value);
                _integrationType = value;
                OnPropertyChanged();
                UpdateParameters();
            }
        }

        public string RcmAddress {
            get {
                return _model.RcmAddress;
            }
            set {
                _model.RcmAddress = value;
                OnPropertyChanged();
            }
        }

        public FormatEnum Format {
            get {
                return _model.RcmUseXML ? FormatEnum.XML : FormatEnum.JSON;
            }
            set {
                // Any value other than XML stores false and reads back as JSON.
                _model.RcmUseXML = value == FormatEnum.XML;
                OnPropertyChanged();
            }
        }

        public string Xl2AssemblyLocation {
            get {
                return _model.Xl2AssemblyLocation;
            }
            set {
                _model.Xl2AssemblyLocation = value;
                OnPropertyChanged();
            }
        }

        public string OePcAssemblyLocation {
            get {
                return _model.OePcAssemblyLocation;
            }
            set {
                _model.OePcAssemblyLocation = value;
                OnPropertyChanged();
            }
        }

        public string CurrentParameters {
            get {
                return _model.CurrentParameters;
            }
        }

        public string Status {
            get {
                return _status;
            }
            set {
                _status = value;
                OnPropertyChanged();
            }
        }

        public string Output {
            get {
                return _output;
            }
            set {
                _output = value;
                OnPropertyChanged();
            }
        }

        public string SessionId {
            get {
                return _sessionId;
            }
            set {
                _sessionId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sends the request through the chosen route in the background. The routes report their
        /// progress, which goes to Status; the answer goes to Output.
        /// </summary>
        public void Execute() {
            // A request that could not be built is not sent.
            if (_parametersError != null) {
                // Returns before any worker is created, so Output is set synchronously on the
                // caller's thread.
                Output = _parametersError;
                return;
            }
            // DirectToRcm puts the request into its URL as it is, so it is encoded here.
            string input = IntegrationType == IntegrationTypes.DirectToRcm ? Uri.EscapeDataString(CurrentParameters) : CurrentParameters;
            // ReportProgress throws unless WorkerReportsProgress is true. RunWorkerAsync captures
            // the current SynchronizationContext, so on the UI thread ProgressChanged and
            // RunWorkerCompleted run there.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            // input is fixed before the worker starts, so edits made while it runs do not change
            // what is sent.
            worker.DoWork += (sender, e) => e.Result = _model.Process(input, worker);
            worker.ProgressChanged += (sender, e) => Status = e.UserState as string;
            worker.RunWorkerCompleted += (sender, e) => Output = e.Result as string;
            worker.RunWorkerAsync();
        }

        public void RcmStatus() {
            // Unlike Execute, this runs on the caller's thread and blocks until the integration
            // answers. It uses whatever SessionId currently holds.
            Output = _model.RcmIntegration.Status(SessionId);
        }

        public void RcmCancel() {
            Output = _model.RcmIntegration.Cancel(SessionId);
        }

        private void UpdateParameters() {
            // Cleared first so that a successful conversion lets Execute send again.
            _parametersError = null;
            try {
                // Example: with the CreditSale preset, DirectToXl2 yields a REQUEST element with
                // TRANSACTIONTYPE CREDITSALE. The other routes yield quoted switches such as
                // "/TRANSACTIONTYPE:CREDITSALE".
                if (IntegrationType == IntegrationTypes.DirectToXl2) {
                    _model.UpdateParameters(_converter.ConvertToXml(_xl2ParameterBuilderVM.Parameters));
                } else {
                    _model.UpdateParameters(_converter.ConvertToXlCommandLine(_xl2ParameterBuilderVM.Parameters));
                }
            } catch (InvalidOperationException e) {
                // The request box shows why the request could not be built.
                _parametersError = e.Message;
                _model.UpdateParameters(e.Message);
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
