/*
 * Plain data holder that pairs a name with a list of strings; both properties read and write their
 * backing fields directly, with no checks, so either may be null.
 */
using Allemex.Core.Utils.Json;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace Allemex.Core.Utils.Json
{
    public sealed class DatasetSchema
    {
        private List<string> _info;
        private string _name;
        public List<string> Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
    }
}
