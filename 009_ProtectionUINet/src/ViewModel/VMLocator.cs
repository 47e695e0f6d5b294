/*
 * Exposes the view models to XAML as static properties. Each getter calls the view model's
 * GetInstance on every read and keeps no reference of its own, so a view gets whatever instance
 * GetInstance returns at that moment.
 */
namespace ProtectionUINet.ViewModel
{
    /// <summary>
    /// The view models' single instances, for the views' XAML ({x:Static vm:VMLocator.…}).
    /// </summary>
    public static class VMLocator
    {
        public static VMWindowMain WindowMain { get { return VMWindowMain.GetInstance(); } }
        public static VMProtection Protection { get { return VMProtection.GetInstance(); } }
        public static VMWindowActivation WindowActivation { get { return VMWindowActivation.GetInstance(); } }
        public static VMWindowAlert WindowAlert { get { return VMWindowAlert.GetInstance(); } }
        public static VMWindowAbout WindowAbout { get { return VMWindowAbout.GetInstance(); } }
        public static VMWindowPreferences WindowPreferences { get { return VMWindowPreferences.GetInstance(); } }
    }
}
