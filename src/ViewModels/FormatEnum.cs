/*
 * Two format choices: XML is 0 and JSON is 1.
 */
namespace TransactionBuilder.ViewModels
{
    public enum FormatEnum
    {
        XML,
        JSON
    }
}
