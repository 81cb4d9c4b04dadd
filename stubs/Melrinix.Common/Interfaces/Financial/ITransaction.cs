// Stand-in for the maker's Melrinix.Common library: only the members this project calls.
using System;
using Melrinix.Common.Enums;

namespace Melrinix.Common.Interfaces.Financial
{
    public interface ITransaction
    {
        string Id { get; }
        string AccountId { get; }
        IAmountObject Amount { get; }
        bool Madeen { get; }
        string ExternalId { get; }
        string ExternalType { get; }
        DateTime CreatedAt { get; }
        AggregateState State { get; }
    }
}
