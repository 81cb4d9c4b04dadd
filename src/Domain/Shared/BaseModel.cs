/*
 * Gives models a string Id that derived constructors set and that must pass the GUID check.
 */
using Melrinix.Common.Extensions;

namespace Melrinix.FinanceManagement.Domain.Shared
{
    public abstract class BaseModel
    {
        private string _id;

        public string Id
        {
            get => _id;
            protected set => _id = value.GetGuidOrThrowException(nameof(Id));
        }
    }
}
