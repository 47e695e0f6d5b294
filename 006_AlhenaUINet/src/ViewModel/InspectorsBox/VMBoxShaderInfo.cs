using System;

using Renderer;
using WindowsStyle.Tools;

namespace AlhenaUINet.ViewModel.InspectorsBox
{
	/// <summary>
	/// View model for the info box at the top of the shaders inspector: the name of the material
	/// and of its shader. It follows whichever shader box the engine fills (every kind that
	/// UCShadersInspector.SetSubInspector shows), and sends a new name through that shader's
	/// container's ValidateChange.
	/// </summary>
	public class VMBoxShaderInfo : VMBase
	{
		/// <summary>
		/// The data of the material shown and its container's ValidateChange; null until an engine
		/// update arrives.
		/// </summary>
		private ShaderData _Data;
		private Func<ShaderData.WEShaderAction, bool> _ValidateChange;

		public string MaterialName
		{
			get { return _Data != null ? _Data.mMaterialName : null; }
			set
			{
				if (!_UpdateInProgress)
				{
					_Data.mMaterialName = value;
					// A new name is always a step of the history.
					_Data.mUndoable = true;
					_ValidateChange(ShaderData.WEShaderAction.kChangeMaterialName);
				}
			}
		}

		public string ShaderRealName { get { return _Data != null ? _Data.mShaderRealName : null; } }

		#region Event

		public override void Initialise()
		{
			base.Initialise();

			// Every handler added here is removed in Dispose, or the engine singleton keeps this
			// view model alive.
			Engine.Instance.UIUpdateDefaultShaderData += Instance_UIUpdateDefaultShaderData;
			Engine.Instance.UIUpdateDiffusFresnelShaderData += Instance_UIUpdateDiffusFresnelShaderData;
			Engine.Instance.UIUpdateDoschFresnelShaderData += Instance_UIUpdateDoschFresnelShaderData;
			Engine.Instance.UIUpdateDoschShaderData += Instance_UIUpdateDoschShaderData;
			Engine.Instance.UIUpdateExpertShaderData += Instance_UIUpdateExpertShaderData;
			Engine.Instance.UIUpdateFresnelWaterShaderData += Instance_UIUpdateFresnelWaterShaderData;
			Engine.Instance.UIUpdateGlazingShaderData += Instance_UIUpdateGlazingShaderData;
			Engine.Instance.UIUpdateGranulatedGlassShaderData += Instance_UIUpdateGranulatedGlassShaderData;
			Engine.Instance.UIUpdateMaxwellShaderData += Instance_UIUpdateMaxwellShaderData;
			Engine.Instance.UIUpdateMatteShadowShaderData += Instance_UIUpdateMatteShadowShaderData;
			Engine.Instance.UIUpdateMultiTextureShaderData += Instance_UIUpdateMultiTextureShaderData;
			Engine.Instance.UIUpdateNeonGlassShaderData += Instance_UIUpdateNeonGlassShaderData;
			Engine.Instance.UIUpdateNeonLightShaderData += Instance_UIUpdateNeonLightShaderData;
			Engine.Instance.UIUpdateTransparentFresnelShaderData += Instance_UIUpdateTransparentFresnelShaderData;
			Engine.Instance.UIUpdateWangTilesShaderData += Instance_UIUpdateWangTilesShaderData;
			Engine.Instance.UIUpdateBillboardTextureMappingData += Instance_UIUpdateBillboardTextureMappingData;
		}

		public override void Dispose()
		{
			base.Dispose();

			Engine.Instance.UIUpdateDefaultShaderData -= Instance_UIUpdateDefaultShaderData;
			Engine.Instance.UIUpdateDiffusFresnelShaderData -= Instance_UIUpdateDiffusFresnelShaderData;
			Engine.Instance.UIUpdateDoschFresnelShaderData -= Instance_UIUpdateDoschFresnelShaderData;
			Engine.Instance.UIUpdateDoschShaderData -= Instance_UIUpdateDoschShaderData;
			Engine.Instance.UIUpdateExpertShaderData -= Instance_UIUpdateExpertShaderData;
			Engine.Instance.UIUpdateFresnelWaterShaderData -= Instance_UIUpdateFresnelWaterShaderData;
			Engine.Instance.UIUpdateGlazingShaderData -= Instance_UIUpdateGlazingShaderData;
			Engine.Instance.UIUpdateGranulatedGlassShaderData -= Instance_UIUpdateGranulatedGlassShaderData;
			Engine.Instance.UIUpdateMaxwellShaderData -= Instance_UIUpdateMaxwellShaderData;
			Engine.Instance.UIUpdateMatteShadowShaderData -= Instance_UIUpdateMatteShadowShaderData;
			Engine.Instance.UIUpdateMultiTextureShaderData -= Instance_UIUpdateMultiTextureShaderData;
			Engine.Instance.UIUpdateNeonGlassShaderData -= Instance_UIUpdateNeonGlassShaderData;
			Engine.Instance.UIUpdateNeonLightShaderData -= Instance_UIUpdateNeonLightShaderData;
			Engine.Instance.UIUpdateTransparentFresnelShaderData -= Instance_UIUpdateTransparentFresnelShaderData;
			Engine.Instance.UIUpdateWangTilesShaderData -= Instance_UIUpdateWangTilesShaderData;
			Engine.Instance.UIUpdateBillboardTextureMappingData -= Instance_UIUpdateBillboardTextureMappingData;
		}

		private void Instance_UIUpdateDefaultShaderData(WCDefaultShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateDiffusFresnelShaderData(WCDiffusFresnelShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateDoschFresnelShaderData(WCDoschFresnelShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateDoschShaderData(WCDoschShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateExpertShaderData(WCExpertShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateFresnelWaterShaderData(WCFresnelWaterShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateGlazingShaderData(WCGlazingShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateGranulatedGlassShaderData(WCGranulatedGlassShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateMaxwellShaderData(WCMaxwellShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateMatteShadowShaderData(WCMatteShadowShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateMultiTextureShaderData(WCMultiTextureShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateNeonGlassShaderData(WCNeonGlassShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateNeonLightShaderData(WCNeonLightShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateTransparentFresnelShaderData(WCTransparentFresnelShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		private void Instance_UIUpdateWangTilesShaderData(WCWangTilesShaderContainer Container) { Show(Container.Data, Container.ValidateChange); }
		// The billboard's texture mapping names its edits by its own actions: a new name is kChangeBTMMaterialName.
		private void Instance_UIUpdateBillboardTextureMappingData(WCBillboardTextureMappingContainer Container) { Show(Container.Data, Action => Container.ValidateChange(BillboardTextureMappingData.WEBillboardTextureAction.kChangeBTMMaterialName)); }

		private void Show(ShaderData Data, Func<ShaderData.WEShaderAction, bool> ValidateChange)
		{
			// The engine may raise this off the UI thread; while the bindings refresh, the guard
			// keeps them from echoing the engine's values back as edits.
			DispatcherHelper.LaunchDispatcherAction(() =>
			{
				_UpdateInProgress = true;
				_Data = Data;
				_ValidateChange = ValidateChange;
				OnPropertyChanged();
				_UpdateInProgress = false;
			});
		}

		#endregion
	}
}
