/*
 * Maps a numeric state value to a label string.
 */
namespace FENTATIA.Model.Interfaces {
    public delegate string GetLabelDelegate(double state);
}
