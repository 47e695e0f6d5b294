namespace Renderer {
    using Renderer;
    /// <summary>
    /// Holds neon light settings as plain state: a colour byte triple with a flag, and a lighting
    /// power range with Min, Max, value and slider position, plus a flag. Each property reads or
    /// writes its own field with no checks. With no constructor, all fields start at 0 or false.
    /// </summary>
    public class NeonLightShaderData : ShaderData {

        private byte bgfg;
        private byte bgfh;
        private byte bgfi;
        private bool bgfj;
        private double bgfk;
        private double bgfl;
        private double bgfm;
        private double bgfn;
        private bool bgfo;
        
        /// <summary>
        /// Channels are bytes in 0 to 255. An unchecked cast from a larger int wraps, so (byte)256
        /// stores 0.
        /// </summary>
        public byte mColorRed {
            get {
                return this.bgfg;
            }
            set {
                this.bgfg = value;
            }
        }
        
        public byte mColorGreen {
            get {
                return this.bgfh;
            }
            set {
                this.bgfh = value;
            }
        }
        
        public byte mColorBlue {
            get {
                return this.bgfi;
            }
            set {
                this.bgfi = value;
            }
        }
        
        /// <summary>
        /// Both bool properties in this class are marshalled to native code as single bytes.
        /// </summary>
        public bool mColorState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgfj;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgfj = value;
            }
        }
        
        /// <summary>
        /// None of the four lighting power doubles is checked against the others, so a value
        /// outside Min to Max is stored unchanged.
        /// </summary>
        public double mLightingPowerMin {
            get {
                return this.bgfk;
            }
            set {
                this.bgfk = value;
            }
        }
        
        public double mLightingPowerMax {
            get {
                return this.bgfl;
            }
            set {
                this.bgfl = value;
            }
        }
        
        public double mLightingPowerValue {
            get {
                return this.bgfm;
            }
            set {
                this.bgfm = value;
            }
        }
        
        public double mLightingPowerSliderValue {
            get {
                return this.bgfn;
            }
            set {
                this.bgfn = value;
            }
        }
        
        public bool mLightingPowerState {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return this.bgfo;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                this.bgfo = value;
            }
        }
    }
}
