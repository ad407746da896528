namespace WelmeRel.Droid
{
    /// <summary>
    /// The earlier name of SettingsManager_Prilevio.
    /// </summary>
    public class SettingsManager : SettingsManager_Prilevio
    {
    }
}
