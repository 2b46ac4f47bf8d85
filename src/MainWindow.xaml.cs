/*
 * Wires the window to its view model. The constructor makes a new ViewModelMainWindow the
 * DataContext after InitializeComponent. Each of the three button handlers casts DataContext back
 * and forwards the click to Execute, RcmStatus or RcmCancel.
 */
using System.Windows;
using TransactionBuilder.ViewModels;

namespace TransactionBuilder {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window {
        public MainWindow() {
            InitializeComponent();
            DataContext = new ViewModelMainWindow();
        }

        private void _buttonExecute_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Execute();
        }

        private void _buttonRcmStatus_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).RcmStatus();
        }

        private void _buttonRcmCancel_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).RcmCancel();
        }
    }
}
