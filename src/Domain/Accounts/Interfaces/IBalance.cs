/*
 * Domain balance contract whose add and subtract operations return a balance, so callers must use
 * the returned instance.
 */
using Melrinix.Common.Interfaces.Financial;

namespace Melrinix.FinanceManagement.Domain.Accounts.Interfaces
{
    public interface IBalance : Common.Interfaces.Financial.IBalance
    {
        IBalance AddAmount(IAmountObject amountToAdd);
        IBalance SubtractAmount(IAmountObject amountToSubtract);
    }
}
