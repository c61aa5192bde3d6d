/// <summary>
/// The user's gender, specified in the AdsConfig to set targeted audiences.
/// Vungle uses the MALE and FEMALE genders only,
/// but retains the NONE option as an allowed value from the Android SDK.
/// </summary>
public enum VungleGender
{
    /// <summary>
    /// None is -1, so Male and Female take 0 and 1.
    /// </summary>
    None = -1,
    Male,
    Female
}
