/*
 * Holds an integer id together with a string; both can be changed after construction.
 */
namespace zennorex.Droid.Util
{
    public class IdStringPair
    {
        public int Id { get; set; }

        public string String { get; set; }

        public IdStringPair(int id, string s)
        {
            Id = id;
            String = s;
        }
    }
}
