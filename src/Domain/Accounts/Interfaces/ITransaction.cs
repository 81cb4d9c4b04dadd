/*
 * Gives domain code its own transaction type, adding nothing to the common one.
 */
namespace Melrinix.FinanceManagement.Domain.Accounts.Interfaces
{
    public interface ITransaction : Common.Interfaces.Financial.ITransaction
    {
    }
}
