/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Xscope.ComData
{
    class DrawImage
    {
    }
}
