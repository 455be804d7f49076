// Stand-in for Unity IAP (UnityEngine.Purchasing). There is no store here and no purchase ever
// completes: nothing in the game builds a Product, only a test's own call does.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; private set; }
    }

    public class Product
    {
        public Product(string id)
        {
            definition = new ProductDefinition(id);
        }

        public ProductDefinition definition { get; private set; }
    }
}
