using System.Collections.Generic;
using System.Linq;
using Melrinix.Common.Exceptions;
using Melrinix.FinanceManagement.Domain.Accounts.Exceptions;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Services;
using Moq;
using Xunit;
using static Melrinix.FinanceManagement.Domain.Tests.TestData;
using CommonAccount = Melrinix.Common.Interfaces.Financial.IAccount;
using CommonTransaction = Melrinix.Common.Interfaces.Financial.ITransaction;

namespace Melrinix.FinanceManagement.Domain.Tests
{
    public class TransactionServiceTests
    {
        [Fact]
        public void ApplyTransactions_PostsEachAccountsOwnTransactionsAndUpdatesTheAccounts()
        {
            var cash = NewAccount(1);
            var bank = NewAccount(2);
            var repo = new Mock<IAccountRepo>();
            // The mock returns both accounts whatever ids are asked for.
            repo.Setup(r => r.Get(It.IsAny<IEnumerable<string>>())).Returns(new IAccount[] { cash, bank });
            var service = new TransactionService(repo.Object);

            // Each call carries equal amounts in one currency, one Madeen and one not; cash ends
            // at 40 - 15 = 25, bank at -40 + 15 = -25.
            service.ApplyTransactions(new List<CommonTransaction> { NewTransaction(cash.Id, 40m, 1, true), NewTransaction(bank.Id, 40m, 1, false) });
            service.ApplyTransactions(new Dictionary<CommonAccount, IEnumerable<CommonTransaction>>
            {
                [cash] = new[] { NewTransaction(cash.Id, 15m, 1, false) },
                [bank] = new[] { NewTransaction(bank.Id, 15m, 1, true) }
            });

            Assert.Equal(25m, cash.Balances.Single().Amount.Amount);
            Assert.Equal(-25m, bank.Balances.Single().Amount.Amount);
            Assert.Equal(2, cash.Transactions.Count);
            // Each ApplyTransactions fetches its accounts in one Get call with both ids; their
            // order is not relied on.
            repo.Verify(r => r.Get(It.Is<IEnumerable<string>>(ids => ids.OrderBy(i => i).SequenceEqual(new[] { cash.Id, bank.Id }.OrderBy(i => i)))), Times.Exactly(2));
            // Both changed accounts are saved together in one Update per call.
            repo.Verify(r => r.Update(It.Is<IEnumerable<IAccount>>(a => a.Count() == 2 && a.Contains(cash) && a.Contains(bank))), Times.Exactly(2));
        }

        [Fact]
        public void ApplyTransactions_RefusesAnUnbalancedSetAndAMissingAccount()
        {
            var cash = NewAccount(1);
            var bank = NewAccount(2);
            var repo = new Mock<IAccountRepo>();
            repo.Setup(r => r.Get(It.IsAny<IEnumerable<string>>())).Returns(new IAccount[] { cash });
            var service = new TransactionService(repo.Object);

            // The amounts are in currencies 1 and 2, so the set does not net out and is refused.
            Assert.Throws<InvalidTransactionException>(() => service.ApplyTransactions(new[] { NewTransaction(cash.Id, 40m, 1, true), NewTransaction(bank.Id, 40m, 2, false) }));
            // The repo knows only cash, so bank's transaction cannot be posted.
            Assert.Throws<NotFoundException>(() => service.ApplyTransactions(new[] { NewTransaction(cash.Id, 40m, 1, true), NewTransaction(bank.Id, 40m, 1, false) }));
            // Neither failed call may leave a balance on cash or save anything.
            Assert.Empty(cash.Balances);
            repo.Verify(r => r.Update(It.IsAny<IEnumerable<IAccount>>()), Times.Never);
        }

        [Fact]
        public void LookUpsAreAnsweredByTheRepo()
        {
            var externalIds = new[] { NewId() };
            var transactions = new[] { NewTransaction(NewId(), 1m, 1, true) };
            var sum = new Dictionary<int, decimal> { [1] = 1m };
            var sums = new Dictionary<string, Dictionary<int, decimal>> { [externalIds[0]] = sum };
            var repo = new Mock<IAccountRepo>();
            repo.Setup(r => r.GetTransactionsByExternalIds(externalIds)).Returns(transactions);
            repo.Setup(r => r.GetTransactionsSum(externalIds[0])).Returns(sum);
            repo.Setup(r => r.GetTransactionsSum(externalIds)).Returns(sums);
            var service = new TransactionService(repo.Object);

            // Look-ups return the repo's own objects unchanged.
            Assert.Same(transactions, service.GetTransactionsByExternalIds(externalIds));
            Assert.Same(sum, service.GetSum(externalIds[0]));
            Assert.Same(sums, service.GetSum(externalIds));
        }
    }
}
