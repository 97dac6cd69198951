// Replacement for Prime31's GooglePurchase (Google IAB): one purchase the Android store reports as owned.
namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
    }
}
