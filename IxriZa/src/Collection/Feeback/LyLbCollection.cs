/*
 * Adds nothing to BaseCollection; Ly.Get_LyLBitems fills it with LyLbEnt items.
 */
namespace IxriZa.Collection.Feeback
{
    public class LyLbCollection : BaseCollection
    {

    }
}
