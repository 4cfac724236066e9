/*
 * Holds four integer totals, rusAll, racAll, rraAll and All, which nothing in this class sets.
 */
namespace E
{
    public class IntegralNumInfo : BaseHttpResponse
    {
        public int rusAll;
        public int racAll;
        public int rraAll;
        public int All;

        public void Copy(IUserInfo other)
        {
          
        }
    }
}
