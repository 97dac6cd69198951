/*
 * Pairs a transaction ID with the item it paid for.
 */
using Newtonsoft.Json.Linq;


namespace PELTARO
{
    public class IAPDeal
    {
        public string TransactionID;

        public string PayItem;
    }
}
