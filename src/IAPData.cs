/*
 * One row of in-app purchase data, used as the row type of IAPDataView. Each string defaults to
 * empty, so lookups that call Equals on these fields don't hit null on rows without a value.
 */
using System;
using SolvoVik.Utilities.GoogleData;

[System.Serializable]
public class IAPData {
    public EnumIAPCategory  category;
    public string id = string.Empty;
    public string image = string.Empty;
    public string title = string.Empty;
    public string description = string.Empty;
    public string discount = string.Empty;
    public string iap_id = string.Empty;
    public string url = string.Empty;
    /// <summary>
    /// Nine separate product fields, product_0 to product_8.
    /// </summary>
    public string product_0 = string.Empty;
    public string product_1 = string.Empty;
    public string product_2 = string.Empty;
    public string product_3 = string.Empty;
    public string product_4 = string.Empty;
    public string product_5 = string.Empty;
    public string product_6 = string.Empty;
    public string product_7 = string.Empty;
    public string product_8 = string.Empty;
    public string directBuy_Content = string.Empty;
    public string frameColor = string.Empty;
}
