// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System;

namespace Melrinix.Common.Exceptions
{
    public class NotFoundException : Exception
    {
        public NotFoundException(Type type, string id, string message)
            : base($"{message} ({type.Name} {id})")
        {
        }
    }
}
