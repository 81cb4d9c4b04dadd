/*
 * Domain account contract that extends the shared financial account with ways to append a single
 * transaction or a whole batch.
 */
using System.Collections.Generic;
using Melrinix.Common.Interfaces.Financial;

namespace Melrinix.FinanceManagement.Domain.Accounts.Interfaces
{
    public interface IAccount : Common.Interfaces.Financial.IAccount
    {
        void AddTransaction(ITransaction transaction);
        void AddTransactions(IEnumerable<ITransaction> transactions);
    }
}
