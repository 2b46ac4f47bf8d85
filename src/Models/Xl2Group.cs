/*
 * Bit flags for parameter groups, combined with |; for example Transaction | Check = 20.
 */
using System;

namespace TransactionBuilder.Models {
    [Flags]
    public enum Xl2Group {
        Ppd = 1,
        Configuration = 2,
        Transaction = 4,
        Reciept = 8,
        Check = 16,
        Other = 32,
    }
}
