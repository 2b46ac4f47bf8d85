/*
 * Bit flags for collection access; UpdatedContent sets bits 2 and 4, giving 6.
 */
using System;

namespace TransactionBuilder.Annotations
{
  [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = ModifyExistingContent | 4,
    }
}
