/*
 * Same getter-only override for layers; assignments still reach the base setter.
 */
namespace Renderer
{
	public partial class WCLayerContainer : LayerControllerBase
	{
		public override LayerData Data
		{
			get
			{
				return data;
			}
		}
	}
}
