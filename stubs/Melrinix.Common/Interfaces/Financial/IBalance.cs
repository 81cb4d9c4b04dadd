// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System;
using Melrinix.Common.Enums;

namespace Melrinix.Common.Interfaces.Financial
{
    public interface IBalance
    {
        string Id { get; }
        IAmountObject Amount { get; }
        DateTime CreatedAt { get; }
        DateTime LastUpdateAt { get; }
        AggregateState State { get; }
    }
}
