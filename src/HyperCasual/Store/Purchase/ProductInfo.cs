/*
 * An empty class with no members.
 */
namespace HyperCasual.Store.Purchase
{
    public class ProductInfo
    {
    }
}
