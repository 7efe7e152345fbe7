/*
 * Holds an InitServerInfo value together with a SynchronizationContext.
 */
namespace Talrilix.IM.Realization
{
    public class IMInitPram
    {
        public InitServerInfo param { get; set; }
        public System.Threading.SynchronizationContext context { get; set; }
    }
}
