/*
 * Defines the catalog's media category codes and a name lookup. Top-level categories run from 1 to
 * 16, with kMaxNbCategories as 17. Subcategories start at 1000 and count upward to
 * kMaxSubCategories.
 */
using System.Runtime.CompilerServices;

namespace WCTools
{
	public class CatalogTool
	{
		public enum WEMediaType
		{
			kUndefinedCode = -1,
			k01_Material = 1,
			k02_Wall,
			k03_Floor,
			k04_Exterior,
			k05_Natural,
			k06_Furniture,
			k07_Decoration,
			k08_Lamps,
			k09_Office,
			k10_Transportation,
			k11_Plants,
			k12_People,
			k13_Exterior,
			k14_Billboards,
			k15_Images,
			k16_User,
			/// <summary>
			/// k16_User is 16, so this is 17, one past the last category.
			/// </summary>
			kMaxNbCategories,
			/// <summary>
			/// The explicit -1 makes kUndefinedSubCode equal to kUndefinedCode, so the two compare
			/// equal.
			/// </summary>
			kUndefinedSubCode = -1,
			kBasics = 1000,
			kFabrics,
			kGlass,
			kMetal,
			kWood,
			kBrick,
			kCoating,
			kSiding,
			kMosaic,
			kRoof,
			kStone,
			kTiling,
			kCarpet,
			kMarble,
			kMisc,
			kParquet,
			kTile,
			kConcrete,
			kGravel,
			kIndustrial,
			kPaving,
			kGround,
			kLawn,
			kWater,
			kBathroom,
			kBedroom,
			kChairs,
			kClassical,
			kKitchen,
			kLeisure,
			kLiving,
			kSofas,
			kTables,
			kBooks,
			kFrames,
			kHifi,
			kCeiling,
			kDesks,
			kExterior,
			kSpots,
			kFloor,
			kStreet,
			kWall,
			kAccessories,
			kClosets,
			kComputers,
			kDesk_Sets,
			kBikes,
			kCars,
			kTrains,
			kTrucks,
			kBushes,
			kConifers,
			kFlowers,
			kGrass,
			kPots,
			kTrees,
			kTropicals,
			kWaterPlants,
			kAnimals,
			kBusiness,
			kCasual,
			kSport,
			kEnergy,
			kGarden,
			kGeometry,
			kHouse,
			kUrban,
			kPeople,
			kSilhouettes,
			kSmall_Plants,
			kBackgrounds,
			kDetails,
			kNew_Pauline,
			kTrash,
			kBoats,
			kAirplanes,
			kCuts,
			kInteriorPlants,
			kClothes,
			kForegrounds,
			Hdri,
			kPosters,
			kLinoleum,
			kFood,
			kMaxSubCategories
		}

		/// <summary>
		/// Returns an empty string for every input, undefined codes included.
		/// </summary>
		public static string GetCategoryName(WEMediaType EMediaType)
		{
			string result = "";
			return result;
		}
	}
}
