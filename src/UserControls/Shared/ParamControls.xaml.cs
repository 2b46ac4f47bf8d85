using System.Windows.Controls;

namespace TransactionBuilder.UserControls.Shared {
    /// <summary>
    /// Interaction logic for ParamControls.xaml: a row per parameter of the list in DataContext.
    /// </summary>
    public partial class ParamControls : UserControl {
        public ParamControls() {
            InitializeComponent();
        }
    }
}
