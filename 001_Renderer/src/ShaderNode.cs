/*
 * Describes one entry of the shader list on top of BaseNode: its shader name and tooltip, whether
 * it is open and removable, what kind of item it is, and material switches and sliders. ShaderMgr
 * hands these nodes to its add and refresh subscribers after converting native list data. Every
 * property is a plain get/set over its own field, with no validation, clamping or change
 * notification, so nothing is told when a value changes.
 */
using System;
using System.Runtime.InteropServices;
using Renderer;

namespace Renderer
{
    /// <summary>
    /// No constructor is declared, so a new node starts with null strings, false flags, zero
    /// numbers and Type eInstance, the enum's zero value.
    /// </summary>
    public class ShaderNode : BaseNode
    {
        private string shader;
        private string toolTip;
        private bool isOpen;
        private bool canRemove;
        /// <summary>
        /// Typed as ShaderData.WEListItemType, so the kind is instance, texture, property or
        /// definition unless an out-of-range integer is cast in.
        /// </summary>
        private ShaderData.WEListItemType type;
        /// <summary>
        /// Each material switch has a paired State bool; the two are stored separately, and setting
        /// one leaves the other as it was.
        /// </summary>
        private bool receiveShadows;
        private bool receiveShadowsState;
        private bool castShadows;
        private bool castShadowsState;
        private bool visible;
        private bool visibleState;
        private bool isPortal;
        private bool isPortalState;
        /// <summary>
        /// Smoothness and bevel each keep a value with its own min and max, with no check that the
        /// value lies between them: with min 0 and max 1, assigning 2 stores 2.
        /// </summary>
        private double materialSmoothness;
        private double materialSmoothnessMax;
        private double materialSmoothnessMin;
        private double materialBevelMin;
        private double materialBevelMax;
        private double materialBevel;

        public string Shader
        {
            get
            {
                return this.shader;
            }
            set
            {
                this.shader = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return this.toolTip;
            }
            set
            {
                this.toolTip = value;
            }
        }

        /// <summary>
        /// Both accessors carry MarshalAs(U1), so a native caller reads the same one-byte value
        /// that was written.
        /// </summary>
        public bool IsOpen
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.isOpen;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.isOpen = value;
            }
        }

        public bool CanRemove
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.canRemove;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.canRemove = value;
            }
        }

        /// <summary>
        /// Stored unchecked; any WEListItemType value, or a cast integer, is kept as given.
        /// </summary>
        public ShaderData.WEListItemType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public bool mReceiveShadows
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.receiveShadows;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.receiveShadows = value;
            }
        }

        public bool mReceiveShadowsState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.receiveShadowsState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.receiveShadowsState = value;
            }
        }

        public bool mCastShadows
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.castShadows;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.castShadows = value;
            }
        }

        public bool mCastShadowsState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.castShadowsState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.castShadowsState = value;
            }
        }

        public bool mVisible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.visible;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.visible = value;
            }
        }

        public bool mVisibleState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.visibleState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.visibleState = value;
            }
        }

        public bool mIsPortal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.isPortal;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.isPortal = value;
            }
        }

        public bool mIsPortalState
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.isPortalState;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.isPortalState = value;
            }
        }


        public double mMaterialSmoothness
        {
            get
            {
                return this.materialSmoothness;
            }
            set
            {
                this.materialSmoothness = value;
            }
        }

        public double mMaterialSmoothnessMax
        {
            get
            {
                return this.materialSmoothnessMax;
            }
            set
            {
                this.materialSmoothnessMax = value;
            }
        }

        public double mMaterialSmoothnessMin
        {
            get
            {
                return this.materialSmoothnessMin;
            }
            set
            {
                this.materialSmoothnessMin = value;
            }
        }

        public double mMaterialBevelMin
        {
            get
            {
                return this.materialBevelMin;
            }
            set
            {
                this.materialBevelMin = value;
            }
        }

        public double mMaterialBevelMax
        {
            get
            {
                return this.materialBevelMax;
            }
            set
            {
                this.materialBevelMax = value;
            }
        }

        /// <summary>
        /// The setter stores the double as given, negative values included, and does not compare it
        /// to mMaterialBevelMin or mMaterialBevelMax.
        /// </summary>
        public double mMaterialBevel
        {
            get
            {
                return this.materialBevel;
            }
            set
            {
                this.materialBevel = value;
            }
        }
    }
}
