using System;

namespace AlhenaUINet.Wrapper {
    /// <summary>
    /// The store's session cookie, kept with the other store settings (StoreURL, JSMethod…) in the
    /// preferences.
    /// </summary>
    public partial class PreferencesManager {
        #region Cookie
        /// <summary>
        /// Empty when none is stored; the store then names this machine by its group identifier.
        /// </summary>
        internal string GetCookie() {
            try {
                if (_Preferences != null) {
                    bool findValue = false;
                    object value = _Preferences.GetValue("Cookie", out findValue);
                    if (findValue)
                        return value.ToString();
                }
            } catch {
            }
            return string.Empty;
        }
        #endregion
    }
}
