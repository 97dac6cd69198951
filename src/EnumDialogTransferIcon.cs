/// <summary>
/// Defines a single value, disable, for dialog transfer icons.
/// </summary>
public enum EnumDialogTransferIcon
{
    disable
}
