// Stands in for the render engine's native list items, which it hands to the list managers (Add*/Refresh*Item)
// to become nodes: each mirrors its node class field for field.
using System.Runtime.InteropServices;

namespace Renderer
{
	/// <summary>
	/// A list item, HeliodonNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCHeliodonListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public int Placement;
		public bool mViewIsCurrentView;
		public HeliodonData.WEHeliodonNodeType Type;
	}

	/// <summary>
	/// A list item, LightNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLightListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public bool OnOff;
		public bool IsObjectType;
		public LightData.WEListItemType Type;
	}

	/// <summary>
	/// A list item, ObjectNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCLayerListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public AString ToolTip;
		public bool DefinedAsTarget;
		public LayerData.WEListItemType Type;
		public LayerData.WEDefaultForType DefaultForType;
	}

	/// <summary>
	/// A list item, ObjectNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCObjectListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public AString ToolTip;
		public bool DefinedAsTarget;
		public LayerData.WEListItemType Type;
		public LayerData.WEDefaultForType DefaultForType;
	}

	/// <summary>
	/// A list item, PanoramaV2Node field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCPanoramaV2ListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public bool mIsFirstNode;
		public PanoramaV2Data.WEListItemType mType;
		public RenderParamData.WERendererType RendererType;
	}

	/// <summary>
	/// A list item, ShaderNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCShaderListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public AString Shader;
		public AString ToolTip;
		public bool IsOpen;
		public bool CanRemove;
		public ShaderData.WEListItemType Type;
		public bool mReceiveShadows;
		public bool mReceiveShadowsState;
		public bool mCastShadows;
		public bool mCastShadowsState;
		public bool mVisible;
		public bool mVisibleState;
		public bool mIsPortal;
		public bool mIsPortalState;
		public double mMaterialSmoothness;
		public double mMaterialSmoothnessMax;
		public double mMaterialSmoothnessMin;
		public double mMaterialBevelMin;
		public double mMaterialBevelMax;
		public double mMaterialBevel;
	}

	/// <summary>
	/// A list item, ThumbnailNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCViewInfoForList
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
		public AByteArray Image;
		public int Height;
		public int Width;
		public RenderParamData.WERendererType RendererType;
	}

	/// <summary>
	/// A list item, TimelineNode field for field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct XCTimelineListItemData
	{
		public BaseNode.WEFontColorAndStyle mFontColorAndStyle;
		public ulong ID;
		public ulong ParentID;
		public AString Name;
		public bool IsExpanded;
		public bool IsSelected;
	}
}
