public class ExlField_ShipWeapon
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.ShipWeapon is null they
    /// all stay 0.
    /// </summary>
    public static readonly int ShipID;
    public static readonly int WeaponQua;
    public static readonly int WeaponUnlockId;

    static ExlField_ShipWeapon()
    {
        ExlData exlData = ExlDataMgr.ShipWeapon;
        if(exlData != null)
        {
            exlData.GetFieldByName("ShipID", out ShipID);
            exlData.GetFieldByName("WeaponQua", out WeaponQua);
            exlData.GetFieldByName("WeaponUnlockId", out WeaponUnlockId);
        }
    }
}
