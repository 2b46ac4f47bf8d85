/*
 * Target bit flags; Default equals Itself (1), and WithMembers is 1 | 2 = 3.
 */
using System;

namespace TransactionBuilder.Annotations
{
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = Itself | Members,
    }
}
