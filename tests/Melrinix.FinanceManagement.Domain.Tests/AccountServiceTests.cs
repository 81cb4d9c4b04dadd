/*
 * Tests AccountService against a mocked IAccountRepo whose setups read and write the _stored list,
 * so that list plays the part of the database. Each test builds a fresh instance, so _stored
 * starts empty every time. Tests either seed _stored directly or fill it through the service's
 * Add, then check lookups, deletes and argument checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrinix.FinanceManagement.Domain.Accounts.Interfaces;
using Melrinix.FinanceManagement.Domain.Accounts.Models;
using Melrinix.FinanceManagement.Domain.Accounts.Services;
using Moq;
using Xunit;
using static Melrinix.FinanceManagement.Domain.Tests.TestData;

namespace Melrinix.FinanceManagement.Domain.Tests
{
    public class AccountServiceTests
    {
        private readonly List<IAccount> _stored = new List<IAccount>();
        private readonly Mock<IAccountRepo> _repo = new Mock<IAccountRepo>();
        private readonly AccountService _service;

        public AccountServiceTests()
        {
            // Whatever the service hands to the repo is appended to _stored, so later Get and
            // Exists calls can see it.
            _repo.Setup(r => r.Add(It.IsAny<IAccount>())).Callback<IAccount>(_stored.Add);
            // Moq passes the repo call's arguments by position, so the first int is matched
            // against AccountId and the second against MainId, whatever the service names them.
            _repo.Setup(r => r.Get(It.IsAny<int>(), It.IsAny<int>()))
                .Returns((int accountId, int mainId) => _stored.SingleOrDefault(a => a.AccountId == accountId && a.MainId == mainId));
            _repo.Setup(r => r.Exists(It.IsAny<int>(), It.IsAny<int>()))
                .Returns((int accountId, int mainId) => _stored.Any(a => a.AccountId == accountId && a.MainId == mainId));
            _repo.Setup(r => r.Get(It.IsAny<string>())).Returns((string guid) => _stored.SingleOrDefault(a => a.Id == guid));
            _service = new AccountService(_repo.Object);
        }

        [Fact]
        public void AddedAccountIsFoundByMainIdAndAccountId()
        {
            // The account starts with 10 in currency 1; the madeen transaction of 5 raises that
            // balance to 15.
            var account = NewAccount(7, 2, NewBalance(10m, 1));
            ((IAccount)account).AddTransaction(NewTransaction(account.Id, 5m, 1, true));

            _service.Add(account);

            var found = _service.Get(mainId: 2, accountId: 7);
            Assert.IsType<Account>(found);
            // NotSame means the repo received a different Account object than the caller passed
            // in, yet it carries the same Id, balance and transaction.
            Assert.NotSame(account, found);
            Assert.Equal((account.Id, 15m, 1), (found.Id, found.Balances.Single().Amount.Amount, found.Transactions.Count));
            Assert.True(_service.Exists(mainId: 2, accountId: 7));
        }

        [Fact]
        public void DeleteByIdsOrGuidHandsThatAccountToTheRepo()
        {
            var first = NewAccount(7, 2);
            var second = NewAccount(8, 2);
            // The accounts are seeded straight into _stored, so these deletes rely only on the
            // repo lookups.
            _stored.AddRange(new IAccount[] { first, second });

            _service.Delete(mainId: 2, accountId: 7);
            _service.Delete(second.Id);

            _repo.Verify(r => r.Delete(It.Is<IAccount>(a => a.Id == first.Id)), Times.Once);
            _repo.Verify(r => r.Delete(It.Is<IAccount>(a => a.Id == second.Id)), Times.Once);
            // Account 9 is not stored, so the lookup yields null and the service throws
            // ArgumentNullException instead of calling Delete.
            Assert.Throws<ArgumentNullException>(() => _service.Delete(mainId: 2, accountId: 9));
        }

        [Fact]
        public void ArgumentsAreChecked()
        {
            // Zero ids, an empty id list, a negative offset and a non-guid string are each
            // rejected before the repo is touched.
            Assert.Throws<ArgumentOutOfRangeException>(() => _service.Get(mainId: 0, accountId: 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => _service.Exists(mainId: 1, accountId: 0));
            Assert.Throws<ArgumentNullException>(() => _service.GetAccountsGuids(new int[0]));
            Assert.Throws<ArgumentOutOfRangeException>(() => _service.Get(offset: -1));
            Assert.Throws<ArgumentException>(() => _service.Delete("not a guid"));
            // Delete was never reached, so the guid check runs before any repo call.
            _repo.Verify(r => r.Delete(It.IsAny<IAccount>()), Times.Never);
        }
    }
}
