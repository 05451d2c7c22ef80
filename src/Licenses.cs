/*
 * Licenses has only an empty constructor and holds no state.
 */
namespace YAXBPC
{
    class Licenses
    {
        public Licenses()
        {

        }
    }
}
