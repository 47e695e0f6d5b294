/*
 * Overrides only Data's getter to return the shared field; the inherited setter still writes it.
 */
namespace Renderer
{
    public partial class WCHeliodonContainer : HeliodonControllerBase
    {
        public override HeliodonData Data
        {
            get
            {
                return data;
            }
        }
    }
}
