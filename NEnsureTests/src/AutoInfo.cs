/*
 * Test object for AutoValidator in which every property carries validation attributes. Validate
 * adds one explicit rule for a single property and then validates the whole object.
 */
using NEnsure.Tests;

namespace NEnsure.Testing
{
    /// <summary>
    /// Test object for AutoValidator: one property for each validation attribute, two of them
    /// required, and Custom checked by both an attribute and MockTrueRule.
    /// </summary>
    public class AutoInfo : ValidateBase
    {
        [AlphaNumeric]
        public string AlphaNumeric { get; set; }

        [AlphaOnly]
        public string AlphaOnly { get; set; }

        [ContainsAlpha]
        public string ContainsAlpha { get; set; }

        [ContainsDigit]
        public string ContainsDigit { get; set; }

        [Required, Email]
        public string Email { get; set; }

        [MaxLength(10)]
        public string MaxLength { get; set; }

        [MinLength(10)]
        public string MinLength { get; set; }

        [Name]
        public string Name { get; set; }

        [NumericOnly]
        public string Numeric { get; set; }

        /// <summary>
        /// The pattern is anchored at both ends, so it matches a string made of one or more digits
        /// 0-9.
        /// </summary>
        [Regex("^[0-9]+$")]
        public string Regex { get; set; }

        [SSN]
        public string SSN { get; set; }

        [UrlPart]
        public string UrlPart { get; set; }

        [Required, Username]
        public string Username { get; set; }

        [USPhone]
        public string USPhone { get; set; }

        [ZipCode]
        public string ZipCode { get; set; }

        /// <summary>
        /// MinValue and MaxValue are ints, so on a new instance both hold 0, which is below the 10
        /// given to MinValue.
        /// </summary>
        [MinValue(10)]
        public int MinValue { get; set; }

        [MaxValue(15)]
        public int MaxValue { get; set; }

        [NumericOnly]
        public string Custom { get; set; }

        protected override void Validate()
        {
            // The validator is handed this instance, and the explicit rule for Custom is
            // registered before EnsureAll runs.
            var validator = new AutoValidator(this);
            validator.Ensure("Custom").Satisfies(new MockTrueRule());
            validator.EnsureAll();
        }
    }
}
