namespace Keysight.XFramework.Common.Transactions
{
    /// <summary>
    /// An edit or read operation on the model, created by the implementers of IViewData.
    /// </summary>
    public class Transaction
    {
    }
}
