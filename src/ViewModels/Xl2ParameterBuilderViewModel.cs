/*
 * Owns the single parameter list that the tabs, the presets and the converter all read. The
 * constructor fills the list and subscribes to each entry. A change to any entry's Selected or
 * Value then raises ParametersChanged, and a change to Selected also announces DisplayParams. Each
 * list-valued property builds a new filtered copy sorted by SortOrder on every read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TransactionBuilder.Models;
using TransactionBuilder.Models.Parameters;

namespace TransactionBuilder.ViewModels {
    /// <summary>
    /// Holds every parameter once and shows it in one list per tab. A parameter whose Group has
    /// several flags stands in each of those tabs.
    /// </summary>
    public class Xl2ParameterBuilderViewModel : INotifyPropertyChanged {
        private readonly ObservableCollection<Xl2Param> _parameters = new ObservableCollection<Xl2Param>();
        private readonly RecommendedParameters _recommendedParameters;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised when any parameter's Selected or Value changes.
        /// </summary>
        public event EventHandler ParametersChanged;

        public Xl2ParameterBuilderViewModel() {
            // Both methods append on each call, and they are called only here, so each entry
            // exists once.
            TransactionParameters.AddParameters(_parameters);
            PpdParameters.AddParameters(_parameters);
            // The subscription runs after filling, so it covers exactly the entries added above;
            // an entry added to Parameters later would not be watched.
            foreach (var p in _parameters) {
                p.PropertyChanged += Parameter_PropertyChanged;
            }
            // Built on the same collection, so presets change entries that are already subscribed.
            _recommendedParameters = new RecommendedParameters(_parameters);
        }

        public ObservableCollection<Xl2Param> Parameters {
            get {
                return _parameters;
            }
        }

        public RecommendedParameters RecommendedParameters {
            get {
                return _recommendedParameters;
            }
        }

        /// <summary>
        /// The selected parameters: what the request holds.
        /// </summary>
        public List<Xl2Param> DisplayParams {
            get {
                // Filters before sorting. OrderBy is stable, so entries with equal SortOrder,
                // including every entry left at int.MaxValue, keep their list order.
                return _parameters.Where(p => p.Selected).OrderBy(p => p.SortOrder).ToList();
            }
        }

        public List<Xl2Param> TransactionParams {
            get {
                return InGroup(Xl2Group.Transaction);
            }
        }

        public List<Xl2Param> ConfigurationParams {
            get {
                return InGroup(Xl2Group.Configuration);
            }
        }

        public List<Xl2Param> ReceiptParams {
            get {
                return InGroup(Xl2Group.Reciept);
            }
        }

        public List<Xl2Param> PpdParams {
            get {
                return InGroup(Xl2Group.Ppd);
            }
        }

        public List<Xl2Param> CheckParams {
            get {
                return InGroup(Xl2Group.Check);
            }
        }

        public List<Xl2Param> OtherParams {
            get {
                return InGroup(Xl2Group.Other);
            }
        }

        public List<Xl2Param> AllParams {
            get {
                return _parameters.OrderBy(p => p.SortOrder).ToList();
            }
        }

        /// <summary>
        /// Each Selected that goes from true to false raises a change and so a rebuild. With
        /// clearValues false, typed values survive for the next preset.
        /// </summary>
        public void ResetAllParameters(bool clearValues) {
            foreach (var p in _parameters) {
                p.Selected = false;
                if (clearValues) p.Value = string.Empty;
            }
        }

        private List<Xl2Param> InGroup(Xl2Group group) {
            // HasFlag requires every bit of group, so an entry whose Group combines two flags
            // appears in both tabs' lists.
            return _parameters.Where(p => p.Group.HasFlag(group)).OrderBy(p => p.SortOrder).ToList();
        }

        private void Parameter_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Only Selected changes what DisplayParams holds, so a Value change does not announce
            // it; ParametersChanged fires for both.
            if (e.PropertyName == nameof(Xl2Param.Selected)) OnPropertyChanged(nameof(DisplayParams));
            ParametersChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
