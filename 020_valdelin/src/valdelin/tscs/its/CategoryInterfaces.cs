/*
 * A growable list of Interface entries, created on demand by VarListArray.SetValue.
 */
namespace valdelin.tscs.its
{
    public class CategoryInterfaces : VarListArray
    {
        public CategoryInterfaces()
        {
        }

        override protected VarList createItem()
        {
            Interface i = new Interface();
        
            return i;
        }
    }
}
