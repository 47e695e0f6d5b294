/*
 * Adds open, OK and cancel flags to the reaffect bridge, and forwards each action to a native
 * function. Each call passes the stored Inspector pointer, reinterpreted as a dialog pointer.
 * Until InitInspector runs, that pointer is null and is handed on as is. The OK and cancel flags
 * here are separate fields from those in ReaffectMaterialData.
 */
using System;

namespace Renderer
{
    public partial class WCReaffectMaterialContainer : ReaffectMaterialDialogBridge
    {
        private bool isOpen;
        private bool cancelState;
        private bool okState;

        public bool mIsOpen
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return isOpen;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                isOpen = value;
            }
        }

        public bool CancelState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return cancelState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                cancelState = value;
            }
        }

        public bool OkState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return okState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                okState = value;
            }
        }

        /// <summary>
        /// Only the getter is replaced; assignments still go through the base setter into the same
        /// field.
        /// </summary>
        public override ReaffectMaterialData Data { get => data; }

        /// <summary>
        /// Refuses every selection mode, since it returns false whatever the argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool ValidateChange(ReaffectMaterialData.WESelectionMode SelectionMode)
        {
            return false;
        }

        public unsafe void SetSelectionMode(ReaffectMaterialData.WESelectionMode SelectionMode)
        {
            // A numeric cast, so the native enum receives the same number; for example, eObject
            // arrives as 3.
            Module1.bckm((XCReaffectMaterialDialog*)this.Inspector, (XCReaffectMaterialDialog.ESelectionMode)SelectionMode);
        }

        public unsafe void SetDuplicateMaterial([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool InDuplicateMaterial)
        {
            Module1.bckl((XCReaffectMaterialDialog*)this.Inspector, InDuplicateMaterial);
        }

        public unsafe void SetSelectedMaterial(int MaterialListIndex)
        {
            // Converted to unsigned. In the default unchecked context, -1 arrives as 4294967295.
            Module1.bckj((XCReaffectMaterialDialog*)this.Inspector, (System.UInt32) MaterialListIndex);
        }

        public unsafe void CancelSelection()
        {
            Module1.bcki((XCReaffectMaterialDialog*)this.Inspector);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool TryCreateMaterial()
        {
            // Returns the native call's result directly, so true or false is whatever that
            // function reports.
            return Module1.bckh((XCReaffectMaterialDialog*)this.Inspector);
        }

        public unsafe void CancelMaterial()
        {
            Module1.bckg((XCReaffectMaterialDialog*)this.Inspector);
        }
    }
}
