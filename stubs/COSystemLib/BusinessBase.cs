// Stand-in for COSystemLib's BusinessBase (the maker's framework cannot be had here):
// gives a business class its DataSource.
using COSystemLib.Ado;

namespace COSystemLib.Base
{
    public class BusinessBase
    {
        public BusinessBase(string name)
        {
        }

        protected DataSource DataSource { get; } = new DataSource();
    }
}
