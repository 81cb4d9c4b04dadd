// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
namespace Melrinix.Common.Enums
{
    public enum AggregateState
    {
        New,
        Updated
    }
}
