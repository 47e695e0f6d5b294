/*
 * Pairs an integer category with a string subcategory as public fields, with no validation.
 */
namespace MEDIA_ConverterWrapper
{
    public class WCMediaCategory
    {
        public int      mCategory;
        public string   mSubCategory;
    }
}
