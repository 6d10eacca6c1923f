/*
 * An empty class whose nested Error type is also empty.
 */
namespace HyperCasual.Store.Purchase
{
    public class PurchaseManager
    {
        public class Error
        {
        }
    }
}
