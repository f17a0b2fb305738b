using System;

namespace NEnsure.Testing
{
    /// <summary>
    /// Test object that the tests validate from outside; its own Validate adds nothing.
    /// </summary>
    public class MockValidate : ValidateBase
    {
        public int CompanyId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public DateTime CreatedOn { get; set; }

        protected override void Validate()
        {
        }
    }
}
