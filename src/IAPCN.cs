/// <summary>
/// 中國版IAP: OPUS商品ID與CIS sku的對照
/// </summary>
public class IAPCN
{
    private static IAPCN _instance;
    public static IAPCN Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new IAPCN();
            }
            return _instance;
        }
    }

    /// <summary>
    /// OPUS商品ID轉CIS sku
    /// </summary>
    public string ExchangeOpusIdToCISsku(string opusId)
    {
        // TODO(issue 10): the CIS sku of the product
        return opusId;
    }

    /// <summary>
    /// CIS sku轉OPUS商品ID
    /// </summary>
    public string ExchangeCISskuToOpusId(string sku)
    {
        // TODO(issue 10): the product of the CIS sku
        return sku;
    }
}
