/*
 * Lists three integration choices, numbered 0, 1 and 2 in declaration order.
 */
namespace TransactionBuilder.Models
{
    public enum IntegrationTypes
    {
        DirectToRcm,
        DirectToXl2,
        DirectToOePc
    }
}
