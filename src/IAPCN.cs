/*
 * Looks up product rows in the IAP data view reached through GoogleDataLinker to translate ids
 * both ways: ExchangeOpusIdToCISsku searches by iap_id and returns the row's id, and
 * ExchangeCISskuToOpusId does the reverse. A null or empty input, or an id with no matching row,
 * yields null.
 */
using SolvoVik.Utilities;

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
        // 商品表的每一列: iap_id是OPUS商品ID, id是CIS sku
        if (string.IsNullOrEmpty(opusId))
        {
            return null;
        }
        IAPData data = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPData(opusId);
        return null == data ? null : data.id;
    }

    /// <summary>
    /// CIS sku轉OPUS商品ID
    /// </summary>
    public string ExchangeCISskuToOpusId(string sku)
    {
        if (string.IsNullOrEmpty(sku))
        {
            return null;
        }
        IAPData data = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPDataById(sku);
        // A row found with an empty iap_id also yields null, so callers get either a usable id or
        // null.
        return null == data || string.IsNullOrEmpty(data.iap_id) ? null : data.iap_id;
    }
}
