/*
 * Test object with seven string properties. Its Validate uses an ExplicitValidator that sets a
 * single IsRequired rule on Username.
 */
namespace NEnsure.Testing
{
    /// <summary>
    /// Test object whose own validation requires a Username.
    /// </summary>
    public class UserInfo : ValidateBase
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ScreenName { get; set; }
        public string PhoneNumber { get; set; }
        public string ZipCode { get; set; }

        protected override void Validate()
        {
            var validator = new ExplicitValidator(this);
            // Only Username gets a rule in this Validate; FirstName, Password and the other
            // properties are not checked here.
            validator.Ensure("Username").Satisfies(Rule.IsRequired);
            validator.EnsureAll();
        }
    }
}
