/*
 * Lets an implementer receive an arbitrary state object through UtilizeState.
 */
namespace PTAE2015
{
    public interface ISwitchable
    {
        void UtilizeState(object state);
    }
}
