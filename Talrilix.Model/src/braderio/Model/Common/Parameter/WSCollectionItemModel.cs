/*
 * Holds an id, key and value as public string fields, all null until assigned.
 */
namespace Talrilix.braderio.Model.Common.Parameter
{
    public class WSCollectionItemModel
    {
        public string id;

        public string key;

        public string value; 
    }
}
