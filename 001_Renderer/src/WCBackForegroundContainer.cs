/*
 * A concrete container over BackForegroundControllerBase that adds the mIsOpen flag and overrides
 * Data to return base.data.
 */
namespace Renderer
{
   //WCBackForegroundContainer
   public partial class WCBackForegroundContainer : BackForegroundControllerBase //Renderer::WCBackForegroundContainer
   {
      private bool _mIsOpen; //bool
      public bool mIsOpen { get { return _mIsOpen; } set { _mIsOpen = value; } }//Renderer::WCBackForegroundContainer::_mIsOpen
      
      /// <summary>
      /// Only the getter is overridden here.
      /// </summary>
      public override BackForegroundData Data { get { return base.data; } } //Renderer::WCBackForegroundContainer::get_Data
   } //Renderer::WCBackForegroundContainer
} //Renderer
