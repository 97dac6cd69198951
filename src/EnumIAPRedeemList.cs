/// <summary>
/// The redeem UI and its steps: enter, confirm or cancel, then success or fail.
/// </summary>
public enum EnumIAPRedeemList
{
    UI_Redeem,
    Enter,
    Confirm,
    Cancel,
    Success,
    Fail
}
