//  MatteShadowShaderData.cs
//  Alhena
//
namespace Renderer
{
    using System.Runtime.InteropServices;

   /// <summary>
   /// Managed record for the matte shadow shader: shadow transparency as Min, Max and current Value
   /// doubles plus a State flag, each a plain field behind a pass-through property. No clamping is
   /// done, and the flag is marshaled as a single byte; other members come from ShaderData.
   /// </summary>
   public class MatteShadowShaderData : ShaderData
    {
        private double mShadowTransparencyMin_0;
        private double mShadowTransparencyMax_1;
        private double mShadowTransparencyValue_2;
        private bool mShadowTransparencyState_3;

        public double mShadowTransparencyMin {
            get { return this.mShadowTransparencyMin_0; }
            set{ this.mShadowTransparencyMin_0=value;}
        }

        public double mShadowTransparencyMax {
            get { return this.mShadowTransparencyMax_1; }
            set{ this.mShadowTransparencyMax_1=value;}
        }

        public double mShadowTransparencyValue {
            get { return this.mShadowTransparencyValue_2; }
            set { this.mShadowTransparencyValue_2 = value; }
        }

        public bool mShadowTransparencyState {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.mShadowTransparencyState_3; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { this.mShadowTransparencyState_3 = value; }
        }
    }
}
