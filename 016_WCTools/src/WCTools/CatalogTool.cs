/*
 * Declares one enumeration that numbers media categories from 1 and subcategories from 1000 in a
 * single value space, with -1 for an undefined code and a closing member after each range, plus a
 * static name lookup for a media type.
 */
using System.Security.Cryptography;

namespace WCTools
{
    public class CatalogTool
    {
         /// <summary>
         /// Categories and subcategories share one enum, so a single value can hold either kind;
         /// starting subcategories at 1000 keeps them apart from the category range 1 to 16.
         /// </summary>
         public enum WEMediaType
        {
            /// <summary>
            /// Has the same value -1 as kUndefinedSubCode, so the two compare equal, and converting
            /// -1 back to a name may yield either one.
            /// </summary>
            kUndefinedCode  =    -1,
            // MEDIA CATEGORIES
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
            /// <summary>
            /// Each category takes the previous value plus one, so k16_User is 16 and
            /// kMaxNbCategories is 17, one past the last category.
            /// </summary>
            k16_User,
            // END OF MEDIA CATEGORIES
            kMaxNbCategories,

            // MEDIA SUBCATEGORIES
            kUndefinedSubCode   = -1,
            /// <summary>
            /// Subcategories also count up by one in declaration order, so kFabrics is 1001, kFood
            /// (the 85th member) is 1084 and kMaxSubCategories is 1085; inserting a member mid-list
            /// shifts every later value.
            /// </summary>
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
            /// <summary>
            /// Value 1038, a subcategory separate from the category codes k04_Exterior (4) and
            /// k13_Exterior (13).
            /// </summary>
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
            kHDRI,
            kPosters,
            kLinoleum,
            kFood,
            // END OF SUBCATEGORIES
            kMaxSubCategories
        };
        #region C#/CLI specific



        #region WEMediaType



        /// <summary>
        /// The argument is not read, and every call returns the same constant string.
        /// </summary>
        public static string GetCategoryName( WEMediaType EMediaType )
        {
          return "";
        }

        #endregion

        #endregion
    }
}
