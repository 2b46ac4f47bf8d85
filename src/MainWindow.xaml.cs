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
    }
}
