namespace TransactionBuilder.Models {
    /// <summary>
    /// A bare switch: selecting it is all it says, and it carries no value.
    /// </summary>
    public class Xl2ParamStandalone : Xl2Param {
    }
}
