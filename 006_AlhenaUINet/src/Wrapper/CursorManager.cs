/*
 * Turns cursor requests from the rendering engine into a WPF cursor override that applies to the
 * whole application. Init subscribes to the engine's UISetCursor event. Each event naming a type
 * other than the current one reaches SetNewCursor, which picks a PNG resource and a hotspot for
 * that type, builds a cursor from them and assigns it to Mouse.OverrideCursor. _CurrentCursor
 * holds the last type handled, so repeated events for the same type are dropped.
 */
using System;
using System.Windows.Input;
using WindowsStyle.Tools;

namespace AlhenaUINet.Wrapper {

    public class CursorManager {
        /// <summary>
        /// Last type passed to SetNewCursor. It starts at the enum's zero value, so an engine event
        /// for the zero-valued type is ignored until some other type has been set.
        /// </summary>
        private Renderer.WEPreviewCursors _CurrentCursor;

        /// <summary>
        /// Each call adds one more anonymous handler to the engine's UISetCursor event.
        /// </summary>
        public void Init() {
            Renderer.Engine.Instance.UISetCursor += new Renderer.Engine.SetCursorHandler(delegate(Renderer.WEPreviewCursors ECursorType) {
                // Only engine events are filtered against _CurrentCursor; direct calls to
                // SetNewCursor always reload the cursor.
                if (_CurrentCursor != ECursorType) {
                    SetNewCursor(ECursorType);
                }
            });
        }

        /// <summary>
        /// Maps the type to a resource name and a hotspot in image pixels, then replaces the
        /// application-wide cursor override. For example, kPanCursor loads "img/curs_pan.png" with
        /// its hotspot at (22, 21).
        /// </summary>
        public void SetNewCursor(Renderer.WEPreviewCursors ECursorType) {
            string CursorName = null;
            int HotSpotX = 0, HotSpotY = 0;

            switch (ECursorType) {
                // kNoCursor leaves CursorName null, so the override is set to null below and WPF
                // falls back to each element's own cursor.
                case Renderer.WEPreviewCursors.kNoCursor: break;
                case Renderer.WEPreviewCursors.kZoomOutCursor: HotSpotX = 11; HotSpotY = 10; CursorName = "curs_zoom_out"; break;
                case Renderer.WEPreviewCursors.kZoomInCursor: HotSpotX = 11; HotSpotY = 10; CursorName = "curs_zoom_in"; break;
                case Renderer.WEPreviewCursors.kCentersOnMouseCursor: HotSpotX = 14; HotSpotY = 14; CursorName = "curs_locked_view"; break;
                case Renderer.WEPreviewCursors.kPositionCursor: HotSpotX = 21; HotSpotY = 23; CursorName = "curs_trackball_position"; break;
                case Renderer.WEPreviewCursors.kTargetCursor: HotSpotX = 21; HotSpotY = 23; CursorName = "curs_trackball_target"; break;
                case Renderer.WEPreviewCursors.kXYZCursor: HotSpotX = 21; HotSpotY = 23; CursorName = "curs_trackball_xyz"; break;
                case Renderer.WEPreviewCursors.kPanCursor: HotSpotX = 22; HotSpotY = 21; CursorName = "curs_pan"; break;
                case Renderer.WEPreviewCursors.kWalkCursor: HotSpotX = 21; HotSpotY = 21; CursorName = "curs_walk"; break;
                case Renderer.WEPreviewCursors.kLightSelect: HotSpotX = 7; HotSpotY = 1; CursorName = "curs_light_select_move"; break;
                case Renderer.WEPreviewCursors.kObjectSelectMove: HotSpotX = 8; HotSpotY = 1; CursorName = "curs_object_select_move"; break;
                // The three duplicate types share one image and the (1, 1) hotspot; the two
                // triangle types likewise share curs_triangle_pick with its hotspot at (8, 0).
                case Renderer.WEPreviewCursors.kLightDuplicate: HotSpotX = 1; HotSpotY = 1; CursorName = "curs_duplicate"; break;
                case Renderer.WEPreviewCursors.kShaderSelect: HotSpotX = 8; HotSpotY = 1; CursorName = "curs_shader_select"; break;
                case Renderer.WEPreviewCursors.kShaderMove: HotSpotX = 8; HotSpotY = 1; CursorName = "curs_shader_move"; break;
                case Renderer.WEPreviewCursors.kShaderDuplicate: HotSpotX = 1; HotSpotY = 1; CursorName = "curs_duplicate"; break;
                case Renderer.WEPreviewCursors.kObjectDuplicate: HotSpotX = 1; HotSpotY = 1; CursorName = "curs_duplicate"; break;
                case Renderer.WEPreviewCursors.kObjectSelect: HotSpotX = 1; HotSpotY = 0; CursorName = "curs_crayon_black"; break;
                case Renderer.WEPreviewCursors.kObjectCreate: HotSpotX = 1; HotSpotY = 0; CursorName = "curs_crayon_white"; break;
                case Renderer.WEPreviewCursors.kTriangleSelect: HotSpotX = 8; HotSpotY = 0; CursorName = "curs_triangle_pick"; break;
                case Renderer.WEPreviewCursors.kTrianglePick: HotSpotX = 8; HotSpotY = 0; CursorName = "curs_triangle_pick"; break;
                case Renderer.WEPreviewCursors.kGotoSurface: HotSpotX = 23; HotSpotY = 16; CursorName = "curs_goto_surface"; break;
                case Renderer.WEPreviewCursors.kObjectMove: HotSpotX = 2; HotSpotY = 1; CursorName = "curs_obj_move_optimized"; break;
                case Renderer.WEPreviewCursors.kTextureMove: HotSpotX = 7; HotSpotY = 1; CursorName = "curs_texture_move"; break;
                case Renderer.WEPreviewCursors.kGotoLight: HotSpotX = 27; HotSpotY = 26; CursorName = "curs_goto_light"; break;
                case Renderer.WEPreviewCursors.kRenderWindowCrop: HotSpotX = 7; HotSpotY = 1; CursorName = "curs_render_crop"; break;
                // The hand uses the system cursor, so the type is recorded and no image is loaded.
                case Renderer.WEPreviewCursors.kHand: _CurrentCursor = ECursorType; System.Windows.Input.Mouse.OverrideCursor = Cursors.Hand; return;
                // A type without a case gets curs_point_1 with hotspot (1, 1), not an empty
                // cursor.
                default: HotSpotX = 1; HotSpotY = 1; CursorName = "curs_point_1"; break;
            }

            // Recorded before the image is loaded, so if loading throws, the type still counts as
            // current and a repeated engine event for it does not retry.
            _CurrentCursor = ECursorType;

            try {
                System.Windows.Input.Cursor NewCursor = null;
                if (!string.IsNullOrEmpty(CursorName)) {
                    CursorName = string.Format("img/{0}.png", CursorName);
                    // The bitmap is read from the resource stream given by ImageTools and handed
                    // to CursorTools together with the hotspot chosen above.
                    System.Drawing.Bitmap BitCursor = new System.Drawing.Bitmap(ImageTools.GetResourceStream(CursorName));
                    NewCursor = CursorTools.CreateCursor(BitCursor, HotSpotX, HotSpotY);
                }
                Mouse.OverrideCursor = NewCursor;
            } catch (Exception ex) {
                // On failure the previous override stays in place and only the exception message
                // is written to the console.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
