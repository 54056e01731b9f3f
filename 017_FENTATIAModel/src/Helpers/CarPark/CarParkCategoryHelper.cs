using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using CarParkColorKeys = FENTATIA.Localization.OldKeys.ObjectModel.AssetCarParkColor;

namespace FENTATIA.Model.Helpers.CarPark
{
    /// <summary>
    /// The colour categories of the car park indicators: ten categories (0 to 9), each a colour with
    /// levels 0 to 15 per channel and a name. There is one, reached with GetInstance.
    /// </summary>
    public class CarParkCategoryHelper
    {
        private static readonly CarParkCategoryHelper _instance = new CarParkCategoryHelper();

        private CarParkCategoryHelper()
        {
        }

        public static CarParkCategoryHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The default categories: 0 red, 1 green, 2 blue, 3 orange, 4 pink, 5 yellow, 6 cyano,
        /// 7 white, 8 purple, 9 off.
        /// </summary>
        public Dictionary<int, CarParkColor> InitializeCarParkColors()
        {
            return new Dictionary<int, CarParkColor>
            {
                { 0, Color(15, 0, 0, CarParkColorKeys.Red) },
                { 1, Color(0, 15, 0, CarParkColorKeys.Green) },
                { 2, Color(0, 0, 15, CarParkColorKeys.Blue) },
                { 3, Color(15, 2, 0, CarParkColorKeys.Orange) },
                { 4, Color(15, 0, 3, CarParkColorKeys.Pink) },
                { 5, Color(15, 15, 0, CarParkColorKeys.Yellow) },
                { 6, Color(0, 15, 6, CarParkColorKeys.Cyano) },
                { 7, Color(15, 15, 15, CarParkColorKeys.White) },
                { 8, Color(15, 0, 9, CarParkColorKeys.Purple) },
                { 9, Color(0, 0, 0, CarParkColorKeys.Off) }
            };
        }

        /// <summary>
        /// The names of the categories of the installation being configured, by category number.
        /// </summary>
        public Dictionary<int, string> GetCurrentProjectColorCategory()
        {
            return Installation.Installation.GetInstance().Document.ColorCategory.ToDictionary(c => c.Key, c => c.Value.CategoryNameLabel);
        }

        private static CarParkColor Color(int red, int green, int blue, CarParkColorKeys.Key name)
        {
            return new CarParkColor { Red = red, Green = green, Blue = blue, CategoryNameLabel = name.Localize() };
        }
    }
}
