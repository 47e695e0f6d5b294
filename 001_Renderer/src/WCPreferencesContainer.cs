//  WCPreferencesContainer.cs
//  Alhena
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Same container shape as the shader ones, but for PreferencesData: it pairs the managed data
    /// with an untyped void* DataBase and an XCPreferences4* inspector pointer. ToManaged and
    /// ValidateChange take void* arguments and are left abstract. WCPreferencesContainer only
    /// overrides the Data getter, so its InitInspector is the base one.
    /// </summary>
    public abstract class PreferencesContainerBase
    {
        private PreferencesData data_0;
        private unsafe void* DataBase_1;
        private unsafe XCPreferences4* Inspector_2;

        public abstract unsafe void ToManaged(void* Source);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract unsafe bool ValidateChange(void* Action);

        protected PreferencesData data {
            get { return this.data_0; }
            set { this.data_0 = value; }
        }

        public virtual PreferencesData Data {
            get {
                return data_0;
            }
            set {
                data_0 = value;
            }
        }

        public unsafe void* DataBase {
            get { return DataBase_1; }
            set { DataBase_1 = value; }
        }

        public unsafe XCPreferences4* Inspector {
            get { return Inspector_2; }
            set { Inspector_2 = value; }
        }

        public virtual unsafe void InitInspector(XCPreferences4* Inspector, PreferencesData Data)
        {
            this.Inspector_2 = Inspector;
            this.Data = Data;

        }
    }

    public partial class WCPreferencesContainer : PreferencesContainerBase
    {
        /// <summary>
        /// Reads through the protected data property; setting Data still uses the base setter,
        /// which writes the same field.
        /// </summary>
        public override PreferencesData Data {
            get { return base.data; }

        }
    }
}
