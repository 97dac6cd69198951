/// <summary>
/// The version redeem UI: enter, confirm or cancel, then success or fail.
/// </summary>
public enum EnumRedeemSelectList
{
    UI_VersionRedeem,
    Enter,
    Confirm,
    Cancel,
    Success,
    Fail
}
