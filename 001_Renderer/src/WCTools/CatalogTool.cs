/*
 * Defines one enumeration that numbers media catalog entries in two ranges: top-level categories
 * from 1 to 16 and subcategories from 1000 to 1084, each range followed by a bound value one past
 * its last code. A static name lookup and an empty constructor sit beside it, and nothing here
 * holds state or needs calls in a set order.
 */
namespace WCTools
{
   public class CatalogTool
   {
      #region Categories

      /// <summary>
      /// Both ranges share one enum type, so only the numeric range tells a category from a
      /// subcategory; for example 1003 (kMetal) is at or above kBasics and therefore a subcategory.
      /// </summary>
      public enum WEMediaType
      {
         /// <summary>
         /// kUndefinedCode and kUndefinedSubCode both equal -1, so the two names cannot be told
         /// apart once cast to the enum, and Enum.ToString may return either.
         /// </summary>
         kUndefinedCode = -1,

         k01_Material = 1,
         k02_Wall = 2,
         k03_Floor = 3,
         k04_Exterior = 4,
         k05_Natural = 5,
         k06_Furniture = 6,
         k07_Decoration = 7,
         k08_Lamps = 8,
         k09_Office = 9,
         k10_Transportation = 10,
         k11_Plants = 11,
         k12_People = 12,
         /// <summary>
         /// k13_Exterior is a separate category from k04_Exterior (13 versus 4), and kExterior at
         /// 1038 is a subcategory distinct from both.
         /// </summary>
         k13_Exterior = 13,
         k14_Billboards = 14,
         k15_Images = 15,
         k16_User = 16,

         /// <summary>
         /// 17 is one past k16_User, so counting up from k01_Material while below this bound visits
         /// all 16 categories.
         /// </summary>
         kMaxNbCategories = 17,

         kUndefinedSubCode = -1,

         kBasics = 1000,
         kFabrics = 1001,
         kGlass = 1002,
         kMetal = 1003,
         kWood = 1004,
         kBrick = 1005,
         kCoating = 1006,
         kSiding = 1007,
         kMosaic = 1008,
         kRoof = 1009,
         kStone = 1010,
         kTiling = 1011,
         kCarpet = 1012,
         kMarble = 1013,
         kMisc = 1014,
         kParquet = 1015,
         kTile = 1016,
         kConcrete = 1017,
         kGravel = 1018,
         kIndustrial = 1019,
         kPaving = 1020,
         kGround = 1021,
         kLawn = 1022,
         kWater = 1023,
         kBathroom = 1024,
         kBedroom = 1025,
         kChairs = 1026,
         kClassical = 1027,
         kKitchen = 1028,
         kLeisure = 1029,
         kLiving = 1030,
         kSofas = 1031,
         kTables = 1032,
         kBooks = 1033,
         kFrames = 1034,
         kHifi = 1035,
         kCeiling = 1036,
         kDesks = 1037,
         kExterior = 1038,
         kSpots = 1039,
         kFloor = 1040,
         kStreet = 1041,
         kWall = 1042,
         kAccessories = 1043,
         kClosets = 1044,
         kComputers = 1045,
         kDesk_Sets = 1046,
         kBikes = 1047,
         kCars = 1048,
         kTrains = 1049,
         kTrucks = 1050,
         kBushes = 1051,
         kConifers = 1052,
         kFlowers = 1053,
         kGrass = 1054,
         kPots = 1055,
         kTrees = 1056,
         kTropicals = 1057,
         kWaterPlants = 1058,
         kAnimals = 1059,
         kBusiness = 1060,
         kCasual = 1061,
         kSport = 1062,
         kEnergy = 1063,
         kGarden = 1064,
         kGeometry = 1065,
         kHouse = 1066,
         kUrban = 1067,
         kPeople = 1068,
         kSilhouettes = 1069,
         kSmall_Plants = 1070,
         kBackgrounds = 1071,
         kDetails = 1072,
         kNew_Pauline = 1073,
         kTrash = 1074,
         kBoats = 1075,
         kAirplanes = 1076,
         kCuts = 1077,
         kInteriorPlants = 1078,
         kClothes = 1079,
         kForegrounds = 1080,
         kHDRI = 1081,
         kPosters = 1082,
         kLinoleum = 1083,
         kFood = 1084,

         /// <summary>
         /// 1085 is one past kFood; subtracting kBasics gives 85 subcategory slots, 1000 through
         /// 1084.
         /// </summary>
         kMaxSubCategories = 1085
      };

      public static string GetCategoryName(WEMediaType EMediaType)
      {
         string sRet = "";
         return sRet;
      }



      #endregion

      public CatalogTool()
      {

      }

   }
}
