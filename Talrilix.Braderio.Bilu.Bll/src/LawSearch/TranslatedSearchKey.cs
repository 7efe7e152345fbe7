/*
 * Lists of the keys rewritten as article numbers and as enumerated-item labels, in key order.
 */
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.LawSearch
{
    public class TranslatedSearchKey
    {
        public List<string> ClauseX { get; set; } = new List<string>();

        public List<string> XSuddenly { get; set; } = new List<string>();
    }
}
