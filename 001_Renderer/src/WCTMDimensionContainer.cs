/*
 * A concrete texture-mapping container that adds an mIsOpen flag, false by default, and overrides
 * only the getter of Data to return base.data.
 */
namespace Renderer
{
   //WCTMDimensionContainer
   public partial class WCTMDimensionContainer : TMDimensionContainerBase //Renderer::WCTMDimensionContainer
   {
      private bool _mIsOpen; //bool
      public bool mIsOpen { get { return _mIsOpen; } set { _mIsOpen = value; } }//Renderer::WCTMDimensionContainer::_mIsOpen
      
      public override TMDimensionData Data { get { return base.data; } } //Renderer::WCTMDimensionContainer::get_Data
   } //Renderer::WCTMDimensionContainer
} //Renderer
