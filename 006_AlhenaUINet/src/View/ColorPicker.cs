using System.Windows.Media;

namespace Renderer.ColorReplacement
{
    /// <summary>
    /// The colour pipette's messages (Messager&lt;ColorPicker.EActionType&gt;): Start (argument:
    /// whether the pipette is on), Move and End (the mouse's arguments), and Cancel, which the
    /// preview publishes with the picked point (PipetteData).
    /// </summary>
    public static class ColorPicker
    {
        public enum EActionType
        {
            Start,
            Move,
            End,
            Cancel
        }

        /// <summary>
        /// A point picked on an image, in the image's pixels.
        /// </summary>
        public class PipetteData
        {
            public int X { get; set; }
            public int Y { get; set; }
            public ImageSource Image { get; set; }
        }
    }
}
