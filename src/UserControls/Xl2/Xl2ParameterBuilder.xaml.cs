/*
 * Code-behind for a WPF user control whose buttons each load one preset into the Xl2 parameter
 * builder held by the main window's view model. Every click handler makes the same two calls: it
 * reads the control's DataContext as a ViewModelMainWindow, calls ResetAllParameters(true) on that
 * view model's Xl2ParameterBuilderVM, and then calls the RecommendedParameters method whose name
 * matches the button. The handlers share that view model, which they reach through DataContext on
 * every call rather than through a field. The order inside each handler is fixed: the reset runs
 * first and the preset runs second.
 */
using System.Windows;
using System.Windows.Controls;
using TransactionBuilder.ViewModels;

namespace TransactionBuilder.UserControls.Xl2 {
    /// <summary>
    /// Interaction logic for Xl2ParameterBuilder.xaml
    /// </summary>

    public partial class Xl2ParameterBuilder : UserControl {
        /// <summary>
        /// The constructor adds no logic of its own. The view model reaches the control later
        /// through DataContext, which WPF inherits from the parent element unless it is set on the
        /// control directly.
        /// </summary>
        public Xl2ParameterBuilder() {
            // InitializeComponent is the loader that WPF generates for the matching XAML. It must
            // run before any element declared there exists on the control.
            InitializeComponent();
        }

        /// <summary>
        /// This handler shows the pattern the others follow. DataContext is cast with as, so a
        /// DataContext that is not a ViewModelMainWindow yields null, and the member access that
        /// follows throws a NullReferenceException. The control therefore has to sit where a
        /// ViewModelMainWindow with a non-null Xl2ParameterBuilderVM is its DataContext. The cast
        /// is repeated on each line instead of being stored in a local.
        /// </summary>
        private void _buttonGeneralSale_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.GeneralSale();
        }

        /// <summary>
        /// The preset is called after the reset, so its changes are the last ones made in the
        /// handler. Nothing ResetAllParameters does can undo them within this click.
        /// </summary>
        private void _buttonCreditSale_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditSale();
        }

        private void _buttonDebitSale_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.DebitSale();
        }

        private void _buttonCreditReturn_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditReturn();
        }

        private void _buttonDebitReturn_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.DebitReturn();
        }

        /// <summary>
        /// Every handler passes the literal true to ResetAllParameters, so no button in this
        /// control ever calls it with false.
        /// </summary>
        private void _buttonAliasCreate_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.AliasCreate();
        }

        private void _buttonCreditPreAuth_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditPreAuth();
        }

        private void _buttonAliasUpdate_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.AliasUpdate();
        }

        private void _buttonAliasLookup_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.AliasLookup();
        }

        private void _buttonAliasDelete_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.AliasDelete();
        }

        private void _buttonCreditSaleWithAlias_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditSaleWithAlias();
        }

        private void _buttonCreditReturnWithAlias_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditReturnWithAlias();
        }

        /// <summary>
        /// Credit void and debit void have separate handlers and separate preset methods. The debit
        /// one is the last handler in the class, and it is wired the same way as this one.
        /// </summary>
        private void _buttonCreditVoid_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditVoid();
        }

        private void _buttonCreditAdjustment_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditAdjustment();
        }

        private void _buttonCreditPreAuthCompletion_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditPreAuthCompletion();
        }

        private void _buttonCreditForce_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CreditForce();
        }

        private void _buttonDeviceSetup_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.DeviceSetup();
        }

        /// <summary>
        /// The Ppd buttons go through the same reset-then-preset pair as the transaction buttons.
        /// The reset is not skipped for them.
        /// </summary>
        private void _buttonPpdPromptSignature_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.PpdPromptSignature();
        }

        private void _buttonPpdPromptCreditDebit_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.PpdPromptCreditDebit();
        }

        private void _buttonPpdDisplayText_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.PpdDisplayText();
        }

        private void _buttonPpdCloseDevice_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.PpdCloseDevice();
        }

        /// <summary>
        /// None of the handlers reads sender or e. Any element that raises one of these events gets
        /// the same result, and which button was clicked doesn't matter beyond which handler it is
        /// hooked to.
        /// </summary>
        private void _buttonCheckSale_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CheckSale();
        }

        private void _buttonCheckCredit_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CheckCredit();
        }

        private void _buttonCheckAliasCreate_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CheckAliasCreate();
        }

        private void _buttonCheckAliasDelete_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CheckAliasDelete();
        }

        private void _buttonCheckAliasLookup_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.CheckAliasLookup();
        }

        /// <summary>
        /// Adding a preset button means writing a handler of this same two-line shape, adding a
        /// matching RecommendedParameters method, and hooking the button's Click event to the
        /// handler.
        /// </summary>
        private void _buttonDebitVoid_OnClick(object sender, RoutedEventArgs e) {
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.ResetAllParameters(true);
            (DataContext as ViewModelMainWindow).Xl2ParameterBuilderVM.RecommendedParameters.DebitVoid();
        }
    }
}
