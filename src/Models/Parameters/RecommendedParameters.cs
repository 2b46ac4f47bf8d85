/*
 * Turns each preset into one call that marks entries of a shared parameter list as selected. Every
 * public method names a TRANSACTIONTYPE value and the XL2 names that request needs. The card,
 * alias and check presets go through SelectWithCredentials, which appends the three XWeb names.
 * The pin pad presets (device setup, the two prompts, display text and close) call Select
 * directly. Because Select edits the list entries themselves, each entry whose Selected or Value
 * actually changes raises its PropertyChanged, and the request is rebuilt.
 */
using System.Collections.Generic;
using System.Linq;

namespace TransactionBuilder.Models.Parameters {
    /// <summary>
    /// The presets behind the builder's buttons. Each selects TRANSACTIONTYPE with its value and
    /// the parameters that request needs, and sets no other value. The buttons reset the
    /// parameters first.
    /// </summary>
    public class RecommendedParameters {
        /// <summary>
        /// Only the reference passed in is stored, so the presets act on the same entries the
        /// builder shows and converts.
        /// </summary>
        private readonly ICollection<Xl2Param> _parameters;

        public RecommendedParameters(ICollection<Xl2Param> parameters) {
            _parameters = parameters;
        }

        public void GeneralSale() {
            SelectWithCredentials("SALE", "AMOUNT");
        }

        public void CreditSale() {
            SelectWithCredentials("CREDITSALE", "AMOUNT");
        }

        public void DebitSale() {
            SelectWithCredentials("DEBITSALE", "AMOUNT");
        }

        public void CreditReturn() {
            SelectWithCredentials("CREDITRETURN", "AMOUNT");
        }

        public void DebitReturn() {
            SelectWithCredentials("DEBITRETURN", "AMOUNT");
        }

        /// <summary>
        /// No extra name is passed, so xl2Names is empty and only TRANSACTIONTYPE and the three
        /// XWeb names end up selected.
        /// </summary>
        public void AliasCreate() {
            SelectWithCredentials("ALIASCREATE");
        }

        public void CreditPreAuth() {
            SelectWithCredentials("CREDITAUTH", "AMOUNT");
        }

        public void AliasUpdate() {
            SelectWithCredentials("ALIASUPDATE", "ALIAS");
        }

        public void AliasLookup() {
            SelectWithCredentials("ALIASLOOKUP", "ALIAS");
        }

        public void AliasDelete() {
            SelectWithCredentials("ALIASDELETE", "ALIAS");
        }

        /// <summary>
        /// Same TRANSACTIONTYPE as CreditSale; the only difference is that ALIAS is selected as
        /// well.
        /// </summary>
        public void CreditSaleWithAlias() {
            SelectWithCredentials("CREDITSALE", "AMOUNT", "ALIAS");
        }

        public void CreditReturnWithAlias() {
            SelectWithCredentials("CREDITRETURN", "AMOUNT", "ALIAS");
        }

        public void CreditVoid() {
            SelectWithCredentials("CREDITVOID", "TRANSACTIONID");
        }

        public void DebitVoid() {
            SelectWithCredentials("DEBITVOID", "TRANSACTIONID");
        }

        public void CreditAdjustment() {
            SelectWithCredentials("CREDITUPDATE", "TRANSACTIONID", "AMOUNT");
        }

        public void CreditPreAuthCompletion() {
            SelectWithCredentials("CREDITONLINECAPTURE", "TRANSACTIONID", "AMOUNT");
        }

        public void CreditForce() {
            SelectWithCredentials("CREDITOFFLINECAPTURE", "AMOUNT", "APPROVALCODE");
        }

        /// <summary>
        /// None of the pin pad presets selects the credentials, and apart from PpdDisplayText none
        /// selects anything but TRANSACTIONTYPE.
        /// </summary>
        public void DeviceSetup() {
            Select("PPDEDITSETUP");
        }

        public void PpdPromptSignature() {
            Select("PPDPROMPTSIGNATURE");
        }

        public void PpdPromptCreditDebit() {
            Select("PPDPROMPTDEBITORCREDIT");
        }

        public void PpdDisplayText() {
            Select("PPDDISPLAYTEXT", "TEXT");
        }

        public void PpdCloseDevice() {
            Select("PPDCLOSE");
        }

        public void CheckSale() {
            SelectWithCredentials("CHECKSALE", "AMOUNT");
        }

        public void CheckCredit() {
            SelectWithCredentials("CHECKCREDIT", "AMOUNT");
        }

        public void CheckAliasCreate() {
            SelectWithCredentials("CHECKALIASCREATE");
        }

        public void CheckAliasDelete() {
            SelectWithCredentials("CHECKALIASDELETE", "ALIAS");
        }

        public void CheckAliasLookup() {
            SelectWithCredentials("CHECKALIASLOOKUP", "ALIAS");
        }

        /// <summary>
        /// Card and check requests also need the XWeb credentials. Their values are left for the
        /// user to type.
        /// </summary>
        private void SelectWithCredentials(string transactionType, params string[] xl2Names) {
            // Example: CreditSale passes AMOUNT, so Select receives AMOUNT, XWEBID, XWEBTERMINALID
            // and XWEBAUTHKEY. The order does not matter, because Select only tests membership.
            Select(transactionType, xl2Names.Concat(new[] { "XWEBID", "XWEBTERMINALID", "XWEBAUTHKEY" }).ToArray());
        }

        /// <summary>
        /// Select only ever sets Selected to true and never clears it, so anything selected before
        /// stays selected. A listed name that no entry carries is simply not matched, and a name
        /// carried by several entries selects all of them.
        /// </summary>
        private void Select(string transactionType, params string[] xl2Names) {
            foreach (var p in _parameters) {
                // TRANSACTIONTYPE is tested first, so it is given the preset's value even if it
                // also appears in xl2Names.
                if (p.XL2Name == "TRANSACTIONTYPE") {
                    p.Value = transactionType;
                    p.Selected = true;
                } else if (xl2Names.Contains(p.XL2Name)) {
                    p.Selected = true;
                }
            }
        }
    }
}
