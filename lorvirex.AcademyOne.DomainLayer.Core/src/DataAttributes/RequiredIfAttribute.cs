/*
 * Validation attribute that makes a member required only while a named sibling property holds a
 * set value. IsValid finds that property by reflection on the validated object's type, reads its
 * current value, and treats null as an empty string when the condition is an empty string. It then
 * hands the emptiness check to a fresh RequiredAttribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace lorvirex.AcademyOne.DomainLayer.Core.DataAttributes
{
    /// <summary>
    /// Makes a property required while another property of the same object has the given value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class RequiredIfAttribute : ValidationAttribute
    {
        public string OtherProperty { get; }
        public object Value { get; }

        public RequiredIfAttribute(string otherProperty, object value)
        {
            OtherProperty = otherProperty;
            Value = value;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // GetProperty matches public properties by exact, case-sensitive name, so
            // OtherProperty must name a public property rather than a field.
            var otherPropertyInfo = validationContext.ObjectType.GetProperty(OtherProperty);
            if (otherPropertyInfo == null)
            {
                return new ValidationResult($"Unbekannte Eigenschaft {OtherProperty}");
            }

            var otherValue = otherPropertyInfo.GetValue(validationContext.ObjectInstance);

            // An empty string as condition also matches an unset (null) string.
            if (Value is string condition && condition.Length == 0 && otherValue == null)
            {
                otherValue = string.Empty;
            }

            // Equals copes with null on both sides: with Value true and the other property false,
            // the check is skipped. RequiredAttribute rejects null and, by default, empty or
            // whitespace strings.
            if (Equals(otherValue, Value) && !new RequiredAttribute().IsValid(value))
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }
    }
}
