/*
 * Stores the editable granulated glass settings. Each property is a direct get and set over one
 * private field, with no validation. The settings group into a transparency colour and a
 * reflection colour, each a byte triple with a flag. Reflection and refraction shininess each have
 * a Min, Max, slider position and value. Two "easy" popups are ArrayLists with indexes. There is
 * no constructor, so numbers start at 0, flags at false and lists at null.
 */
namespace Renderer {
    using Renderer;
    using System.Collections;
    public class GranulatedGlassShaderData : ShaderData {

        /// <summary>
        /// The backing fields follow the order of the properties, and no other member reads them.
        /// </summary>
        private byte bgct;
        private byte bgcu;
        private byte bgcv;
        private bool bgcw;
        private byte bgcx;
        private byte bgcy;
        private byte bgcz;
        private double bgda;
        private bool bgdb;
        private double bgdc;
        private double bgdd;
        private double bgde;
        private double bgdf;
        private bool bgdg;
        private double bgdh;
        private double bgdi;
        private double bgdj;
        private double bgdk;
        private bool bgdl;
        private ArrayList bgdm;
        private int bgdn;
        private int bgdo;
        private ArrayList bgdp;
        private int bgdq;
        private bool bgdr;
        
        /// <summary>
        /// Channels are bytes, so each is limited to 0 to 255. An int must be cast before
        /// assignment, and in an unchecked context it wraps, so (byte)260 stores 4.
        /// </summary>
        public byte mTransparencyColorRed {
            get {
                return this.bgct;
            }
            set {
                this.bgct = value;
            }
        }
        
        public byte mTransparencyColorGreen {
            get {
                return this.bgcu;
            }
            set {
                this.bgcu = value;
            }
        }
        
        public byte mTransparencyColorBlue {
            get {
                return this.bgcv;
            }
            set {
                this.bgcv = value;
            }
        }
        
        public bool mTransparencyColorState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgcw;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgcw = value;
            }
        }
        
        public byte mReflectionColorRed {
            get {
                return this.bgcx;
            }
            set {
                this.bgcx = value;
            }
        }
        
        public byte mReflectionColorGreen {
            get {
                return this.bgcy;
            }
            set {
                this.bgcy = value;
            }
        }
        
        public byte mReflectionColorBlue {
            get {
                return this.bgcz;
            }
            set {
                this.bgcz = value;
            }
        }
        
        /// <summary>
        /// The limit is kept as given, with no clamping and no link to the colour channels.
        /// </summary>
        public double mReflectionLimit {
            get {
                return this.bgda;
            }
            set {
                this.bgda = value;
            }
        }
        
        /// <summary>
        /// Like every bool property in this class, the flag is marshalled to native code as a
        /// single byte in both directions.
        /// </summary>
        public bool mReflectionColorState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgdb;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgdb = value;
            }
        }
        
        /// <summary>
        /// The four reflection shininess doubles are independent. Nothing keeps the value or the
        /// slider position between Min and Max, or derives one from the other.
        /// </summary>
        public double mReflectionShininessMin {
            get {
                return this.bgdc;
            }
            set {
                this.bgdc = value;
            }
        }
        
        public double mReflectionShininessMax {
            get {
                return this.bgdd;
            }
            set {
                this.bgdd = value;
            }
        }
        
        public double mReflectionShininessSliderValue {
            get {
                return this.bgde;
            }
            set {
                this.bgde = value;
            }
        }
        
        public double mReflectionShininessValue {
            get {
                return this.bgdf;
            }
            set {
                this.bgdf = value;
            }
        }
        
        public bool mReflectionShininessSliderState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgdg;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgdg = value;
            }
        }
        
        /// <summary>
        /// Refraction shininess repeats the reflection pattern with its own fields, and changing
        /// one group never touches the other.
        /// </summary>
        public double mRefractionShininessMin {
            get {
                return this.bgdh;
            }
            set {
                this.bgdh = value;
            }
        }
        
        public double mRefractionShininessMax {
            get {
                return this.bgdi;
            }
            set {
                this.bgdi = value;
            }
        }
        
        public double mRefractionShininessSliderValue {
            get {
                return this.bgdj;
            }
            set {
                this.bgdj = value;
            }
        }
        
        public double mRefractionShininessValue {
            get {
                return this.bgdk;
            }
            set {
                this.bgdk = value;
            }
        }
        
        public bool mRefractionShininessSliderState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgdl;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgdl = value;
            }
        }
        
        /// <summary>
        /// The setter stores the caller's ArrayList reference, not a copy. The index below is not
        /// bounds-checked against it.
        /// </summary>
        public ArrayList mEasyReflectionColorPopup {
            get {
                return this.bgdm;
            }
            set {
                this.bgdm = value;
            }
        }
        
        public int mEasyReflectionColorPopupIndex {
            get {
                return this.bgdn;
            }
            set {
                this.bgdn = value;
            }
        }
        
        /// <summary>
        /// mEasyReflectionColor is held apart from the popup index and is not recomputed when the
        /// index changes.
        /// </summary>
        public int mEasyReflectionColor {
            get {
                return this.bgdo;
            }
            set {
                this.bgdo = value;
            }
        }
        
        /// <summary>
        /// The refraction shininess popup works the same way, but it is backed by a different list
        /// and index.
        /// </summary>
        public ArrayList mEasyRefractionShininessPopup {
            get {
                return this.bgdp;
            }
            set {
                this.bgdp = value;
            }
        }
        
        public int mEasyRefractionShininessPopupIndex {
            get {
                return this.bgdq;
            }
            set {
                this.bgdq = value;
            }
        }
        
        /// <summary>
        /// This flag is a separate field and is not derived from the popup or its index.
        /// </summary>
        public bool mEasyRefractionShininessState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgdr;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgdr = value;
            }
        }
    }
}
