using Renderer;

namespace AlhenaUINet.Controls
{
    /// <summary>
    /// The engine's preferences as the unit filters read them: (Preferences)Engine.GetPreferences()
    /// gives the container's current data.
    /// </summary>
    public class Preferences
    {
        private readonly WCPreferencesContainer _Container;

        public PreferencesData Data
        {
            get { return _Container.Data; }
        }

        private Preferences(WCPreferencesContainer Container)
        {
            _Container = Container;
        }

        public static explicit operator Preferences(WCPreferencesContainer Container)
        {
            return Container == null ? null : new Preferences(Container);
        }
    }
}
