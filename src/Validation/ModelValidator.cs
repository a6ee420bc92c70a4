using FluentValidation;
using FluentValidation.Results;

namespace ControlledGoods.Validation
{
    /// <summary>
    /// Base of the form validators: the forms check one field at a time, by its property name or
    /// a nested path such as "Keyword.Name".
    /// </summary>
    public abstract class ModelValidator<T> : AbstractValidator<T>
    {
        public ValidationResult Validate(T model, string propertyName)
        {
            return this.Validate(model, options => options.IncludeProperties(propertyName));
        }

        /// <summary>
        /// Whether two entries count as the same: equal ignoring case and surrounding spaces.
        /// </summary>
        protected static bool Same(string? a, string? b)
        {
            return string.Equals(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
