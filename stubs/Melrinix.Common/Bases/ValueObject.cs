// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrinix.Common.Bases
{
    public abstract class ValueObject
    {
        protected abstract IEnumerable<object> GetEqualityComponents();

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
                return false;

            return GetEqualityComponents().SequenceEqual(((ValueObject)obj).GetEqualityComponents());
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();

            foreach (var component in GetEqualityComponents())
                hash.Add(component);

            return hash.ToHashCode();
        }
    }
}
