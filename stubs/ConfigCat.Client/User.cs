// Stand-in for ConfigCat's user object, the identifier and attributes a flag is evaluated for.
using System.Collections.Generic;

namespace ConfigCat.Client
{
    public class User
    {
        public User(string identifier)
        {
            Identifier = identifier;
        }

        public string Identifier { get; }

        public IDictionary<string, string> Custom { get; set; }
    }
}
