// Replacement for Prime31's IAPProduct (IAP Combo): one store product as the store describes it.
namespace Prime31
{
    public class IAPProduct
    {
        public string productId;
        public string title;
        public string price;
        public string description;
        public string currencySymbol;
        public string currencyCode;
    }
}
