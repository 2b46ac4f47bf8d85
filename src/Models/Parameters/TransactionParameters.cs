/*
 * Appends a fixed list of 36 transaction parameter definitions to a collection the caller owns.
 * Each entry is a text box, a drop-down with a fixed option list, or a true/false entry, and it
 * carries a DisplayName label, an upper-case XL2Name and Xl2Group flags; seven entries also set
 * SortOrder. AddParameters neither clears nor checks CurrentList. Called twice on the same List,
 * it adds every definition again, and a null list throws at the first Add.
 */
using System.Collections.Generic;

namespace TransactionBuilder.Models.Parameters {
    internal static class TransactionParameters {
        public static void AddParameters(ICollection<Xl2Param> CurrentList) {
            // TRANSACTIONTYPE is the only entry tagged Ppd. Its Group is Transaction | Ppd | Check
            // = 4 + 1 + 16 = 21, and its 50 options mix credit, debit, EBT, check, alias, PPD and
            // other request names in one list.
            CurrentList.Add(new Xl2ParamDropDown {
                SortOrder = 5,
                DisplayName = "Transaction Type",
                XL2Name = "TRANSACTIONTYPE",
                Group = Xl2Group.Transaction | Xl2Group.Ppd | Xl2Group.Check,
                Options = new List<string> {
                    "CREDITAUTH",
                    "CREDITONLINECAPTURE",
                    "CREDITOFFLINECAPTURE",
                    "CREDITRETURN",
                    "CREDITSALE",
                    "CREDITUPDATE",
                    "CREDITVOID",
                    "ALIASCREATE",
                    "ALIASDELETE",
                    "ALIASLOOKUP",
                    "ALIASUPDATE",
                    "DEBITRETURN",
                    "DEBITSALE",
                    "DEBITVOID",
                    "EBTSALETRANSACTION",
                    "EBTRETURNTRANSACTION",
                    "EBTVOUCHERCLEARTRANSACTION",
                    "SALE",
                    "CHECKSALE",
                    "CHECKCREDIT",
                    "CHECKVERIFICATION",
                    "CHECKALIASCREATE",
                    "CHECKALIASDELETE",
                    "CHECKALIASLOOKUP",
                    "PPDCLOSE",
                    "PPDDISPLAYTEXT",
                    "PPDDISPLAYSCROLLINGTEXT",
                    "PPDEDITSETUP",
                    "PPDGETCONFIGUREDDEVICE",
                    "PPDCLEARCONFIGUREDDEVICE",
                    "PPDGETDEVICENAME",
                    "PPDGETRESULTMESSAGE",
                    "PPDGETSERIALNUMBER",
                    "PPDPROMPTCARDSWIPE",
                    "PPDPROMPTSECURECARDSWIPE",
                    "PPDPROMPTMANUALCARDDATA",
                    "PPDPROMPTDEBITORCREDIT",
                    "PPDPROMPTDEBITPIN",
                    "PPDPROMPTSIGNATURE",
                    "PPDPROMPTTIP",
                    "PPDPROMPTTIPEX",
                    "PPDPROMPTYESNO",
                    "PPDRESET",
                    "PPDPROMPTMULTIPLECHOICEQUESTION",
                    "PPDPROMPTMULTIPLECHOICESURVEY",
                    "PPDAPPLYDEVICECONFIGURATION",
                    "SUPPORTSFEATURE",
                    "GETRCMCURRENTUSERPORT",
                    "BATCHSETTLE",
                    "XWEBGETRECEIPT"
                }
            });
            // SortOrder 8 is the highest value set in this method; the values set are 0, 1, 2, 5,
            // 6, 7 and 8, with 3 and 4 not used here.
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 8,
                DisplayName = "Transaction ID",
                XL2Name = "TRANSACTIONID",
                Group = Xl2Group.Transaction
            });
            // Entries like this one do not set SortOrder, so they all keep the property's default
            // and cannot be told apart by it.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "XWeb OTK",
                XL2Name = "OTK",
                Group = Xl2Group.Transaction
            });
            // XWEBID, XWEBTERMINALID and XWEBAUTHKEY get SortOrder 0, 1 and 2 but are added in the
            // reverse order, so SortOrder and insertion order disagree for these three.
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 2,
                DisplayName = "XWeb Auth Key",
                XL2Name = "XWEBAUTHKEY",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 1,
                DisplayName = "XWeb Terminal ID",
                XL2Name = "XWEBTERMINALID",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 0,
                DisplayName = "XWeb ID",
                XL2Name = "XWEBID",
                Group = Xl2Group.Transaction
            });
            // The four industry values are the only options listed; no empty choice is added here.
            CurrentList.Add(new Xl2ParamDropDown {
                DisplayName = "XWeb Industry",
                XL2Name = "XWEBINDUSTRY",
                Group = Xl2Group.Transaction,
                Options = new List<string> {
                    "RETAIL",
                    "RESTAURANT",
                    "ECOMMERCE",
                    "MOTO"
                }
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Zip",
                XL2Name = "ZIP",
                Group = Xl2Group.Transaction
            });
            // API version is a free text box, so this definition puts no format on the value.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "API Version",
                XL2Name = "APIVERSION",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Approval Code",
                XL2Name = "APPROVALCODE",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Destination Zip",
                XL2Name = "DESTINATIONZIP",
                Group = Xl2Group.Transaction
            });
            // AMOUNT and ALIAS are the only text boxes also tagged Check: Transaction | Check = 4
            // + 16 = 20.
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 6,
                DisplayName = "Amount",
                XL2Name = "AMOUNT",
                Group = Xl2Group.Transaction | Xl2Group.Check
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Address",
                XL2Name = "ADDRESS",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Account",
                XL2Name = "ACCOUNT",
                Group = Xl2Group.Transaction
            });
            // One of three Xl2ParamTrueFalse entries, along with PURCHASECARD and PROMPTCASHBACK;
            // none of them sets SortOrder.
            CurrentList.Add(new Xl2ParamTrueFalse {
                DisplayName = "Create Alias",
                XL2Name = "CREATEALIAS",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Tip",
                XL2Name = "TIP",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Tax Amount",
                XL2Name = "TAXAMOUNT",
                Group = Xl2Group.Transaction
            });
            // Shipping date is a plain text box, so this definition enforces no date format.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Shipping Date",
                XL2Name = "SHIPPINGDATE",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Order ID",
                XL2Name = "ORDERID",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Reference Order ID",
                XL2Name = "REFERENCEORDERID",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Return ID",
                XL2Name = "RETURNID",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTrueFalse {
                DisplayName = "Purchase Card",
                XL2Name = "PURCHASECARD",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "PO Sequence Number",
                XL2Name = "POSEQUENCENO",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "PO Number",
                XL2Name = "PONUMBER",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Cashback Amount",
                XL2Name = "CASHBACKAMOUNT",
                Group = Xl2Group.Transaction
            });
            // EBTTYPE offers two values; nothing in this method ties it to the EBT request names
            // in the TRANSACTIONTYPE list.
            CurrentList.Add(new Xl2ParamDropDown {
                DisplayName = "EBT Type",
                XL2Name = "EBTTYPE",
                Group = Xl2Group.Transaction,
                Options = new List<string> {
                    "FOODSTAMP",
                    "CASHBENEFIT"
                }
            });
            // SortOrder 7 places ALIAS between AMOUNT (6) and TRANSACTIONID (8) when entries are
            // ordered by SortOrder.
            CurrentList.Add(new Xl2ParamTextbox {
                SortOrder = 7,
                DisplayName = "Alias",
                XL2Name = "ALIAS",
                Group = Xl2Group.Transaction | Xl2Group.Check
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "Voucher Serial Number",
                XL2Name = "VOUCHERSERIALNUMBER",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "IIAS Authorized Amount",
                XL2Name = "IIASAUTHORIZEDAMOUNT",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "IIAS RX Amount",
                XL2Name = "IIASRXAMOUNT",
                Group = Xl2Group.Transaction
            });
            // IIASTRANSACTION takes the single-letter values T, F, U and V, stored exactly as
            // listed.
            CurrentList.Add(new Xl2ParamDropDown {
                DisplayName = "IIAS Transaction",
                XL2Name = "IIASTRANSACTION",
                Group = Xl2Group.Transaction,
                Options = new List<string> {
                    "T",
                    "F",
                    "U",
                    "V"
                }
            });
            CurrentList.Add(new Xl2ParamTrueFalse {
                DisplayName = "Prompt CashBack",
                XL2Name = "PROMPTCASHBACK",
                Group = Xl2Group.Transaction
            });
            // CASHBACKLIMIT and the three CASHBACKOPTION entries that follow are free text boxes
            // next to the true/false PROMPTCASHBACK, so this definition does not check limits or
            // options as numbers.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "CashBack Limit",
                XL2Name = "CASHBACKLIMIT",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "CashBack Option 1",
                XL2Name = "CASHBACKOPTION1",
                Group = Xl2Group.Transaction
            });
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "CashBack Option 2",
                XL2Name = "CASHBACKOPTION2",
                Group = Xl2Group.Transaction
            });
            // This is the last entry; on a List, a new parameter added after it lands at the end
            // of CurrentList.
            CurrentList.Add(new Xl2ParamTextbox {
                DisplayName = "CashBack Option 3",
                XL2Name = "CASHBACKOPTION3",
                Group = Xl2Group.Transaction
            });
        }
    }
}
