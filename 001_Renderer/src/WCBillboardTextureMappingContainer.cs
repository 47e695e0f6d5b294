/*
 * Billboard texture mapping inspector whose Data getter reads the data stored by the base class.
 */
using System.Windows.Media.Media3D;

namespace Renderer
{
	public partial class WCBillboardTextureMappingContainer : BillboardTextureMappingBase
	{
		public override BillboardTextureMappingData Data
		{
			get
			{
				return base.data;
			}
		}
	}
}
