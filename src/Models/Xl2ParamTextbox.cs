namespace TransactionBuilder.Models {
    /// <summary>
    /// A parameter whose value is typed as free text.
    /// </summary>
    public class Xl2ParamTextbox : Xl2Param {
    }
}
