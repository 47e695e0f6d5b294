using ConverterUINet.Wrapper;
using WCTools;

namespace Common.Wrapper
{
    /// <summary>
    /// The converter's AppMgr, through which the Common files linked from 006 reach the program
    /// (006's own AppMgr is bound to the main program and its engine).
    /// </summary>
    public static class AppMgr
    {
        public static AppManager Instance
        {
            get
            {
                return AppManager.Instance;
            }
        }

        public static string GetLocalizedSubCategoryName(CatalogTool.WEMediaType inSubCategoryCode)
        {
            return CatalogTool.GetCategoryName(inSubCategoryCode);
        }
    }
}
