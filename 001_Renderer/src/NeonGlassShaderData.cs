/*
 * Holds the editable neon glass settings as plain fields behind direct get and set properties,
 * with no checks or side effects. The settings group into a colour triple and a transparency
 * colour triple, both bytes. Lighting power, reflection and shininess each have double Min, Max,
 * slider and value fields. Refraction has a popup list, an index and a value. There are several
 * on/off flags and two "easy" popups. With no constructor, everything starts at its default: 0,
 * false or null.
 */
namespace Renderer {
    using Renderer;
    using System.Collections;
    public class NeonGlassShaderData : ShaderData {

        /// <summary>
        /// The backing fields are laid out in property order, and each one is read and written only
        /// by its own property.
        /// </summary>
        private byte bgdw;
        private byte bgdx;
        private byte bgdy;
        private bool bgdz;
        private double bgea;
        private double bgeb;
        private double bgec;
        private double bged;
        private bool bgee;
        private bool bgef;
        private byte bgeg;
        private byte bgeh;
        private byte bgei;
        private ArrayList bgej;
        private int bgek;
        private double bgel;
        private bool bgem;
        private double bgen;
        private double bgeo;
        private double bgep;
        private double bgeq;
        private double bger;
        private bool bges;
        private double bget;
        private double bgeu;
        private double bgev;
        private double bgew;
        private bool bgex;
        private int bgey;
        private ArrayList bgez;
        private int bgfa;
        private ArrayList bgfb;
        
        /// <summary>
        /// Each channel is a byte, so it holds 0 to 255. Casting a larger int wraps in an unchecked
        /// context, so (byte)511 stores 255.
        /// </summary>
        public byte mColorRed {
            get {
                return this.bgdw;
            }
            set {
                this.bgdw = value;
            }
        }
        
        public byte mColorGreen {
            get {
                return this.bgdx;
            }
            set {
                this.bgdx = value;
            }
        }
        
        public byte mColorBlue {
            get {
                return this.bgdy;
            }
            set {
                this.bgdy = value;
            }
        }
        
        /// <summary>
        /// All bool properties here marshal as one byte (U1) when read or written from native code.
        /// </summary>
        public bool mColorState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgdz;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgdz = value;
            }
        }
        
        /// <summary>
        /// Lighting power Min, Max, Value and SliderValue are independent. No setter clamps the
        /// value to the range or maps the slider position to the value.
        /// </summary>
        public double mLightingPowerMin {
            get {
                return this.bgea;
            }
            set {
                this.bgea = value;
            }
        }
        
        public double mLightingPowerMax {
            get {
                return this.bgeb;
            }
            set {
                this.bgeb = value;
            }
        }
        
        public double mLightingPowerValue {
            get {
                return this.bgec;
            }
            set {
                this.bgec = value;
            }
        }
        
        public double mLightingPowerSliderValue {
            get {
                return this.bged;
            }
            set {
                this.bged = value;
            }
        }
        
        public bool mLightingPowerState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgee;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgee = value;
            }
        }
        
        /// <summary>
        /// The transparency flag is its own field, and setting it does not touch the transparency
        /// channels.
        /// </summary>
        public bool mTransparencyState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgef;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgef = value;
            }
        }
        
        /// <summary>
        /// This is a second byte triple, independent of mColorRed, mColorGreen and mColorBlue.
        /// </summary>
        public byte mTransparencyColorRed {
            get {
                return this.bgeg;
            }
            set {
                this.bgeg = value;
            }
        }
        
        public byte mTransparencyColorGreen {
            get {
                return this.bgeh;
            }
            set {
                this.bgeh = value;
            }
        }
        
        public byte mTransparencyColorBlue {
            get {
                return this.bgei;
            }
            set {
                this.bgei = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the given ArrayList reference rather than a copy, and the value is null
        /// until assigned.
        /// </summary>
        public ArrayList mRefractionPopup {
            get {
                return this.bgej;
            }
            set {
                this.bgej = value;
            }
        }
        
        /// <summary>
        /// The index is not checked against mRefractionPopup, so out-of-range values such as -1 are
        /// stored unchanged. mRefractionValue is not derived from it.
        /// </summary>
        public int mRefractionIndex {
            get {
                return this.bgek;
            }
            set {
                this.bgek = value;
            }
        }
        
        public double mRefractionValue {
            get {
                return this.bgel;
            }
            set {
                this.bgel = value;
            }
        }
        
        public bool mRefractionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgem;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgem = value;
            }
        }
        
        /// <summary>
        /// The reflection group has a limit besides its range, slider and value, and none of the
        /// five are checked against each other.
        /// </summary>
        public double mReflectionSliderMin {
            get {
                return this.bgen;
            }
            set {
                this.bgen = value;
            }
        }
        
        public double mReflectionSliderMax {
            get {
                return this.bgeo;
            }
            set {
                this.bgeo = value;
            }
        }
        
        public double mReflectionSliderValue {
            get {
                return this.bgep;
            }
            set {
                this.bgep = value;
            }
        }
        
        public double mReflectionValue {
            get {
                return this.bgeq;
            }
            set {
                this.bgeq = value;
            }
        }
        
        public double mReflectionLimit {
            get {
                return this.bger;
            }
            set {
                this.bger = value;
            }
        }
        
        public bool mReflectionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bges;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bges = value;
            }
        }
        
        /// <summary>
        /// The shininess fields follow the same unchecked pattern as lighting power and reflection.
        /// </summary>
        public double mShininessMin {
            get {
                return this.bget;
            }
            set {
                this.bget = value;
            }
        }
        
        public double mShininessMax {
            get {
                return this.bgeu;
            }
            set {
                this.bgeu = value;
            }
        }
        
        public double mShininessSliderValue {
            get {
                return this.bgev;
            }
            set {
                this.bgev = value;
            }
        }
        
        public double mShininessValue {
            get {
                return this.bgew;
            }
            set {
                this.bgew = value;
            }
        }
        
        public bool mShininessState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgex;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgex = value;
            }
        }
        
        /// <summary>
        /// Each easy index is declared before its list here. Neither index is bounds-checked
        /// against its list.
        /// </summary>
        public int mEasyReflectionPopupIndex {
            get {
                return this.bgey;
            }
            set {
                this.bgey = value;
            }
        }
        
        public ArrayList mEasyReflectionPopup {
            get {
                return this.bgez;
            }
            set {
                this.bgez = value;
            }
        }
        
        public int mEasyShininessPopupIndex {
            get {
                return this.bgfa;
            }
            set {
                this.bgfa = value;
            }
        }
        
        /// <summary>
        /// The setter stores the reference it is given, so the list can be shared with the caller.
        /// </summary>
        public ArrayList mEasyShininessPopup {
            get {
                return this.bgfb;
            }
            set {
                this.bgfb = value;
            }
        }
    }
}
