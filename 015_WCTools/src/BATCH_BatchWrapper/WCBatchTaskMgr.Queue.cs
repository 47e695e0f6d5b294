using System;
using System.Collections.Generic;

namespace BATCH_BatchWrapper
{
    public partial class WCBatchTaskMgr
    {
        /// <summary>
        /// Queues the view that the main program names (its Document.GetAutoViewData) for rendering
        /// into Path, with the renderer the final rendering would use (CameraFinal.WERendererType's
        /// number): the preview renderers render fast, the OpenGL one a white model, the others
        /// physically.
        /// </summary>
        unsafe public void AddTask(IntPtr ViewData, string Path, string Extension, int DesiredRenderer)
        {
            WCBatchTaskData.WEBatchTaskRenderType RenderType;
            switch (DesiredRenderer)
            {
                case 1:
                case 2:
                    RenderType = WCBatchTaskData.WEBatchTaskRenderType.kFast;
                    break;
                case 16:
                    RenderType = WCBatchTaskData.WEBatchTaskRenderType.kWhiteModel;
                    break;
                default:
                    RenderType = WCBatchTaskData.WEBatchTaskRenderType.kPhysical;
                    break;
            }
            AB_BatchTaskWrapper.AWS_BATCH_AddTask(WCBTInspector, (Melravan.Alhena.XCAutoViewData*)ViewData.ToPointer(), Path, Extension, RenderType);
        }

        /// <summary>
        /// The selected tasks render into files of this name.
        /// </summary>
        unsafe public void ChangeOutputName(string Name)
        {
            AB_BatchTaskWrapper.AWS_BATCH_ChangeOutputName(WCBTInspector, Name);
        }

        unsafe public void ChangeOutputExtension(string Extension)
        {
            AB_BatchTaskWrapper.AWS_BATCH_ChangeOutputExtension(WCBTInspector, Extension);
        }

        unsafe public void ChangeOutputPath(string FolderPath)
        {
            AB_BatchTaskWrapper.AWS_BATCH_ChangeOutputPath(WCBTInspector, FolderPath);
        }

        /// <summary>
        /// The extensions (without the dot) a task of this kind of view may render to: images for
        /// a perspective, a parallel or an insertion view, movies for an animation, pages for a
        /// panorama or a VR object (WCTools.ExtensionTool's filters).
        /// </summary>
        public static List<string> GetExtensionsForViewType(WCBatchTaskData.WETypeView ViewType)
        {
            string Filter;
            switch (ViewType)
            {
                case WCBatchTaskData.WETypeView.eAnimation:
                    Filter = WCTools.ExtensionTool.GetMovieExtensionOut();
                    break;
                case WCBatchTaskData.WETypeView.eViewObject:
                case WCBatchTaskData.WETypeView.ePanoramaV2:
                    Filter = WCTools.ExtensionTool.GetPanoVRExtensionOut();
                    break;
                case WCBatchTaskData.WETypeView.eNoView:
                    return new List<string>();
                default:
                    Filter = WCTools.ExtensionTool.GetImageExtensionOut(false);
                    break;
            }
            List<string> Extensions = new List<string>();
            string[] Parts = Filter.Split('|');
            for (int i = 1; i < Parts.Length; i += 2)
            {
                foreach (string Pattern in Parts[i].Split(';'))
                {
                    Extensions.Add(Pattern.Trim().TrimStart('*', '.'));
                }
            }
            return Extensions;
        }
    }
}
