/*
 * Type without state whose ToString always returns an empty string.
 */
namespace Pos.Data
{
    public class dummySort
    {
        public dummySort()
        { 
        }


        public override string ToString()
        {
            return "";
        }

    }
}
