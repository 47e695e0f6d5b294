/*
 * Create-object inspector that adds open, OK and cancel flags, reads Data straight from the base
 * store, and refuses every change.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public partial class WCCreateObjectContainer : CreateObjectInspector
    {
        public bool mIsOpen { get; set; }

        public bool CancelState { get; set; }

        public bool OkState { get; set; }

        /// <summary>
        /// Only the getter is overridden, so the base setter still runs when InitInspector assigns
        /// Data.
        /// </summary>
        public override CreateObjectData Data
        {
            get
            {
                return base.BackingData;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action)
        {
            return false;
        }
    }
}
