/*
 * Holds the editable glazing settings as plain state. Each public property reads and writes
 * exactly one private field, with no checks, conversions or side effects. The values fall into
 * groups. Reflection and transparency colours are byte triples. Shininess, XY proportion and
 * flatness are double ranges with a current value. On/off flags are bools. Refraction and the two
 * "easy" choices are ArrayLists with int indexes. There is no constructor, so until a setter runs,
 * numbers and bytes are 0, flags are false and the lists are null.
 */
namespace Renderer {
    using Renderer;
    using System.Collections;
    public class GlazingShaderData : ShaderData {

        /// <summary>
        /// These backing fields are in the same order as the properties below, and each one is
        /// touched only by its own property.
        /// </summary>
        private byte bgbg;
        private byte bgbh;
        private byte bgbi;
        private double bgbj;
        private bool bgbk;
        private double bgbl;
        private double bgbm;
        private double bgbn;
        private double bgbo;
        private bool bgbp;
        private byte bgbq;
        private byte bgbr;
        private byte bgbs;
        private bool bgbt;
        private ArrayList bgbu;
        private int bgbv;
        private double bgbw;
        private bool bgbx;
        private double bgby;
        private bool bgbz;
        private bool bgca;
        private bool bgcb;
        private double bgcc;
        private double bgcd;
        private double bgce;
        private bool bgcf;
        private double bgcg;
        private double bgch;
        private double bgci;
        private bool bgcj;
        private ArrayList bgck;
        private int bgcl;
        private int bgcm;
        private ArrayList bgcn;
        private int bgco;
        
        /// <summary>
        /// Colour channels are bytes, so each lies in 0 to 255. A wider value has to be cast, and
        /// an unchecked cast wraps: (byte)300 stores 44. The green and blue channels and the
        /// transparency triple behave the same way.
        /// </summary>
        public byte mReflectionColorRed {
            get {
                return this.bgbg;
            }
            set {
                this.bgbg = value;
            }
        }
        
        public byte mReflectionColorGreen {
            get {
                return this.bgbh;
            }
            set {
                this.bgbh = value;
            }
        }
        
        public byte mReflectionColorBlue {
            get {
                return this.bgbi;
            }
            set {
                this.bgbi = value;
            }
        }
        
        /// <summary>
        /// The limit is stored exactly as given. Nothing here clamps it or ties it to the colour
        /// channels.
        /// </summary>
        public double mReflectionLimit {
            get {
                return this.bgbj;
            }
            set {
                this.bgbj = value;
            }
        }
        
        /// <summary>
        /// The U1 attributes make this flag cross to native code as one byte, both when it is read
        /// and when it is written. Every bool property in this class carries the same pair of
        /// attributes.
        /// </summary>
        public bool mReflectionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgbk;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgbk = value;
            }
        }
        
        /// <summary>
        /// Min, Max, Value and SliderValue are four independent doubles. No setter checks that Min
        /// is at most Value and Value is at most Max, and none converts between Value and
        /// SliderValue. For example, Min 0, Max 1 and Value 5 are all stored without complaint, so
        /// whoever writes these must keep them consistent.
        /// </summary>
        public double mShininessMin {
            get {
                return this.bgbl;
            }
            set {
                this.bgbl = value;
            }
        }
        
        public double mShininessMax {
            get {
                return this.bgbm;
            }
            set {
                this.bgbm = value;
            }
        }
        
        public double mShininessValue {
            get {
                return this.bgbn;
            }
            set {
                this.bgbn = value;
            }
        }
        
        public double mShininessSliderValue {
            get {
                return this.bgbo;
            }
            set {
                this.bgbo = value;
            }
        }
        
        /// <summary>
        /// Setting this flag changes no other shininess field.
        /// </summary>
        public bool mShininessState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgbp;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgbp = value;
            }
        }
        
        /// <summary>
        /// This is a second, independent colour triple. Writing it leaves the reflection channels
        /// untouched.
        /// </summary>
        public byte mTransparencyColorRed {
            get {
                return this.bgbq;
            }
            set {
                this.bgbq = value;
            }
        }
        
        public byte mTransparencyColorGreen {
            get {
                return this.bgbr;
            }
            set {
                this.bgbr = value;
            }
        }
        
        public byte mTransparencyColorBlue {
            get {
                return this.bgbs;
            }
            set {
                this.bgbs = value;
            }
        }
        
        public bool mTransparencyState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgbt;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgbt = value;
            }
        }
        
        /// <summary>
        /// The setter keeps the list reference itself, not a copy. Later changes made to that
        /// ArrayList through another reference also show up here. The value stays null until it is
        /// assigned.
        /// </summary>
        public ArrayList mRefractionPopup {
            get {
                return this.bgbu;
            }
            set {
                this.bgbu = value;
            }
        }
        
        /// <summary>
        /// The index is never compared with mRefractionPopup's Count, so a value such as -1 or one
        /// past the end is stored unchanged. mRefractionValue is a separate double and is not
        /// derived from this index.
        /// </summary>
        public int mRefractionIndex {
            get {
                return this.bgbv;
            }
            set {
                this.bgbv = value;
            }
        }
        
        public double mRefractionValue {
            get {
                return this.bgbw;
            }
            set {
                this.bgbw = value;
            }
        }
        
        public bool mRefractionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgbx;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgbx = value;
            }
        }
        
        /// <summary>
        /// The size and its flag below are separate fields. Changing one leaves the other as it
        /// was.
        /// </summary>
        public double mDistorsionSize {
            get {
                return this.bgby;
            }
            set {
                this.bgby = value;
            }
        }
        
        public bool mDistortionSizeState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgbz;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgbz = value;
            }
        }
        
        /// <summary>
        /// These two flags are distinct fields, and setting either one does not update the other.
        /// </summary>
        public bool mWindowPaneAutoDetection {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgca;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgca = value;
            }
        }

        public bool mWindowsPaneAutoDetectionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgcb;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgcb = value;
            }
        }
        
        /// <summary>
        /// This range has Min, Max and Value but no slider position, and like the shininess group
        /// it is not range-checked.
        /// </summary>
        public double mXYProportionMin {
            get {
                return this.bgcc;
            }
            set {
                this.bgcc = value;
            }
        }
        
        public double mXYProportionMax {
            get {
                return this.bgcd;
            }
            set {
                this.bgcd = value;
            }
        }
        
        public double mXYProportionValue {
            get {
                return this.bgce;
            }
            set {
                this.bgce = value;
            }
        }
        
        public bool mXYProportionState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgcf;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgcf = value;
            }
        }
        
        /// <summary>
        /// Flatness follows the same pattern as the XY proportion range: three unchecked doubles
        /// plus a flag.
        /// </summary>
        public double mFlatnessMin {
            get {
                return this.bgcg;
            }
            set {
                this.bgcg = value;
            }
        }
        
        public double mFlatnessMax {
            get {
                return this.bgch;
            }
            set {
                this.bgch = value;
            }
        }
        
        public double mFlatnessValue {
            get {
                return this.bgci;
            }
            set {
                this.bgci = value;
            }
        }
        
        public bool mFlatnessState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgcj;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgcj = value;
            }
        }
        
        /// <summary>
        /// The popup list, its selected index and mEasyReflectionColor are three separate values.
        /// Changing the index does not recompute mEasyReflectionColor, and the index is not checked
        /// against the list.
        /// </summary>
        public ArrayList mEasyReflectionColorPopup {
            get {
                return this.bgck;
            }
            set {
                this.bgck = value;
            }
        }
        
        public int mEasyReflectionColorPopupIndex {
            get {
                return this.bgcl;
            }
            set {
                this.bgcl = value;
            }
        }
        
        public int mEasyReflectionColor {
            get {
                return this.bgcm;
            }
            set {
                this.bgcm = value;
            }
        }
        
        /// <summary>
        /// This list has the same reference and null rules as the other popups, and its index below
        /// is likewise unchecked.
        /// </summary>
        public ArrayList mEasyShininessPopup {
            get {
                return this.bgcn;
            }
            set {
                this.bgcn = value;
            }
        }
        
        public int mEasyShininessPopupIndex {
            get {
                return this.bgco;
            }
            set {
                this.bgco = value;
            }
        }
    }
}
