/*
 * RGB colour as three integers, paired with a category name label.
 */
namespace FENTATIA.Model.Common
{
    public class CarParkColor
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
        public string CategoryNameLabel { get; set; }
    }
}
