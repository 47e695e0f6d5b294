namespace WindowsStyle.Controls.SnapContent
{
    /// <summary>
    /// Where a snapped content sits: around the view's centre, on the model side (right), on the
    /// camera side (left), or on the camera's centre.
    /// </summary>
    public enum SnapContentPlace
    {
        VIEW_CLOSERTOCENTER,
        VIEW_FARTOCENTER,
        VIEW_INSIDECENTER,
        MODEL_TOPRIGHT,
        MODEL_CENTERRIGHT,
        MODEL_BOTTOMRIGHT,
        CAMERA_TOPLEFT,
        CAMERA_CENTERLEFT,
        CAMERA_BOTTOMLEFT,
        CENTERCAMERA
    }
}
