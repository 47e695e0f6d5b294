/*
 * Holds the state of a material reassignment form: enable flags for its controls, a new material
 * name, a duplicate choice, a selection mode, and an untyped material list with an index into it.
 * Every property stores and returns its field without checks. The index is not tied to the list's
 * length, and the list's element type is not fixed. Bool properties marshal as one byte.
 */
namespace Renderer
{
	public class ReaffectMaterialData
	{
		/// <summary>
		/// Explicit values 0 to 6. The reaffect container converts this enum to a native
		/// selection-mode enum by number, so each value must match its native counterpart.
		/// Reordering or renumbering would select a different native mode.
		/// </summary>
		public enum WESelectionMode {
			eTriangle=0x0,
			ePlane=0x1,
			eAllParallelPlane=0x2,
			eObject=0x3,
			ePolygonsWithSameMaterial=0x4,
			eBorderingPolygons=0x5,
			// No mode: what the main program shows before the engine sends its data.
			eNone=0x6
		};
			/// <summary>
			/// Six independent enable flags, each false by default; setting one changes none of the
			/// others.
			/// </summary>
			private bool materialNameState;

			private bool okState;

			private bool cancelState;

			private bool cancelSelectionState;

			private bool materialPopupState;

			private bool duplicateOrNotState;

			/// <summary>
			/// Stored exactly as given, and null until set.
			/// </summary>
			private string newMaterialName;

			/// <summary>
			/// Kept apart from duplicateOrNotState; setting one leaves the other unchanged.
			/// </summary>
			private bool duplicateMaterial;

			/// <summary>
			/// A new instance starts at eTriangle, the enum's 0, not eNone, because its enum field
			/// is zeroed.
			/// </summary>
			private Renderer.ReaffectMaterialData.WESelectionMode selectionMode;

			/// <summary>
			/// An ArrayList holds object references, so items need casting when read. The field is
			/// null until assigned.
			/// </summary>
			private System.Collections.ArrayList materialList;

			/// <summary>
			/// Not checked against mMaterialList's count. It starts at 0 even when the list is null
			/// or empty.
			/// </summary>
			private int materialListIndex;
        public bool mMaterialNameState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return materialNameState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                materialNameState = value;
            }
        }

        public bool mOKState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return okState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                okState = value;
            }
        }

        public bool mCancelState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return cancelState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                cancelState = value;
            }
        }
        public bool mCancelSelectionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return cancelSelectionState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                cancelSelectionState = value;
            }
        }

        public bool mMaterialPopupState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return materialPopupState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                materialPopupState = value;
            }
        }

        public bool mDuplicateOrNotState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return duplicateOrNotState;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                duplicateOrNotState = value;
            }
        }

        public string mNewMaterialName { get => newMaterialName; set => newMaterialName = value; }

        public bool mDuplicateMaterial {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return duplicateMaterial;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                duplicateMaterial = value;
            }
        }

        public Renderer.ReaffectMaterialData.WESelectionMode mSelectionMode { get => selectionMode; set => selectionMode = value; }

        public System.Collections.ArrayList mMaterialList { get => materialList; set => materialList = value; }

        public int mMaterialListIndex { get => materialListIndex; set => materialListIndex = value; }
    }
}
