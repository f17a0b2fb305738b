/*
 * Checks one set of command-line sign-up values twice: by a ManualValidator given its rules by
 * hand, and through SignUp.IsValid, whose Validate runs an AutoValidator over SignUp's attributed
 * properties. When either check finds a broken rule, both lists are printed and 1 is returned;
 * otherwise 0.
 */
using System;
using NEnsure;
using NEnsure.Validators;

namespace NEnsure.Example {
	/// <summary>
	/// Validates a sign-up given on the command line: username, password, email, confirm-email.
	/// A value left out counts as empty.
	/// </summary>
	public static class Program {
		public static int Main(string[] args) {
			string username = valueAt(args, 0);
			string password = valueAt(args, 1);
			string email = valueAt(args, 2);
			string confirmEmail = valueAt(args, 3);

			ManualValidator validator = new ManualValidator();
			validator.Ensure("Username", username).Satisfies(Rule.IsRequired, Rule.IsUsername);
			validator.Ensure("Password", password).Satisfies(Rule.IsRequired, Rule.HasMinLengthOf(8));
			validator.Ensure("Email", email).Satisfies(Rule.IsRequired, Rule.IsEmail);
			// Email's name and value go into the rule itself, and ConfirmEmail gets no IsRequired.
			validator.Ensure("ConfirmEmail", confirmEmail).Satisfies(Rule.IsSameAs("Email", email));
			validator.EnsureAll();

			SignUp signUp = new SignUp();
			signUp.Username = username;
			signUp.Password = password;
			signUp.Email = email;
			// This is read before the test below so that it always runs; inside the && it would be
			// skipped whenever the manual validator failed.
			bool signUpIsValid = signUp.IsValid;

			if (validator.BrokenRules.Count == 0 && signUpIsValid) {
				Console.WriteLine("The values are valid.");
				return 0;
			}
			Console.WriteLine("Manual validator:");
			// BrokenRuleList.ToString writes each error message on a line of its own.
			Console.Write(validator.BrokenRules);
			Console.WriteLine("Auto validator:");
			Console.Write(signUp.BrokenRules);
			return 1;
		}

		private static string valueAt(string[] args, int index) {
			// A missing argument becomes an empty string, not null.
			return (index < args.Length) ? args[index] : string.Empty;
		}
	}

	/// <summary>
	/// The same values, checked by the attributes on its properties.
	/// </summary>
	public class SignUp : ValidateBase {
		[Required, Username]
		public string Username { get; set; }

		[Required, MinLength(8)]
		public string Password { get; set; }

		[Required, Email]
		public string Email { get; set; }

		protected override void Validate() {
			new AutoValidator(this).EnsureAll();
		}
	}
}
