/*
 * Exposes a ThumbnailNode to the view as a bindable list item: its pixel size, aspect ratio, a
 * converted preview image and a short tag for its renderer type. Initialize computes the ratio and
 * preview in a delegate given to DispatcherHelper.LaunchDispatcherAction, then raises the
 * notifications for the node-backed properties, which have no setters of their own. Renames go to
 * Engine.Instance.WThumbnailMgr by ID.
 */
using System;
using System.Windows.Media.Imaging;
using Alhena;
using AlhenaUINet.ViewModel.Commands;
using Renderer;
using static Renderer.ShaderData;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.Items
{
    public class ThumbnailItem : BaseListItem
    {
        private BitmapImage _Preview;
        private Double _RatioSize;

        /// <summary>
        /// The setter raises no notification; Initialize raises "RatioSize" itself after assigning
        /// it.
        /// </summary>
        public Double RatioSize
        {
            get { return _RatioSize; }
            set
            {
                _RatioSize = value;
            }
        }

        public BitmapImage Preview
        {
            get { return _Preview; }
            set
            {
                _Preview = value;
                OnPropertyChanged("Preview");
            }
        }

        public Int32 Height
        {
            get
            {
                return Node == null ? 0 : ((ThumbnailNode)Node).Height;
            }
        }

        public Int32 Width
        {
            get
            {
                return Node == null ? 0 : ((ThumbnailNode)Node).Width;
            }
        }

        public String RendererType
        {
            get
            {
                if (Node == null)
                    return "";

                // Only the two listed renderer types get a tag; any other type shows an empty
                // string.
                switch (((ThumbnailNode)Node).RendererType)
                {
                    case RenderParamData.WERendererType.kSolrator_Physical_Index:
                        return "[P]";
                    case RenderParamData.WERendererType.kSolrator_WhiteModel_Index:
                        return "[W]";
                    default:
                        return "";
                }
            }
        }

        #region Function
        protected override void ChangeName(String Value)
        {
            Engine.Instance.WThumbnailMgr.ChangeItemName(ID, Value);
        }

        public override void Initialize(Object Args)
        {
            base.Initialize(Args);

            // The ratio, preview and notifications are all computed inside this delegate, after
            // base initialization has run.
            DispatcherHelper.LaunchDispatcherAction(delegate()
            {
                try
                {
                    // Both sizes are Int32, so the division is done in Decimal to keep the fraction.
                    // For example, 1920 / 1080 gives 1.78.
                    this.RatioSize = (Double)((Decimal)((ThumbnailNode)Node).Width / ((ThumbnailNode)Node).Height);
                    OnPropertyChanged("Height");
                    OnPropertyChanged("Width");
                    OnPropertyChanged("RatioSize");
                }
                catch (DivideByZeroException)
                { 
                }

                // Conversion du QImage VERS BitmapImage
                if (((ThumbnailNode)Node).Image != null)
                {
                    Preview = ImageTools.ConvertToBitmapImage(((ThumbnailNode)Node).Image);
                }

                // Raised unconditionally at the end, whether or not the ratio or preview steps
                // succeeded.
                OnPropertyChanged("RendererType");
            });
        }
        #endregion
    }
}
