/*
 * Holds the state that every parameter kind shares. The names, group, sort order and XML flag are
 * plain properties that raise nothing when set. Selected and Value raise PropertyChanged through
 * OnPropertyChanged, and only when the new value differs from the stored one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TransactionBuilder.Models {
    /// <summary>
    /// One parameter of a request. Selected and Value raise PropertyChanged, so the request is
    /// rebuilt when either changes.
    /// </summary>
    public abstract class Xl2Param : INotifyPropertyChanged {
        private string _displayName;
        private string _xl2Name;
        private Xl2Group _group;
        // Above every SortOrder used, so an entry that sets none sorts last.
        private int _sortOrder = int.MaxValue;
        private bool _allowsXml;
        private bool _selected;
        /// <summary>
        /// Starts as an empty string rather than null, so a reset that writes string.Empty to an
        /// untouched parameter raises no event.
        /// </summary>
        private string _value = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string DisplayName {
            get {
                return _displayName;
            }
            set {
                _displayName = value;
            }
        }

        public string XL2Name {
            get {
                return _xl2Name;
            }
            set {
                _xl2Name = value;
            }
        }

        public Xl2Group Group {
            get {
                return _group;
            }
            set {
                _group = value;
            }
        }

        public int SortOrder {
            get {
                return _sortOrder;
            }
            set {
                _sortOrder = value;
            }
        }

        public bool AllowsXML {
            get {
                return _allowsXml;
            }
            set {
                _allowsXml = value;
            }
        }

        public bool Selected {
            get {
                return _selected;
            }
            set {
                // Assigning the current value returns early, so a reset or preset that leaves a
                // parameter unchanged does not trigger a rebuild.
                if (_selected == value) return;
                _selected = value;
                OnPropertyChanged();
            }
        }

        public string Value {
            get {
                return _value;
            }
            set {
                // String equality here compares content, so writing an equal text raises nothing
                // either.
                if (_value == value) return;
                _value = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Called from the setters without an argument, CallerMemberName fills in "Selected" or
        /// "Value".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
